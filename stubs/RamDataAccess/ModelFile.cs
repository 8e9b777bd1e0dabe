// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): the model file.
// The whole in-memory model is written as plain XML: one element per object, named after its
// class, whose attributes are the values set on it (interface property names) and whose child
// elements are its lists, named after the list. The format is in the README (Stand-ins).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using RAMDATAACCESSLib;

namespace RamDataAccess
{
    internal static class ModelFile
    {
        /// <summary>Keeps every string the link stores: characters XML does not allow (the link joins ids
        /// with 0x1E) are written as character references and read back.</summary>
        public static void Save(Model model, string path)
        {
            using (var writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true, CheckCharacters = false }))
                new XDocument(Write(model, "Model")).Save(writer);
        }

        public static Model Load(string path)
        {
            var model = new Model();
            using (var reader = XmlReader.Create(path, new XmlReaderSettings { CheckCharacters = false, IgnoreWhitespace = true }))
                Read(XDocument.Load(reader).Root, model, model);
            Bind(model, model);
            model.lNextUID = Math.Max(model.lNextUID, All(model).Max(e => e.lUID) + 1);
            return model;
        }

        /// <summary>Sets the owning model on an object, its lists and everything below them.</summary>
        public static void Bind(object o, Model model)
        {
            if (o is Element e) e.M = model;
            var m = o.GetType().GetField("M", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (m != null && !(o is Element)) m.SetValue(o, model);
            foreach (var child in Children(o))
            {
                Bind(child, model);
                foreach (var item in Items(child) ?? new object[0]) Bind(item, model);
            }
        }

        /// <summary>An object and every object below it.</summary>
        public static System.Collections.Generic.IEnumerable<Element> All(object o)
        {
            if (o is Element e) yield return e;
            foreach (var child in Children(o))
                foreach (var item in Items(child)?.Cast<object>() ?? new[] { child })
                    foreach (var below in All(item)) yield return below;
        }

        /// <summary>A deep copy of an object under the same model (uids are kept).</summary>
        public static T Copy<T>(T o, Model model) where T : Element, new()
        {
            var copy = new T();
            Read(Write(o, "Copy"), copy, model);
            Bind(copy, model);
            return copy;
        }

        static XElement Write(object o, string tag)
        {
            var x = new XElement(tag);
            if (o is Element e)
            {
                foreach (var kv in e.P) x.SetAttributeValue(kv.Key, Format(kv.Value));
                foreach (var kv in e.Values) x.Add(new XElement("Value", new XAttribute("name", kv.Key), kv.Value));
            }
            foreach (var f in Fields(o))
            {
                var value = f.GetValue(o);
                var items = Items(value);
                if (items == null)
                {
                    var child = Write(value, f.Name);
                    if (child.HasAttributes || child.HasElements) x.Add(child);
                }
                else if (items.Count > 0) x.Add(new XElement(f.Name, items.Cast<object>().Select(i => Write(i, i.GetType().Name))));
            }
            return x;
        }

        static void Read(XElement x, object o, Model model)
        {
            if (o is Element e)
            {
                e.M = model;
                foreach (var a in x.Attributes())
                {
                    var p = o.GetType().GetProperty(a.Name.LocalName);
                    if (p != null && p.CanWrite) p.SetValue(o, Parse(a.Value, p.PropertyType));
                }
                foreach (var v in x.Elements("Value")) e.Values[(string)v.Attribute("name")] = v.Value;
            }
            foreach (var c in x.Elements())
            {
                var f = o.GetType().GetField(c.Name.LocalName);
                if (f == null || !Fields(o).Contains(f)) continue;
                var value = f.GetValue(o);
                var items = Items(value);
                if (items == null) { Read(c, value, model); continue; }
                Bind(value, model);
                var type = items.GetType().GetGenericArguments()[0];
                foreach (var ci in c.Elements())
                {
                    var item = Activator.CreateInstance(type);
                    Read(ci, item, model);
                    items.Add(item);
                }
            }
        }

        /// <summary>The public fields holding a child object or a list of them.</summary>
        static FieldInfo[] Fields(object o) =>
            o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
             .Where(f => typeof(Element).IsAssignableFrom(f.FieldType) || f.FieldType.GetField("Items") != null).ToArray();

        static object[] Children(object o) => Fields(o).Select(f => f.GetValue(o)).Where(v => v != null).ToArray();

        static IList Items(object o) => o?.GetType().GetField("Items")?.GetValue(o) as IList;

        static string Format(object v)
        {
            switch (v)
            {
                case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                case Enum en: return CanonicalName(en);
                case SCoordinate c: return string.Join(" ", new[] { c.dXLoc, c.dYLoc, c.dZLoc }.Select(d => d.ToString("R", CultureInfo.InvariantCulture)));
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return v?.ToString() ?? "";
            }
        }

        /// <summary>The first declared name of an enum value (its later names are spellings of it).</summary>
        static string CanonicalName(Enum value)
        {
            var field = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static)
                .OrderBy(f => f.MetadataToken).FirstOrDefault(f => f.GetValue(null).Equals(value));
            return field != null ? field.Name : Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
        }

        static object Parse(string s, Type t)
        {
            if (t == typeof(string)) return s;
            if (t == typeof(double)) return double.Parse(s, CultureInfo.InvariantCulture);
            if (t == typeof(int)) return int.Parse(s, CultureInfo.InvariantCulture);
            if (t.IsEnum) return Enum.Parse(t, s.Trim());
            if (t == typeof(SCoordinate))
            {
                var d = s.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                return new SCoordinate { dXLoc = d[0], dYLoc = d[1], dZLoc = d[2] };
            }
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }
    }
}
