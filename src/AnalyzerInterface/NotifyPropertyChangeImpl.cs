using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AnalyzerInterface
{
    /// <summary>
    /// Base of bindable objects: raises PropertyChanged (unless NotificationsOff) and
    /// can keep the property values in a bag by name.
    /// </summary>
    public abstract class NotifyPropertyChangeImpl : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        public bool NotificationsOff { get; set; }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (!NotificationsOff && PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected T GetValue<T>(string propertyName)
        {
            object value;
            return _values.TryGetValue(propertyName, out value) ? (T)value : default(T);
        }

        /// <summary>Stores the value; raises PropertyChanged when it changed.</summary>
        protected void SetValue<T>(T value, string propertyName)
        {
            if (_values.ContainsKey(propertyName) && EqualityComparer<T>.Default.Equals(GetValue<T>(propertyName), value))
                return;
            _values[propertyName] = value;
            RaisePropertyChanged(propertyName);
        }
    }
}
