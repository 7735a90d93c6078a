using System.Diagnostics.CodeAnalysis;
using Belsator.Assistent2.Controls;

namespace Belsator.Assistent2.Devices
{
    partial class UCChannelclass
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
            this.lblChannelNb = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.txtSeriesName = new TextBoxRevert();
            this.SuspendLayout();
            // 
            // lblChannelNb
            // 
            this.lblChannelNb.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblChannelNb.Location = new System.Drawing.Point(110, 0);
            this.lblChannelNb.Name = "lblChannelNb";
            this.lblChannelNb.Size = new System.Drawing.Size(80, 20);
            this.lblChannelNb.TabIndex = 1;
            this.lblChannelNb.Text = "ChannelNb";
            this.lblChannelNb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTemperature
            // 
            this.lblTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.0F);
            this.lblTemperature.Location = new System.Drawing.Point(0, 0);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(104, 40);
            this.lblTemperature.TabIndex = 2;
            this.lblTemperature.Text = "---,-";
            this.lblTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSeriesName
            // 
            this.txtSeriesName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSeriesName.Location = new System.Drawing.Point(110, 20);
            this.txtSeriesName.Name = "txtSeriesName";
            this.txtSeriesName.Size = new System.Drawing.Size(80, 20);
            this.txtSeriesName.TabIndex = 0;
            this.txtSeriesName.Validating += new System.ComponentModel.CancelEventHandler(this.TxtSeriesName_Validating);
            // 
            // UCChannelclass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTemperature);
            this.Controls.Add(this.lblChannelNb);
            this.Controls.Add(this.txtSeriesName);
            this.Name = "UCChannelclass";
            this.Size = new System.Drawing.Size(190, 40);
            this.Load += new System.EventHandler(this.UCChannelclass_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private TextBoxRevert txtSeriesName;
        private System.Windows.Forms.Label lblChannelNb;
        private System.Windows.Forms.Label lblTemperature;
    }
}
