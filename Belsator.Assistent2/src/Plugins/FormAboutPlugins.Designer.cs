using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Assistent2.Plugins
{
    [ExcludeFromCodeCoverage]
    partial class FormAboutPlugins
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAboutPlugins));
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.ImagePictureBox = new System.Windows.Forms.PictureBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.AssemblyInfoListView = new System.Windows.Forms.ListView();
            this.colAssemblyName = new System.Windows.Forms.ColumnHeader();
            this.colAssemblyVersion = new System.Windows.Forms.ColumnHeader();
            this.colPluginPublisher = new System.Windows.Forms.ColumnHeader();
            this.MoreRichTextBox = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // logoPictureBox
            // 
            resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.TabStop = false;
            // 
            // ImagePictureBox
            // 
            this.ImagePictureBox.Image = global::Belsator.Assistent2.Properties.Resources.torvanor_logo;
            resources.ApplyResources(this.ImagePictureBox, "ImagePictureBox");
            this.ImagePictureBox.Name = "ImagePictureBox";
            this.ImagePictureBox.TabStop = false;
            // 
            // GroupBox1
            // 
            resources.ApplyResources(this.GroupBox1, "GroupBox1");
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.TabStop = false;
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKButton.Name = "OKButton";
            // 
            // AssemblyInfoListView
            // 
            this.AssemblyInfoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colAssemblyName,
            this.colAssemblyVersion,
            this.colPluginPublisher});
            this.AssemblyInfoListView.FullRowSelect = true;
            this.AssemblyInfoListView.HideSelection = false;
            resources.ApplyResources(this.AssemblyInfoListView, "AssemblyInfoListView");
            this.AssemblyInfoListView.MultiSelect = false;
            this.AssemblyInfoListView.Name = "AssemblyInfoListView";
            this.AssemblyInfoListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.AssemblyInfoListView.UseCompatibleStateImageBehavior = false;
            this.AssemblyInfoListView.View = System.Windows.Forms.View.Details;
            this.AssemblyInfoListView.SelectedIndexChanged += new System.EventHandler(this.AssemblyInfoListView_SelectedIndexChanged);
            // 
            // colAssemblyName
            // 
            resources.ApplyResources(this.colAssemblyName, "colAssemblyName");
            // 
            // colAssemblyVersion
            // 
            resources.ApplyResources(this.colAssemblyVersion, "colAssemblyVersion");
            // 
            // colPluginPublisher
            // 
            resources.ApplyResources(this.colPluginPublisher, "colPluginPublisher");
            // 
            // MoreRichTextBox
            // 
            resources.ApplyResources(this.MoreRichTextBox, "MoreRichTextBox");
            this.MoreRichTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.MoreRichTextBox.Name = "MoreRichTextBox";
            this.MoreRichTextBox.ReadOnly = true;
            // 
            // FormAboutPlugins
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.OKButton;
            this.Controls.Add(this.MoreRichTextBox);
            this.Controls.Add(this.AssemblyInfoListView);
            this.Controls.Add(this.ImagePictureBox);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAboutPlugins";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagePictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Vom Windows Form-Designer generierter Code
        private PictureBox logoPictureBox;
        private PictureBox ImagePictureBox;
        private GroupBox GroupBox1;
        private Button OKButton;
        internal ListView AssemblyInfoListView;
        internal ColumnHeader colAssemblyName;
        internal ColumnHeader colAssemblyVersion;
        internal ColumnHeader colPluginPublisher;
        internal RichTextBox MoreRichTextBox;
    }
}
