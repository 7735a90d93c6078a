/*
 * Modal dialog that collects a diagram name, a logging interval of at least one second, a ReadType
 * and a channel selection from the targets passed in. The radio buttons set DiagramType and make
 * the channel selector refresh for that type. The selector's change event enables OK only while
 * the count it reports is non-zero. OK leaves the dialog open when NamesDictionary reports the
 * name as taken; otherwise it closes with DialogResult.OK, and the caller then reads DiagramName,
 * Interval, DiagramType and GetSelectedChannel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Properties;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.Assistent2.Views
{
    public class NewDiagram : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblLogInterval;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblDiagramName;
        private Belsator.Controls.TimePicker timePicker1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TextBox tbDiaName;
        private Belsator.Assistent2.Controls.UCChannelSelector ucChannelSelector1;
        private System.Windows.Forms.Label lblLogVariable;
        private System.Windows.Forms.RadioButton rbSignal;
        private System.Windows.Forms.RadioButton rbEdge;
        private System.Windows.Forms.RadioButton rbTemp;

        public NewDiagram(List<IAssistentTarget> list)
        {
            InitializeComponent();

            // rbTemp is checked inside InitializeComponent before its handler is attached, so no
            // CheckedChanged runs at start; the selector and DiagramType are set to Temperatures
            // here by hand to match that radio.
            ucChannelSelector1.SetTargets(list, ReadType.Temperatures);
            ucChannelSelector1.SelectedChannelChanged += new EventHandler<int>(UcChannelSelector1_SelectedChannelChanged);
            this.tbDiaName.Text = NamesDictionary.GetNextDiagramName();
            this.timePicker1.Value = new TimeSpan(0, 0, 1);
            DiagramType = ReadType.Temperatures;
        }

        public string DiagramName => this.tbDiaName.Text;

        public TimeSpan Interval => this.timePicker1.Value;

        public ReadType DiagramType { private set; get; }

        /// <summary>
        /// ToList copies the current selection into a new list, so later selection changes in the
        /// dialog do not change the returned list.
        /// </summary>
        public List<AssistentChannel> GetSelectedChannel()
        {
            return ucChannelSelector1.SelectedChannel.ToList();
        }   

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if(NamesDictionary.NameExist(tbDiaName.Text))
            {
                errorProvider1.SetError(tbDiaName, Resources.DiagramExistError);
                return;
            }
                
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void RBLogVariable_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // Switching radios raises CheckedChanged on both the old and the new button, and only
            // the newly checked one acts. Its Tag string, set in InitializeComponent, is parsed as
            // an integer and cast to ReadType.
            if (rb.Checked)
            {
                DiagramType = (ReadType) int.Parse(rb.Tag.ToString());
                //Refresh UC Channel Selector
                ucChannelSelector1.InvalidateChannel(DiagramType);
            }
        }

        private void UcChannelSelector1_SelectedChannelChanged(object sender, int e)
        {
            if (e != 0)
                btnOk.Enabled = true;
            else
                btnOk.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewDiagram));
            this.lblLogInterval = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblDiagramName = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tbDiaName = new System.Windows.Forms.TextBox();
            this.lblLogVariable = new System.Windows.Forms.Label();
            this.ucChannelSelector1 = new Belsator.Assistent2.Controls.UCChannelSelector();
            this.timePicker1 = new Belsator.Controls.TimePicker();
            this.rbSignal = new System.Windows.Forms.RadioButton();
            this.rbEdge = new System.Windows.Forms.RadioButton();
            this.rbTemp = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLogInterval
            // 
            resources.ApplyResources(this.lblLogInterval, "lblLogInterval");
            this.lblLogInterval.Name = "lblLogInterval";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // lblDiagramName
            // 
            resources.ApplyResources(this.lblDiagramName, "lblDiagramName");
            this.lblDiagramName.Name = "lblDiagramName";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // tbDiaName
            // 
            resources.ApplyResources(this.tbDiaName, "tbDiaName");
            this.tbDiaName.Name = "tbDiaName";
            // 
            // lblLogVariable
            // 
            resources.ApplyResources(this.lblLogVariable, "lblLogVariable");
            this.lblLogVariable.Name = "lblLogVariable";
            // 
            // ucChannelSelector1
            // 
            resources.ApplyResources(this.ucChannelSelector1, "ucChannelSelector1");
            this.ucChannelSelector1.Name = "ucChannelSelector1";
            // 
            // timePicker1
            // 
            this.timePicker1.Hours = 0;
            resources.ApplyResources(this.timePicker1, "timePicker1");
            this.timePicker1.MinimumValue = System.TimeSpan.Parse("00:00:01");
            this.timePicker1.Minutes = 0;
            this.timePicker1.Name = "timePicker1";
            this.timePicker1.Seconds = 1;
            this.timePicker1.Value = System.TimeSpan.Parse("00:00:01");
            // 
            // rbSignal
            // 
            resources.ApplyResources(this.rbSignal, "rbSignal");
            this.rbSignal.Name = "rbSignal";
            this.rbSignal.Tag = "8";
            this.rbSignal.UseVisualStyleBackColor = true;
            this.rbSignal.CheckedChanged += new System.EventHandler(this.RBLogVariable_CheckedChanged);
            // 
            // rbEdge
            // 
            resources.ApplyResources(this.rbEdge, "rbEdge");
            this.rbEdge.Name = "rbEdge";
            this.rbEdge.Tag = "4";
            this.rbEdge.UseVisualStyleBackColor = true;
            this.rbEdge.CheckedChanged += new System.EventHandler(this.RBLogVariable_CheckedChanged);
            // 
            // rbTemp
            // 
            this.rbTemp.Checked = true;
            resources.ApplyResources(this.rbTemp, "rbTemp");
            this.rbTemp.Name = "rbTemp";
            this.rbTemp.TabStop = true;
            this.rbTemp.Tag = "3";
            this.rbTemp.UseVisualStyleBackColor = true;
            this.rbTemp.CheckedChanged += new System.EventHandler(this.RBLogVariable_CheckedChanged);
            // 
            // NewDiagram
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbSignal);
            this.Controls.Add(this.rbEdge);
            this.Controls.Add(this.rbTemp);
            this.Controls.Add(this.lblLogVariable);
            this.Controls.Add(this.ucChannelSelector1);
            this.Controls.Add(this.tbDiaName);
            this.Controls.Add(this.timePicker1);
            this.Controls.Add(this.lblDiagramName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblLogInterval);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewDiagram";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
