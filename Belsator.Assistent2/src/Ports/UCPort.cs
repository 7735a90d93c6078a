/*
 * One panel per serial port holding the module panels (UCModuleclass) found on it. It activates
 * the modules once the port's search is done, reorders them on a sort request, hides and shows
 * them, and closes them: the last module closed on the port closes the port and the panel
 * (Close, which FormMain uses to drop the port).
 */
using Belsator.Assistent2.Devices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belsator.Assistent2.Ports
{
    public class UCPort : UserControl
    {
        /// <summary>
        /// Added modules that Activate has not started yet.
        /// </summary>
        private readonly List<UCModuleclass> inactiveModules = new List<UCModuleclass>();

        private GroupBox groupBox1;
        private FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// Name and PortName are the port name, FormMain finds the panel by both.
        /// </summary>
        public UCPort(string portName)
        {
            InitializeComponent();

            PortName = portName;
            Name = portName;
            groupBox1.Text = portName;
        }

        public event EventHandler Close;

        public string PortName { get; }

        public void Activate()
        {
            foreach (UCModuleclass module in inactiveModules)
            {
                module.Activate();
            }
            inactiveModules.Clear();
        }

        public void Add(UCModuleclass module)
        {
            module.Close += Module_Close;
            module.ModulOrder += Module_ModulOrder;
            module.VisibleChanged += Module_VisibleChanged;

            flowLayoutPanel1.Controls.Add(module);
            inactiveModules.Add(module);
        }

        protected virtual void OnClose(EventArgs e)
        {
            Close?.Invoke(this, e);
        }

        /// <summary>
        /// Der letzte Modul des Ports schließt den Port, danach wird das Panel geschlossen.
        /// </summary>
        private void Module_Close(object sender, EventArgs e)
        {
            var module = sender as UCModuleclass;
            bool last = flowLayoutPanel1.Controls.Count == 1;

            module.Deactivate(last);
            flowLayoutPanel1.Controls.Remove(module);
            module.Dispose();

            if (last)
            {
                OnClose(EventArgs.Empty);
            }
        }

        /// <summary>
        /// true: absteigend nach Busadresse, false: aufsteigend.
        /// </summary>
        private void Module_ModulOrder(object sender, bool descending)
        {
            var modules = flowLayoutPanel1.Controls.OfType<UCModuleclass>();
            var sorted = (descending ? modules.OrderByDescending(x => x.ModuleAddress) : modules.OrderBy(x => x.ModuleAddress)).ToList();

            for (int i = 0; i < sorted.Count; i++)
            {
                flowLayoutPanel1.Controls.SetChildIndex(sorted[i], i);
                sorted[i].SetSortOrder(descending);
            }
        }

        private void Module_VisibleChanged(object sender, bool visible)
        {
            (sender as UCModuleclass).Visible = visible;
        }

        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            flowLayoutPanel1 = new FlowLayoutPanel();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.AutoSize = true;
            groupBox1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBox1.Controls.Add(flowLayoutPanel1);
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel1.Location = new Point(3, 16);
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.WrapContents = false;
            // 
            // UCPort
            // 
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(groupBox1);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
