using Belsator.Assistent2.Controls;
using Belsator.Controls;
using Resources = Belsator.Assistent2.Properties.Resources;

namespace Belsator.Assistent2.Views
{
	partial class NewDiagram
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewDiagram));
			this.lblLogInterval = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblDiagramName = new System.Windows.Forms.Label();
			this.timePicker1 = new TimePicker();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.ucChannelSelector1 = new UCChannelSelector();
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
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			resources.ApplyResources(this.errorProvider1, "errorProvider1");
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			// 
			// ucChannelSelector1
			// 
			resources.ApplyResources(this.ucChannelSelector1, "ucChannelSelector1");
			this.ucChannelSelector1.Name = "ucChannelSelector1";
			// 
			// NewDiagram
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ucChannelSelector1);
			this.Controls.Add(this.textBox1);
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

		#endregion

		private System.Windows.Forms.Label lblLogInterval;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblDiagramName;
		private TimePicker timePicker1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.TextBox textBox1;
		private UCChannelSelector ucChannelSelector1;
	}
}
