/*
 * Turns an object graph into an XmlDocument and back by reflection over fields;
 * CustomXmlSerializer writes and CustomXmlDeserializer reads one shared format. The document holds
 * a root with a version attribute, an optional Types list and a Value element. Each value element
 * carries null, or ref, or an optional id plus a type. Its content is text, geometry XML, i items,
 * e entries with k and v, or f fields named by n with a hierarchy level l. WriteValue and
 * ReadValue recurse in the same order, and both record an object's id before its contents, so
 * shared and cyclic references resolve.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;
using Bentley.Structural.Geometry;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Writes an object graph to XML through its fields (public and private, of every class in the
    /// hierarchy), so internal classes with read-only fields round-trip through CustomXmlDeserializer.
    /// Fields marked [XmlIgnore] or [NonSerialized], delegates and threading objects are not written.
    /// Geometry objects are written as their own XML. With UseGraphSerialization each object is
    /// written once and referred to by id afterwards; with UseTypeCache type names are listed once.
    /// </summary>
    internal class CustomXmlSerializer
    {
        /// <summary>
        /// Both options default to on. Turning graph serialization off writes each reference in
        /// full, so a shared object appears once per reference, and the graph must then be free of
        /// cycles.
        /// </summary>
        public class SerializationOptions
        {
            public SerializationOptions()
            {
                UseTypeCache = true;
                UseGraphSerialization = true;
            }

            public bool UseTypeCache { get; set; }

            public bool UseGraphSerialization { get; set; }
        }

        /// <summary>
        /// DeclaredOnly returns only the fields a class declares itself, so private base fields are
        /// reached by walking BaseType level by level. The reader finds each field again with the
        /// same flags.
        /// </summary>
        internal const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly XmlDocument m_document = new XmlDocument();
        private readonly SerializationOptions m_options;
        /// <summary>
        /// Keyed by identity through ReferenceComparer, so two distinct objects that are Equal
        /// still get separate ids.
        /// </summary>
        private readonly Dictionary<object, int> m_objectIds = new Dictionary<object, int>(new ReferenceComparer());
        /// <summary>
        /// Each type gets the next number the first time it is written; that number is its position
        /// in the Types list.
        /// </summary>
        private readonly Dictionary<Type, int> m_typeIds = new Dictionary<Type, int>();
        /// <summary>
        /// Stays null when the type cache is off, and TypeReference then never touches it.
        /// </summary>
        private XmlElement m_types;

        private CustomXmlSerializer(SerializationOptions options)
        {
            m_options = options;
        }

        public static XmlDocument Serialize(object graph, int version, string rootName)
        {
            return Serialize(graph, version, rootName, new SerializationOptions());
        }

        public static XmlDocument Serialize(object graph, int version, string rootName, SerializationOptions options)
        {
            CustomXmlSerializer serializer = new CustomXmlSerializer(options);
            XmlDocument document = serializer.m_document;
            XmlElement root = document.CreateElement(rootName);
            document.AppendChild(root);
            // The reader compares this with the version it expects and refuses any other.
            root.SetAttribute("version", version.ToString(CultureInfo.InvariantCulture));
            if (options.UseTypeCache)
            {
                // Types precedes Value in the document and is filled while Value is written.
                serializer.m_types = document.CreateElement("Types");
                root.AppendChild(serializer.m_types);
            }

            XmlElement value = document.CreateElement("Value");
            root.AppendChild(value);
            serializer.WriteValue(value, graph);
            return document;
        }

        private void WriteValue(XmlElement element, object value)
        {
            if (value == null)
            {
                element.SetAttribute("null", "true");
                return;
            }

            Type type = value.GetType();
            // Value types and strings are never tracked, so boxed numbers and strings are written
            // out again at each occurrence.
            if (!type.IsValueType && m_options.UseGraphSerialization && !(value is string))
            {
                int id;
                if (m_objectIds.TryGetValue(value, out id))
                {
                    element.SetAttribute("ref", id.ToString(CultureInfo.InvariantCulture));
                    return;
                }

                // Ids run from 0 in write order and are taken before the contents are written, so
                // a back-reference inside the contents finds the id. For A holding B holding A, A
                // is id 0, B is id 1, and the inner A becomes ref="0".
                id = m_objectIds.Count;
                m_objectIds.Add(value, id);
                element.SetAttribute("id", id.ToString(CultureInfo.InvariantCulture));
            }

            // The type is written for simple values too, so the reader knows how to parse the
            // text.
            element.SetAttribute("type", TypeReference(type));
            // The order of the checks matters. Arrays also implement IList, so they must be caught
            // first to record their lengths, and dictionaries are handled before lists.
            if (IsSimple(type))
            {
                element.InnerText = FormatSimple(value);
            }
            else if (value is Geometric)
            {
                // Geometry objects are stored as their own XML text, which the reader hands to
                // GeometryParser.ParseXml.
                element.InnerText = ((Geometric)value).ToXml(17);
            }
            else if (value is Array)
            {
                Array array = (Array)value;
                // The length of every dimension is recorded; an int[2,3] gets lengths="2,3".
                // foreach then yields the elements with the last index changing fastest, the same
                // order the reader rebuilds.
                string[] lengths = new string[array.Rank];
                for (int i = 0; i < array.Rank; i++)
                    lengths[i] = array.GetLength(i).ToString(CultureInfo.InvariantCulture);
                element.SetAttribute("lengths", string.Join(",", lengths));
                foreach (object item in array)
                    WriteValue(AddChild(element, "i"), item);
            }
            else if (value is IDictionary)
            {
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    // Each entry becomes an e element with a k child and a v child.
                    XmlElement entryElement = AddChild(element, "e");
                    WriteValue(AddChild(entryElement, "k"), entry.Key);
                    WriteValue(AddChild(entryElement, "v"), entry.Value);
                }
            }
            else if (value is IList)
            {
                foreach (object item in (IList)value)
                    WriteValue(AddChild(element, "i"), item);
            }
            else
            {
                // level counts steps up from the runtime type: its own fields are level 0 and its
                // base class's fields level 1. The l attribute is omitted at level 0, and it tells
                // apart same-named fields declared at different levels.
                int level = 0;
                for (Type declaring = type; declaring != null && declaring != typeof(object); declaring = declaring.BaseType, level++)
                {
                    foreach (FieldInfo field in declaring.GetFields(FieldFlags))
                    {
                        if (!IsWritten(field))
                            continue;
                        XmlElement fieldElement = AddChild(element, "f");
                        fieldElement.SetAttribute("n", field.Name);
                        if (level > 0)
                            fieldElement.SetAttribute("l", level.ToString(CultureInfo.InvariantCulture));
                        // Recurses on the field's current value, which may be null, shared, or of
                        // a type derived from the field type.
                        WriteValue(fieldElement, field.GetValue(value));
                    }
                }
            }
        }

        private static bool IsWritten(FieldInfo field)
        {
            Type type = field.FieldType;
            // IsNotSerialized reflects [NonSerialized]. Delegates, pointers, IntPtr and types in
            // the System.Threading namespace are also skipped, and a skipped field keeps whatever
            // the reader's object creation gives it.
            return !field.IsNotSerialized && !field.IsDefined(typeof(XmlIgnoreAttribute), false) &&
                   !typeof(Delegate).IsAssignableFrom(type) && !type.IsPointer && type != typeof(IntPtr) &&
                   type.Namespace != "System.Threading";
        }

        private XmlElement AddChild(XmlElement parent, string name)
        {
            XmlElement child = m_document.CreateElement(name);
            parent.AppendChild(child);
            return child;
        }

        private string TypeReference(Type type)
        {
            // The full type name plus the simple assembly name, without a version, which
            // Type.GetType resolves on reading.
            string name = type.FullName + ", " + type.Assembly.GetName().Name;
            if (!m_options.UseTypeCache)
                return name;

            int id;
            if (!m_typeIds.TryGetValue(type, out id))
            {
                id = m_typeIds.Count;
                m_typeIds.Add(type, id);
                XmlElement typeElement = AddChild(m_types, "Type");
                typeElement.SetAttribute("id", id.ToString(CultureInfo.InvariantCulture));
                typeElement.SetAttribute("name", name);
            }

            // References look like "#0"; the reader keys the Types list with the same "#" prefix.
            return "#" + id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Shared with the reader, so both agree which types are stored as plain text.
        /// </summary>
        internal static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                   type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        private static string FormatSimple(object value)
        {
            // The "R" format round-trips doubles and floats, so reading the text back gives the
            // identical value.
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float)
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            // The "o" format keeps the DateTime's Kind, which the reader restores with
            // RoundtripKind.
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            // Enums are written by name; combined flags give "A, B", which Enum.Parse also reads.
            if (value is Enum)
                return value.ToString();
            // Other simple types use the invariant culture, matching Convert.ChangeType on
            // reading.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            int IEqualityComparer<object>.GetHashCode(object obj)
            {
                // RuntimeHelpers.GetHashCode ignores any overridden GetHashCode, matching
                // ReferenceEquals above.
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }

    /// <summary>
    /// Reads what CustomXmlSerializer writes. Objects are created through their parameterless
    /// constructor (private ones included), so field initializers run, then their written fields are
    /// set; a type without one is created uninitialized.
    /// </summary>
    internal class CustomXmlDeserializer
    {
        /// <summary>
        /// Objects keyed by the id they were written with, filled as each object is created so
        /// later refs find it.
        /// </summary>
        private readonly Dictionary<int, object> m_objects = new Dictionary<int, object>();
        /// <summary>
        /// Caches both the "#n" keys from the Types list and any full type names met inline.
        /// </summary>
        private readonly Dictionary<string, Type> m_types = new Dictionary<string, Type>();

        public static object Deserialize(string xml, int version)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver set, external entities and DTDs in the input are not fetched.
            document.XmlResolver = null;
            document.LoadXml(xml);
            XmlElement root = document.DocumentElement;
            int fileVersion = int.Parse(root.GetAttribute("version"), CultureInfo.InvariantCulture);
            // Versions are not converted: any difference raises an XmlException.
            if (fileVersion != version)
            {
                throw new XmlException(string.Format(CultureInfo.InvariantCulture, "Data version {0} cannot be read as version {1}.", fileVersion, version));
            }

            CustomXmlDeserializer deserializer = new CustomXmlDeserializer();
            XmlElement types = root["Types"];
            if (types != null)
            {
                foreach (XmlElement type in types.ChildNodes)
                    deserializer.m_types.Add("#" + type.GetAttribute("id"), Type.GetType(type.GetAttribute("name"), true));
            }

            return deserializer.ReadValue(root["Value"]);
        }

        private object ReadValue(XmlElement element)
        {
            if (element.GetAttribute("null") == "true")
                return null;
            // A ref always names an id written earlier in document order, because the writer
            // assigns ids on first encounter, so the lookup finds it already registered.
            if (element.HasAttribute("ref"))
                return m_objects[int.Parse(element.GetAttribute("ref"), CultureInfo.InvariantCulture)];

            // The type attribute is either a "#n" reference or a full name, and ResolveType
            // handles both.
            Type type = ResolveType(element.GetAttribute("type"));
            if (CustomXmlSerializer.IsSimple(type))
                return ParseSimple(type, element.InnerText);
            if (typeof(Geometric).IsAssignableFrom(type))
                return Register(element, GeometryParser.ParseXml(element.InnerText));

            List<XmlElement> children = new List<XmlElement>();
            // Only element children count; whitespace and text nodes are skipped.
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node is XmlElement)
                    children.Add((XmlElement)node);
            }

            if (type.IsArray)
            {
                string[] lengthTexts = element.GetAttribute("lengths").Split(',');
                int[] lengths = Array.ConvertAll(lengthTexts, x => int.Parse(x, CultureInfo.InvariantCulture));
                // The array is created and registered before its items, so an item can refer back
                // to it.
                Array array = Array.CreateInstance(type.GetElementType(), lengths);
                Register(element, array);
                // The index advances like an odometer after each item: for lengths 2,3 it goes
                // [0,0], [0,1], [0,2], [1,0] and so on. Dimension 0 is never wrapped, so the step
                // after the last item simply stops.
                int[] index = new int[lengths.Length];
                foreach (XmlElement child in children)
                {
                    array.SetValue(ReadValue(child), index);
                    for (int dimension = lengths.Length - 1; dimension >= 0; dimension--)
                    {
                        if (++index[dimension] < lengths[dimension] || dimension == 0)
                            break;
                        index[dimension] = 0;
                    }
                }

                return array;
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.ObjectModel.ReadOnlyCollection<>))
            {
                // ReadOnlyCollection has no parameterless constructor, so the items are collected
                // in a List of the same element type and passed to its IList constructor. The
                // collection is registered only after its items are read, so an item cannot refer
                // back to it.
                IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type.GetGenericArguments()));
                foreach (XmlElement child in children)
                    items.Add(ReadValue(child));
                return Register(element, Activator.CreateInstance(type, items));
            }

            // Registered before its contents are read, so a reference from inside back to this
            // object resolves.
            object value = CreateInstance(type);
            Register(element, value);
            if (value is IDictionary)
            {
                IDictionary dictionary = (IDictionary)value;
                // Cleared because the constructor may have added entries that were not in the
                // written data.
                dictionary.Clear();
                foreach (XmlElement child in children)
                    dictionary.Add(ReadValue(child["k"]), ReadValue(child["v"]));
            }
            else if (value is IList)
            {
                IList list = (IList)value;
                list.Clear();
                foreach (XmlElement child in children)
                    list.Add(ReadValue(child));
            }
            else
            {
                foreach (XmlElement child in children)
                {
                    Type declaring = type;
                    // l gives how many base-class steps up the field was declared; a missing l
                    // means the runtime type itself.
                    int level = child.HasAttribute("l") ? int.Parse(child.GetAttribute("l"), CultureInfo.InvariantCulture) : 0;
                    for (int i = 0; i < level; i++)
                        declaring = declaring.BaseType;
                    FieldInfo field = declaring.GetField(child.GetAttribute("n"), CustomXmlSerializer.FieldFlags);
                    // A field missing from the current class, for example after a rename, stops
                    // the read with an XmlException.
                    if (field == null)
                        throw new XmlException("No field " + child.GetAttribute("n") + " in " + declaring.FullName + ".");
                    // Reflection sets readonly fields too, which is what lets read-only state
                    // round-trip.
                    field.SetValue(value, ReadValue(child));
                }
            }

            return value;
        }

        private object Register(XmlElement element, object value)
        {
            if (element.HasAttribute("id"))
                m_objects.Add(int.Parse(element.GetAttribute("id"), CultureInfo.InvariantCulture), value);
            return value;
        }

        private Type ResolveType(string name)
        {
            Type type;
            // Names are cached, so each one is resolved only once.
            if (!m_types.TryGetValue(name, out type))
            {
                type = Type.GetType(name, true);
                m_types.Add(name, type);
            }

            return type;
        }

        private static object CreateInstance(Type type)
        {
            // Any parameterless instance constructor is used, private ones included, so field
            // initializers run before the fields are set.
            ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (constructor != null)
                return constructor.Invoke(null);
            // Without such a constructor, no constructor or initializer runs, and every field
            // starts at its default until it is set from the XML.
            return System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
        }

        private static object ParseSimple(Type type, string text)
        {
            // Mirrors FormatSimple: enums are parsed by name, DateTime keeps its Kind, and
            // TimeSpan and Guid use their own parsers. Everything else goes through
            // Convert.ChangeType with the invariant culture.
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(Guid))
                return new Guid(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
