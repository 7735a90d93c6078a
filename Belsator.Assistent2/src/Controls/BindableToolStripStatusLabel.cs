/*
 * Adds the data-binding members that ToolStripStatusLabel lacks, so Binding objects can target its
 * properties even though it is not a Control. The binding context and the binding collection are
 * created on first use.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    public class BindableToolStripStatusLabel : ToolStripStatusLabel, IBindableComponent, IComponent
    {
        private ControlBindingsCollection _bindings;
        private BindingContext _context;
        private IContainer components;

        public BindableToolStripStatusLabel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container means the container disposes this label when it is
        /// disposed.
        /// </summary>
        public BindableToolStripStatusLabel(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        public BindingContext BindingContext
        {
            get
            {
                // Created lazily, so bindings work even if no parent ever assigns a context.
                if (_context == null) _context = new BindingContext();
                return _context;
            }
            set => _context = value;
        }

        public ControlBindingsCollection DataBindings
        {
            get
            {
                if (_bindings == null)
                    _bindings = new ControlBindingsCollection(this);
                return _bindings;
            }
            set => _bindings = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() => components = new System.ComponentModel.Container();
    }
}
