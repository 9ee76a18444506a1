using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace AnalyzerInterface
{
    /// <summary>
    /// Base of bindable objects: raises PropertyChanged (unless NotificationsOff) and
    /// can keep the property values in a bag by name.
    /// </summary>
    [TypeDescriptionProvider(typeof(PropertyChangedEventsProvider))]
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

        #region <Property>Changed events

        /// <summary>
        /// Describes each property P with a PChanged event that PropertyChanged raises: the event a WinForms binding
        /// listens to under Mono, which does not hook INotifyPropertyChanged on plain objects.
        /// </summary>
        internal class PropertyChangedEventsProvider : TypeDescriptionProvider
        {
            public PropertyChangedEventsProvider()
                : base(TypeDescriptor.GetProvider(typeof(object)))
            {
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                return new Descriptor(base.GetTypeDescriptor(objectType, instance), objectType);
            }
        }

        private class Descriptor : CustomTypeDescriptor
        {
            private readonly Type _type;

            public Descriptor(ICustomTypeDescriptor parent, Type type)
                : base(parent)
            {
                _type = type;
            }

            public override EventDescriptorCollection GetEvents()
            {
                return GetEvents(null);
            }

            public override EventDescriptorCollection GetEvents(Attribute[] attributes)
            {
                EventDescriptorCollection events = base.GetEvents(attributes);
                IEnumerable<EventDescriptor> changed = GetProperties().Cast<PropertyDescriptor>()
                    .Where(p => events.Find(p.Name + "Changed", false) == null)
                    .Select(p => new PropertyChangedEvent(p.Name, _type));
                return new EventDescriptorCollection(events.Cast<EventDescriptor>().Concat(changed).ToArray(), true);
            }
        }

        private class PropertyChangedEvent : EventDescriptor
        {
            private readonly string _property;
            private readonly Type _type;

            public PropertyChangedEvent(string property, Type type)
                : base(property + "Changed", null)
            {
                _property = property;
                _type = type;
            }

            public override Type ComponentType { get { return _type; } }
            public override Type EventType { get { return typeof(EventHandler); } }
            public override bool IsMulticast { get { return true; } }

            public override void AddEventHandler(object component, Delegate value)
            {
                ((NotifyPropertyChangeImpl)component).PropertyChanged += new Forwarder(_property, (EventHandler)value).Raise;
            }

            public override void RemoveEventHandler(object component, Delegate value)
            {
                var source = (NotifyPropertyChangeImpl)component;
                Delegate forwarder = source.PropertyChanged == null ? null : source.PropertyChanged.GetInvocationList()
                    .FirstOrDefault(d => d.Target is Forwarder && ((Forwarder)d.Target).Forwards(_property, value));
                source.PropertyChanged -= (PropertyChangedEventHandler)forwarder;
            }
        }

        /// <summary>Raises a PChanged handler when PropertyChanged names P (or no property: all changed).</summary>
        private class Forwarder
        {
            private readonly string _property;
            private readonly EventHandler _handler;

            public Forwarder(string property, EventHandler handler)
            {
                _property = property;
                _handler = handler;
            }

            public bool Forwards(string property, Delegate handler)
            {
                return property == _property && _handler.Equals(handler);
            }

            public void Raise(object sender, PropertyChangedEventArgs e)
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _property)
                    _handler(sender, EventArgs.Empty);
            }
        }

        #endregion
    }
}
