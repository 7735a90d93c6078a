/*
 * Binds a control property one way to a property of an object whose PropertyChanged may be raised
 * by a worker thread (a channel updated by the measurement). The binding itself writes neither to
 * the control nor back to the object; each change of the bound property is read into the control
 * on the control's own thread, and the current value once when the binding is added to the
 * control. A disposed control stops listening.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belsator.Utilities
{
    public static class AsyncBinding
    {
        public static Binding GetBinding(Control control, string propertyName, object dataSource, string dataMember)
        {
            var binding = new Binding(propertyName, dataSource, dataMember, true, DataSourceUpdateMode.Never)
            {
                ControlUpdateMode = ControlUpdateMode.Never
            };

            control.DataBindings.CollectionChanged += (sender, e) =>
            {
                if (e.Action == CollectionChangeAction.Add && e.Element == binding)
                    binding.ReadValue();
            };

            if (dataSource is INotifyPropertyChanged source)
            {
                PropertyChangedEventHandler handler = (sender, e) =>
                {
                    if (e.PropertyName != dataMember)
                        return;
                    if (control.InvokeRequired)
                        control.BeginInvoke(new Action(binding.ReadValue));
                    else
                        binding.ReadValue();
                };
                source.PropertyChanged += handler;
                // The source may outlive the control (a channel outlives its panel).
                control.Disposed += (sender, e) => source.PropertyChanged -= handler;
            }

            return binding;
        }
    }
}
