using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Belsator.Assistent2.Controls;
using Belsator.Assistent2.Properties;

namespace Belsator.Assistent2.Devices
{
    [ExcludeFromCodeCoverage]
    partial class UCModuleclass
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCModuleclass));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSeriennummer = new System.Windows.Forms.Label();
            this.lblModulname = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moduleinstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tempUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.temperaturanzeigeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.averagedTemp = new RadioButtonToolStripMenuItem();
            this.liveTemp = new RadioButtonToolStripMenuItem();
            this.sortierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortModAsc = new RadioButtonToolStripMenuItem();
            this.sortModDesc = new RadioButtonToolStripMenuItem();
            this.ausblendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.ContextMenuStrip = this.contextMenuStrip1;
            this.panel1.Controls.Add(this.lblSeriennummer);
            this.panel1.Controls.Add(this.lblModulname);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblSeriennummer
            // 
            resources.ApplyResources(this.lblSeriennummer, "lblSeriennummer");
            this.lblSeriennummer.Name = "lblSeriennummer";
            // 
            // lblModulname
            // 
            resources.ApplyResources(this.lblModulname, "lblModulname");
            this.lblModulname.Name = "lblModulname";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moduleinstellungenToolStripMenuItem,
            this.tempUpdate,
            this.temperaturanzeigeToolStripMenuItem,
            this.sortierenToolStripMenuItem,
            this.ausblendenToolStripMenuItem,
            this.tsmiClose});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // moduleinstellungenToolStripMenuItem
            // 
            this.moduleinstellungenToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.einstellen;
            this.moduleinstellungenToolStripMenuItem.Name = "moduleinstellungenToolStripMenuItem";
            resources.ApplyResources(this.moduleinstellungenToolStripMenuItem, "moduleinstellungenToolStripMenuItem");
            this.moduleinstellungenToolStripMenuItem.Click += new System.EventHandler(this.ChangeModulConfiguration);
            // 
            // tempUpdate
            // 
            this.tempUpdate.Checked = true;
            this.tempUpdate.CheckOnClick = true;
            this.tempUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tempUpdate.Name = "tempUpdate";
            resources.ApplyResources(this.tempUpdate, "tempUpdate");
            this.tempUpdate.Click += new System.EventHandler(this.ChangeTemperatureUpdate);
            // 
            // temperaturanzeigeToolStripMenuItem
            // 
            this.temperaturanzeigeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.averagedTemp,
            this.liveTemp});
            this.temperaturanzeigeToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.thermometer;
            this.temperaturanzeigeToolStripMenuItem.Name = "temperaturanzeigeToolStripMenuItem";
            resources.ApplyResources(this.temperaturanzeigeToolStripMenuItem, "temperaturanzeigeToolStripMenuItem");
            // 
            // averagedTemp
            // 
            this.averagedTemp.Checked = true;
            this.averagedTemp.CheckOnClick = true;
            this.averagedTemp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.averagedTemp.Name = "averagedTemp";
            resources.ApplyResources(this.averagedTemp, "averagedTemp");
            this.averagedTemp.Click += new System.EventHandler(this.ChangeShownTemperature);
            // 
            // liveTemp
            // 
            this.liveTemp.CheckOnClick = true;
            this.liveTemp.Name = "liveTemp";
            resources.ApplyResources(this.liveTemp, "liveTemp");
            this.liveTemp.Click += new System.EventHandler(this.ChangeShownTemperature);
            // 
            // sortierenToolStripMenuItem
            // 
            this.sortierenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortModAsc,
            this.sortModDesc});
            resources.ApplyResources(this.sortierenToolStripMenuItem, "sortierenToolStripMenuItem");
            this.sortierenToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.sort;
            this.sortierenToolStripMenuItem.Name = "sortierenToolStripMenuItem";
            // 
            // sortModAsc
            // 
            this.sortModAsc.CheckOnClick = true;
            this.sortModAsc.Image = global::Belsator.Assistent2.Properties.Resources.activupperlimit;
            this.sortModAsc.Name = "sortModAsc";
            resources.ApplyResources(this.sortModAsc, "sortModAsc");
            this.sortModAsc.Click += new System.EventHandler(this.ChangeModulOrder);
            // 
            // sortModDesc
            // 
            this.sortModDesc.CheckOnClick = true;
            this.sortModDesc.Image = global::Belsator.Assistent2.Properties.Resources.activlowerlimit;
            this.sortModDesc.Name = "sortModDesc";
            resources.ApplyResources(this.sortModDesc, "sortModDesc");
            this.sortModDesc.Click += new System.EventHandler(this.ChangeModulOrder);
            // 
            // ausblendenToolStripMenuItem
            // 
            this.ausblendenToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.ausblenden;
            this.ausblendenToolStripMenuItem.Name = "ausblendenToolStripMenuItem";
            resources.ApplyResources(this.ausblendenToolStripMenuItem, "ausblendenToolStripMenuItem");
            this.ausblendenToolStripMenuItem.Click += new System.EventHandler(this.ChangeModuleVisebility);
            // 
            // tsmiClose
            // 
            this.tsmiClose.Image = global::Belsator.Assistent2.Properties.Resources.power;
            this.tsmiClose.Name = "tsmiClose";
            resources.ApplyResources(this.tsmiClose, "tsmiClose");
            this.tsmiClose.Click += new System.EventHandler(this.TsmiClose_Click);
            // 
            // UCModuleclass
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Name = "UCModuleclass";
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSeriennummer;
        private System.Windows.Forms.Label lblModulname;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ausblendenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moduleinstellungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tempUpdate;
        private System.Windows.Forms.ToolStripMenuItem temperaturanzeigeToolStripMenuItem;
        private RadioButtonToolStripMenuItem averagedTemp;
        private RadioButtonToolStripMenuItem liveTemp;
        private ToolStripMenuItem sortierenToolStripMenuItem;
        private RadioButtonToolStripMenuItem sortModAsc;
        private RadioButtonToolStripMenuItem sortModDesc;
        private ToolStripMenuItem tsmiClose;
    }
}
