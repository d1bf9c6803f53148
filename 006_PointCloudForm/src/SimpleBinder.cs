/*
 * Limits BinaryFormatter deserialization to a fixed list of types and throws for anything else.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace PointCloudForm
{
    /// <summary>
    /// Binder that resolves only the color data types when deserializing
    /// </summary>
    public class SimpleBinder : SerializationBinder
    {        
        private static readonly Type[] _allowedTypes = new Type[]
        {
            typeof(ObjectToSerialize),
            typeof(ColorData),
            typeof(ColorData[]),
            typeof(List<ColorData>),
            typeof(System.Drawing.Color),
            typeof(SerializerC)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Tries the bare type name first, then adds the assembly name. A type that still isn't
            // found, or isn't exactly one of the listed types, raises SerializationException and
            // stops the read.
            Type type = Type.GetType(typeName);
            if (type == null)
                type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || Array.IndexOf(_allowedTypes, type) < 0)
                throw new SerializationException("Type not allowed: " + typeName);
            return type;
        }
    }
}
