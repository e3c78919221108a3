/*
 * Gives models a change-notifying setter: SetProperty writes the backing field and raises
 * PropertyChanged, with the caller's property name, only when the value actually differs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Telbedex.Tellato.Core.Base
{
    /// <summary>
    /// Model whose properties notify bindings through SetProperty.
    /// </summary>
    public abstract class BaseBindableModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // An equal value returns false with no event, so re-setting a property never triggers
            // a redundant binding refresh.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            // The field is written before the event is raised, so handlers that read the property
            // see the new value.
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
