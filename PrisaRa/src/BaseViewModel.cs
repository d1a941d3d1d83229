/*
 * Derived view models call SetValue from a property setter with the backing field. The caller's
 * member name supplies the property name, so bindings refresh just that property.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PrisaRa
{
    /// <summary>
    /// Change notice for bound view models; SetValue raises it only when the value differs.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The default comparer uses the type's Equals, so a reference type without an override
            // counts a new but equal object as a change.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            // The field is written before the event so handlers reading the property see the new
            // value.
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
