namespace Belsator.Logging.Views
{
    internal partial class FormErrorBox
    {
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.Panel whiteSpace;
        internal System.Windows.Forms.Label content;
        internal System.Windows.Forms.TableLayoutPanel tablePanelLayout;
        internal System.Windows.Forms.Button Button1;
        internal System.Windows.Forms.Button Button2;
        private System.Windows.Forms.RichTextBox rtbDetails;
        internal System.Windows.Forms.Button btnDetail;
        internal System.Windows.Forms.PictureBox msgIcon;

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
            this.whiteSpace = new System.Windows.Forms.Panel();
            this.content = new System.Windows.Forms.Label();
            this.tablePanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.Button1 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.rtbDetails = new System.Windows.Forms.RichTextBox();
            this.btnDetail = new System.Windows.Forms.Button();
            this.msgIcon = new System.Windows.Forms.PictureBox();
            this.whiteSpace.SuspendLayout();
            this.tablePanelLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // whiteSpace
            // 
            this.whiteSpace.BackColor = System.Drawing.Color.White;
            this.whiteSpace.Controls.Add(this.content);
            this.whiteSpace.Location = new System.Drawing.Point(0, 0);
            this.whiteSpace.Name = "whiteSpace";
            this.whiteSpace.Size = new System.Drawing.Size(324, 60);
            this.whiteSpace.TabIndex = 6;
            // 
            // content
            // 
            this.content.AutoSize = true;
            this.content.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.content.Location = new System.Drawing.Point(52, 23);
            this.content.MaximumSize = new System.Drawing.Size(260, 39);
            this.content.Name = "content";
            this.content.Size = new System.Drawing.Size(44, 13);
            this.content.TabIndex = 1;
            this.content.Text = "Content";
            // 
            // tablePanelLayout
            // 
            this.tablePanelLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tablePanelLayout.ColumnCount = 2;
            this.tablePanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelLayout.Controls.Add(this.Button1, 0, 0);
            this.tablePanelLayout.Controls.Add(this.Button2, 1, 0);
            this.tablePanelLayout.Location = new System.Drawing.Point(171, 66);
            this.tablePanelLayout.Name = "tablePanelLayout";
            this.tablePanelLayout.RowCount = 1;
            this.tablePanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelLayout.Size = new System.Drawing.Size(146, 29);
            this.tablePanelLayout.TabIndex = 7;
            // 
            // Button1
            // 
            this.Button1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button1.Location = new System.Drawing.Point(3, 3);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(67, 23);
            this.Button1.TabIndex = 0;
            this.Button1.Text = "Button1";
            // 
            // Button2
            // 
            this.Button2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button2.Location = new System.Drawing.Point(76, 3);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(67, 23);
            this.Button2.TabIndex = 1;
            this.Button2.Text = "Button2";
            // 
            // rtbDetails
            // 
            this.rtbDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbDetails.Location = new System.Drawing.Point(10, 101);
            this.rtbDetails.Name = "rtbDetails";
            this.rtbDetails.ReadOnly = true;
            this.rtbDetails.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.rtbDetails.Size = new System.Drawing.Size(304, 80);
            this.rtbDetails.TabIndex = 10;
            this.rtbDetails.Text = "";
            this.rtbDetails.Visible = false;
            // 
            // btnDetail
            // 
            this.btnDetail.Location = new System.Drawing.Point(10, 69);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(67, 23);
            this.btnDetail.TabIndex = 9;
            this.btnDetail.Text = "Details";
            this.btnDetail.Click += new System.EventHandler(this.BtnDetail_Click);
            // 
            // msgIcon
            // 
            this.msgIcon.BackColor = System.Drawing.Color.White;
            this.msgIcon.Image = global::Belsator.Logging.Properties.Resources.error_medium;
            this.msgIcon.Location = new System.Drawing.Point(14, 14);
            this.msgIcon.Name = "msgIcon";
            this.msgIcon.Size = new System.Drawing.Size(32, 32);
            this.msgIcon.TabIndex = 8;
            this.msgIcon.TabStop = false;
            // 
            // FormErrorBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(324, 189);
            this.Controls.Add(this.tablePanelLayout);
            this.Controls.Add(this.rtbDetails);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.msgIcon);
            this.Controls.Add(this.whiteSpace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(340, 140);
            this.Name = "FormErrorBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Window Title";
            this.Load += new System.EventHandler(this.DialogMessage_Load);
            this.whiteSpace.ResumeLayout(false);
            this.whiteSpace.PerformLayout();
            this.tablePanelLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.msgIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
