/*
 * Help ▸ Version: the versions of the program and of its parts (the Belsator assemblies beside
 * the program file).
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Belsator.Assistent2.Views
{
    public class FormVersion : Form
    {
        private ListView lvVersions;
        private ColumnHeader chName;
        private ColumnHeader chVersion;
        private Button btnOk;

        public FormVersion()
        {
            InitializeComponent();

            Text = Application.ProductName;

            // Erst das Programm, dann seine Teile
            string program = typeof(FormVersion).Assembly.Location;
            foreach (string file in new[] { program }.Concat(Directory.GetFiles(Path.GetDirectoryName(program), "Belsator.*.dll").OrderBy(x => x)))
            {
                AssemblyName name = AssemblyName.GetAssemblyName(file);
                lvVersions.Items.Add(new ListViewItem(new[] { name.Name, name.Version.ToString() }));
            }
        }

        private void InitializeComponent()
        {
            lvVersions = new ListView();
            chName = new ColumnHeader();
            chVersion = new ColumnHeader();
            btnOk = new Button();
            SuspendLayout();
            // 
            // lvVersions
            // 
            lvVersions.Columns.AddRange(new ColumnHeader[] { chName, chVersion });
            lvVersions.FullRowSelect = true;
            lvVersions.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvVersions.Location = new Point(12, 12);
            lvVersions.Name = "lvVersions";
            lvVersions.Size = new Size(336, 200);
            lvVersions.View = View.Details;
            // 
            // chName
            // 
            chName.Text = "Name";
            chName.Width = 220;
            // 
            // chVersion
            // 
            chVersion.Text = "Version";
            chVersion.Width = 100;
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(273, 222);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // FormVersion
            // 
            AcceptButton = btnOk;
            CancelButton = btnOk;
            ClientSize = new Size(360, 257);
            Controls.Add(lvVersions);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormVersion";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
