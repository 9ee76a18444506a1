/*
 * Gives bindable objects change notification. RaisePropertyChanged fires PropertyChanged unless
 * NotificationsOff is set, and GetValue and SetValue keep property values in a bag keyed by name
 * that raises only on a change. The type-description provider on the class wraps every property
 * and adds a PChanged event for each one. Subscribing to such an event hooks a Forwarder onto
 * PropertyChanged. While a Forwarder runs its handler, it records the object and property in
 * thread-static fields, and the wrapped descriptor's SetValue checks them to skip writes to that
 * same property.
 */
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
        /// <summary>
        /// Values are stored as object; GetValue casts them back to the type it is asked for.
        /// </summary>
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        public bool NotificationsOff { get; set; }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // While NotificationsOff is set the event is dropped, not queued: SetValue has already
            // stored the value, so no later call raises it.
            if (!NotificationsOff && PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected T GetValue<T>(string propertyName)
        {
            object value;
            // An unset name gives default(T), such as 0, null or false. A value stored under
            // another type fails the unboxing cast, for example an int read back as long.
            return _values.TryGetValue(propertyName, out value) ? (T)value : default(T);
        }

        /// <summary>Stores the value; raises PropertyChanged when it changed.</summary>
        protected void SetValue<T>(T value, string propertyName)
        {
            // The first set of a name always stores and raises, even for the default value. For
            // example, SetValue(0, "Count") on a new object raises once, and a second SetValue(0,
            // "Count") returns silently.
            if (_values.ContainsKey(propertyName) && EqualityComparer<T>.Default.Equals(GetValue<T>(propertyName), value))
                return;
            _values[propertyName] = value;
            RaisePropertyChanged(propertyName);
        }

        #region <Property>Changed events

        /// <summary>
        /// Describes each property P with a PChanged event that PropertyChanged raises: the event a WinForms binding
        /// listens to under Mono, which does not hook INotifyPropertyChanged on plain objects. While a binding takes
        /// the new value, it cannot set the property back (as .NET's binding keeps it from doing): a control's
        /// Visible read back on a hidden tab page would undo the value.
        /// </summary>
        internal class PropertyChangedEventsProvider : TypeDescriptionProvider
        {
            /// <summary>
            /// Builds on the provider for object, so the ordinary reflected descriptions are the
            /// ones being wrapped.
            /// </summary>
            public PropertyChangedEventsProvider()
                : base(TypeDescriptor.GetProvider(typeof(object)))
            {
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                // Remembers objectType so the added events can report it as their ComponentType.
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

            public override PropertyDescriptorCollection GetProperties()
            {
                return GetProperties(null);
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                // Every property is wrapped so that its SetValue can be blocked. The collection is
                // built read-only.
                return new PropertyDescriptorCollection(base.GetProperties(attributes).Cast<PropertyDescriptor>()
                    .Select(p => (PropertyDescriptor)new Property(p)).ToArray(), true);
            }

            public override EventDescriptorCollection GetEvents()
            {
                return GetEvents(null);
            }

            public override EventDescriptorCollection GetEvents(Attribute[] attributes)
            {
                EventDescriptorCollection events = base.GetEvents(attributes);
                // Adds a PChanged event only where the type has no event of that name; declared
                // events are kept as they are. Properties are listed without the attribute filter,
                // so filtered-out properties still get events.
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
            /// <summary>
            /// Handlers must be EventHandler, because AddEventHandler casts them to that type.
            /// </summary>
            public override Type EventType { get { return typeof(EventHandler); } }
            public override bool IsMulticast { get { return true; } }

            /// <summary>
            /// Each add makes its own Forwarder, so adding the same handler twice makes it run
            /// twice per change.
            /// </summary>
            public override void AddEventHandler(object component, Delegate value)
            {
                ((NotifyPropertyChangeImpl)component).PropertyChanged += new Forwarder(_property, (EventHandler)value).Raise;
            }

            public override void RemoveEventHandler(object component, Delegate value)
            {
                var source = (NotifyPropertyChangeImpl)component;
                // Finds the first Forwarder for this property whose handler is equal, so one
                // remove undoes one add. If none is found, the delegate is null and subtracting it
                // leaves PropertyChanged unchanged.
                Delegate forwarder = source.PropertyChanged == null ? null : source.PropertyChanged.GetInvocationList()
                    .FirstOrDefault(d => d.Target is Forwarder && ((Forwarder)d.Target).Forwards(_property, value));
                source.PropertyChanged -= (PropertyChangedEventHandler)forwarder;
            }
        }

        /// <summary>A property that is not set back while its PChanged handlers run.</summary>
        private class Property : PropertyDescriptor
        {
            private readonly PropertyDescriptor _inner;

            public Property(PropertyDescriptor inner)
                : base(inner)
            {
                _inner = inner;
            }

            public override Type ComponentType { get { return _inner.ComponentType; } }
            public override bool IsReadOnly { get { return _inner.IsReadOnly; } }
            public override Type PropertyType { get { return _inner.PropertyType; } }
            public override bool SupportsChangeEvents { get { return _inner.SupportsChangeEvents; } }

            public override bool CanResetValue(object component) { return _inner.CanResetValue(component); }
            public override object GetValue(object component) { return _inner.GetValue(component); }
            public override void ResetValue(object component) { _inner.ResetValue(component); }
            public override bool ShouldSerializeValue(object component) { return _inner.ShouldSerializeValue(component); }
            public override void AddValueChanged(object component, EventHandler handler) { _inner.AddValueChanged(component, handler); }
            public override void RemoveValueChanged(object component, EventHandler handler) { _inner.RemoveValueChanged(component, handler); }

            public override void SetValue(object component, object value)
            {
                // A write is skipped only for the same object and property whose handler is
                // running on this thread. Other properties and other objects are set normally.
                if (!Forwarder.IsRaising(component, Name))
                    _inner.SetValue(component, value);
            }
        }

        /// <summary>Raises a PChanged handler when PropertyChanged names P (or no property: all changed).</summary>
        private class Forwarder
        {
            /// <summary>
            /// Thread-static, so each thread records only its own innermost raise.
            /// </summary>
            [ThreadStatic] private static object _raisingSource;
            [ThreadStatic] private static string _raisingProperty;

            private readonly string _property;
            private readonly EventHandler _handler;

            public Forwarder(string property, EventHandler handler)
            {
                _property = property;
                _handler = handler;
            }

            public bool Forwards(string property, Delegate handler)
            {
                // Delegate equality compares target and method, so a separately created but equal
                // delegate still matches.
                return property == _property && _handler.Equals(handler);
            }

            public static bool IsRaising(object source, string property)
            {
                // The source is compared by reference.
                return source == _raisingSource && property == _raisingProperty;
            }

            public void Raise(object sender, PropertyChangedEventArgs e)
            {
                // A null or empty name means all properties changed, so every Forwarder runs. For
                // example, RaisePropertyChanged("Name") runs only the NameChanged handlers.
                if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != _property)
                    return;
                // The outer state is saved so that a handler that sets another property, and so
                // raises again, gets the outer state back when it returns. The finally block
                // restores it even on an exception.
                object source = _raisingSource;
                string property = _raisingProperty;
                _raisingSource = sender;
                _raisingProperty = _property;
                try
                {
                    _handler(sender, EventArgs.Empty);
                }
                finally
                {
                    _raisingSource = source;
                    _raisingProperty = property;
                }
            }
        }

        #endregion
    }
}
