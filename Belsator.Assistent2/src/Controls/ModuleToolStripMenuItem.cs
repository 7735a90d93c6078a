using System;
using Belsator.Assistent2.Devices;
using Belsator.Utilities;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    /// <summary>
    /// Dit wordt gebruikt om een formulier in- en uit zicht te kunnen houden op het hoofdformulier.
    /// </summary>
    internal class ModuleToolStripMenuItem : ToolStripMenuItem
    {
        private readonly UCModuleclass module;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleToolStripMenuItem"/> class.
        /// </summary>
        /// <param name="module">
        /// De <see cref="UCModuleclass">Module</see> die in te- of uitzicht wordt gehouden.
        /// </param>
        public ModuleToolStripMenuItem(UCModuleclass module) : base(module.ToString())
        {
            this.module = module;
            // The key is module.ToString(). HidingToolStripMenuItem removes entries by that key,
            // so ToString must stay stable and differ between modules.
            Name = module.ToString();
        }

        /// <summary>
        /// Raises the <see cref="Click" /> event with the module.
        /// </summary>
        /// <param name="e">
        /// An <see cref="T:System.EventArgs" /> that contains the event data.
        /// </param>
        protected override void OnClick(EventArgs e)
        {
            // Base OnClick is skipped, so only handlers of the new Click run, and they receive the
            // module.
            Click?.Invoke(this, module);
        }

        public new event EventHandler<UCModuleclass> Click;
    }
}
