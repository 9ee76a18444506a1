using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace MarketDataEngine
{
    /// <summary>
    /// Lets a BinaryFormatter read only the types the handlers' overrides are kept in
    /// (the dictionaries of property values, and colours); a file holding any other type is refused.
    /// </summary>
    public class OverridesBinder : SerializationBinder
    {
        private static readonly Type[] _types =
        {
            typeof(Dictionary<string, object>[]), typeof(Dictionary<string, object>),
            typeof(KeyValuePair<string, object>[]), typeof(KeyValuePair<string, object>),
            EqualityComparer<string>.Default.GetType(), typeof(Color)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = _types.FirstOrDefault(t => t.FullName == typeName);
            if (type == null)
                throw new SerializationException("A handlers' overrides file can't hold " + typeName);
            return type;
        }
    }
}
