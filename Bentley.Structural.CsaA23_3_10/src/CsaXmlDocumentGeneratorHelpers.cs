using System;

namespace Bentley.Structural.CsaA23_3_10
{
    ///<summary>
    /// Attribute used to indicate a class should ignore base type class description, i.e. Generated xml for type should not list inherited class description in its data
    ///</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    class XmlIgnoreBaseTypeAttribute : Attribute
    {
        ///<summary>
        /// Constructor
        ///</summary>
        public XmlIgnoreBaseTypeAttribute()
        {
        }
    }

    ///<summary>
    /// Attribute to link custom serialization options
    ///</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    class CustomXmlSerializationOptionsAttribute : Attribute
    {
        ///<summary>
        /// Serialization options
        ///</summary>
        public CustomXmlSerializer.SerializationOptions SerializationOptions = new CustomXmlSerializer.SerializationOptions();

        ///<summary>
        /// Constructor
        ///</summary>
        public CustomXmlSerializationOptionsAttribute(bool useTypeCache, bool useGraphSerialization)
        {
            // The field initializer runs before this body, so the options object always exists
            // here. Each attribute instance gets its own options, so settings on one decorated
            // type do not leak to another.
            SerializationOptions.UseTypeCache = useTypeCache;
            // Only these two options are set from the attribute. All others keep the defaults of a
            // new SerializationOptions.
            SerializationOptions.UseGraphSerialization = useGraphSerialization;
        }
    }

    ///<summary>
    /// Attribute that serializes as custom type
    ///</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    class XmlSerializeAsCustomTypeAttribute : Attribute
    {
        ///<summary>
        /// Constructor
        ///</summary>
        public XmlSerializeAsCustomTypeAttribute()
        {
        }
    }
}
