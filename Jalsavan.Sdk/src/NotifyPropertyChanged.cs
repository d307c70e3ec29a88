/*
 * Base for bindable objects: a property setter passes the new value and its backing field, and
 * PropertyChanged fires with the caller's member name only when the value differs.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Jalsavan.Sdk
{
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged<T>(T value, ref T result, [CallerMemberName] string propertyName = null)
        {
            if (!Equals(result, value))
            {
                result = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName.ToString()));
            }
        }
    }
}
