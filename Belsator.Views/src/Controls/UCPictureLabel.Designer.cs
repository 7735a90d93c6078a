using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Views.Controls
{
    partial class UCPictureLabel
    {
        private IContainer components = null;

        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pbImage;
        Label lblTitel;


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
            tableLayoutPanel1 = new TableLayoutPanel();
            pbImage = new PictureBox();
            lblTitel = new Label();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbImage).BeginInit();
            SuspendLayout();
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
            tableLayoutPanel1.Controls.Add(pbImage, 0, 0);
            tableLayoutPanel1.Controls.Add(lblTitel, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.Size = new Size(80, 24);
            tableLayoutPanel1.TabIndex = 1;
            pbImage.Dock = DockStyle.Fill;
            pbImage.Location = new Point(1, 1);
            pbImage.Margin = new Padding(1);
            pbImage.Name = "pbImage";
            pbImage.Size = new Size(22, 22);
            pbImage.SizeMode = PictureBoxSizeMode.Zoom;
            pbImage.TabIndex = 1;
            pbImage.TabStop = false;
            lblTitel.AutoSize = true;
            lblTitel.Dock = DockStyle.Fill;
            lblTitel.Location = new Point(27, 1);
            lblTitel.Margin = new Padding(3, 1, 3, 1);
            lblTitel.Name = "lblTitel";
            lblTitel.Size = new Size(50, 22);
            lblTitel.TabIndex = 2;
            lblTitel.Text = "Titel";
            lblTitel.TextAlign = ContentAlignment.MiddleLeft;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(tableLayoutPanel1);
            this.Name = "ucPictureLabel";
            this.Size = new Size(80, 24);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbImage).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
