namespace Belsator.Assistent2.Controls
{
    partial class RadioLabelGroup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblSignal = new Belsator.Assistent2.Controls.RadioLabel();
            this.lblEdge = new Belsator.Assistent2.Controls.RadioLabel();
            this.lblActual = new Belsator.Assistent2.Controls.RadioLabel();
            this.lblAverage = new Belsator.Assistent2.Controls.RadioLabel();
            this.SuspendLayout();
            // 
            // lblSignal
            // 
            this.lblSignal.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSignal.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignal.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblSignal.IsActive = false;
            this.lblSignal.Location = new System.Drawing.Point(0, 30);
            this.lblSignal.Margin = new System.Windows.Forms.Padding(0);
            this.lblSignal.Name = "lblSignal";
            this.lblSignal.Size = new System.Drawing.Size(25, 10);
            this.lblSignal.TabIndex = 3;
            this.lblSignal.Text = "SIG";
            this.lblSignal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEdge
            // 
            this.lblEdge.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblEdge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEdge.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblEdge.IsActive = false;
            this.lblEdge.Location = new System.Drawing.Point(0, 20);
            this.lblEdge.Margin = new System.Windows.Forms.Padding(0);
            this.lblEdge.Name = "lblEdge";
            this.lblEdge.Size = new System.Drawing.Size(25, 10);
            this.lblEdge.TabIndex = 2;
            this.lblEdge.Text = "EDG";
            this.lblEdge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblActual
            // 
            this.lblActual.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblActual.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActual.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblActual.IsActive = false;
            this.lblActual.Location = new System.Drawing.Point(0, 10);
            this.lblActual.Margin = new System.Windows.Forms.Padding(0);
            this.lblActual.Name = "lblActual";
            this.lblActual.Size = new System.Drawing.Size(25, 10);
            this.lblActual.TabIndex = 1;
            this.lblActual.Text = "ACT";
            this.lblActual.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAverage
            // 
            this.lblAverage.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
            this.lblAverage.ForeColor = System.Drawing.Color.FromArgb(62, 194, 180);
            this.lblAverage.IsActive = true;
            this.lblAverage.Location = new System.Drawing.Point(0, 0);
            this.lblAverage.Margin = new System.Windows.Forms.Padding(0);
            this.lblAverage.Name = "lblAverage";
            this.lblAverage.Size = new System.Drawing.Size(25, 10);
            this.lblAverage.TabIndex = 0;
            this.lblAverage.Text = "AVG";
            this.lblAverage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RadioLabelGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSignal);
            this.Controls.Add(this.lblEdge);
            this.Controls.Add(this.lblActual);
            this.Controls.Add(this.lblAverage);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RadioLabelGroup";
            this.Size = new System.Drawing.Size(25, 40);
            this.ResumeLayout(false);
        }

        #endregion

        private RadioLabel lblAverage;
        private RadioLabel lblActual;
        private RadioLabel lblEdge;
        private RadioLabel lblSignal;
    }
}
