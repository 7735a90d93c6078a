/*
 * Adds data binding to a status-strip label by implementing IBindableComponent. The binding
 * collection and the binding context are each created on first read and can be replaced through
 * their setters. A private component container is made at construction and disposed together with
 * the label.
 */
using System.ComponentModel;

namespace Belsator.Assistent2.Controls
{
    /// <summary>
    /// huidige bindable controls hebben geen databindings
    /// </summary>
    /// <remarks>
    /// https://github.com/dotnet/winforms/blob/master/src/System.Windows.Forms/src/System/Windows/Forms/Controls/ToolStrips/Custom/ToolStripStatusLabel.cs
    /// </remarks>
    public class BindableToolStripStatusLabel : System.Windows.Forms.ToolStripStatusLabel, System.Windows.Forms.IBindableComponent
    {
        private IContainer components = null;

        private System.Windows.Forms.ControlBindingsCollection _bindings;
        private System.Windows.Forms.BindingContext _context;

        public BindableToolStripStatusLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the label to the given container lets that container dispose it along with its
        /// other components.
        /// </summary>
        public BindableToolStripStatusLabel(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public System.Windows.Forms.BindingContext BindingContext
        {
            get
            {
                // Assigning null does not leave the property null: the next read creates a fresh,
                // empty BindingContext.
                if (_context == null)
                {
                    _context = new System.Windows.Forms.BindingContext();
                }
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        public System.Windows.Forms.ControlBindingsCollection DataBindings
        {
            get
            {
                if (_bindings == null)
                {
                    // The collection is created with this label as its owner, so the bindings
                    // added to it apply to this label's properties.
                    _bindings = new System.Windows.Forms.ControlBindingsCollection(this);
                }
                return _bindings;
            }
            set
            {
                _bindings = value;
            }
        }

        /// <summary>
        /// The private container is disposed only on explicit disposal, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
