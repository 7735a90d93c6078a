/*
 * Base for objects that controls bind to: raises PropertyChanged for a named property.
 */
using System.ComponentModel;

namespace Belsator.Utilities
{
    public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
