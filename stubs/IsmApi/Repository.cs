// Stand-in for the model-repository API: the repository file. A repository is one readable XML file (format in
// the README, section Stand-ins): one element per object, named after its kind, with its Id and its property
// values as attributes, references to other objects as Ids, and geometry values as child elements. Reading
// applies the filter; updating merges the model into the file; update-application diffs the file against a model.
// What the link last read or wrote of each object is kept beside the file (<file>.last, in the same format).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Bentley.Structural.Ism.Api_3_0
{
    static class Repository
    {
        const string RootName = "IsmRepository";

        internal static void Write(string path, IEnumerable<IsmObject> objects, IsmUserUnits units, string description)
        {
            var root = new XElement(RootName, new XAttribute("version", IsmEntryPoint.ApiMajorVersion + "." + IsmEntryPoint.ApiMinorVersion),
                new XAttribute("units", units));
            if (!string.IsNullOrEmpty(description))
                root.SetAttributeValue("description", description);
            root.Add(objects.Select(o => ToXml(o, "R")));
            new XDocument(root).Save(path);
            Keep(path, objects);
        }

        // What the link last read or wrote of each object of the file, by Id.
        static Dictionary<string, XElement> Last(string path)
        {
            string last = path + ".last";
            return (File.Exists(last) ? XDocument.Load(last).Root.Elements() : Enumerable.Empty<XElement>()).ToDictionary(e => (string)e.Attribute("Id"));
        }

        // Keeps the objects as the link read or wrote them now.
        internal static void Keep(string path, IEnumerable<IsmObject> objects)
        {
            var last = Last(path);
            foreach (var obj in objects)
                last[obj.Id] = ToXml(obj, "R");
            new XDocument(new XElement(RootName, last.Values)).Save(path + ".last");
        }

        internal static XElement ToXml(IsmObject obj, string numberFormat)
        {
            var e = new XElement(obj.GetType().Name, new XAttribute("Id", obj.Id));
            foreach (var pair in obj.Values.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                var value = pair.Value;
                if (value is Geometry)
                    e.Add(new XElement(pair.Key, ((Geometry)value).ToXml()));
                else if (value is string[])
                    e.Add(new XElement(pair.Key, ((string[])value).Select(id => new XElement("Ref", id))));
                else if (value is double[])
                    e.SetAttributeValue(pair.Key, string.Join(" ", ((double[])value).Select(d => d.ToString(numberFormat, CultureInfo.InvariantCulture))));
                else if (value is List<IIsmPoint2D>)
                    e.Add(new XElement(pair.Key, ((List<IIsmPoint2D>)value).Select(p => ((Geometry)p).ToXml())));
                else if (value is bool)
                    e.SetAttributeValue(pair.Key, (bool)value ? "true" : "false");
                else if (value is Enum)
                    e.SetAttributeValue(pair.Key, EnumName((Enum)value));
                else if (value is double)
                    e.SetAttributeValue(pair.Key, ((double)value).ToString(numberFormat, CultureInfo.InvariantCulture));
                else
                    e.SetAttributeValue(pair.Key, Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            return e;
        }

        // The first declared of the names that share the value (the enums carry aliases).
        static string EnumName(Enum value)
        {
            var field = value.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .OrderBy(f => f.MetadataToken).FirstOrDefault(f => Equals(f.GetValue(null), value));
            return field == null ? value.ToString() : field.Name;
        }

        static IsmObject FromXml(XElement e)
        {
            var type = typeof(Repository).Assembly.GetType(typeof(Repository).Namespace + "." + e.Name.LocalName);
            if (type == null || !typeof(IsmObject).IsAssignableFrom(type) || type.IsAbstract)
                throw new FormatException("Unknown repository object " + e.Name);
            var obj = (IsmObject)Activator.CreateInstance(type, true);
            obj.Id = (string)e.Attribute("Id");
            foreach (var a in e.Attributes().Where(a => a.Name != "Id"))
                obj.Values[a.Name.LocalName] = ParseValue(obj.PropertyType(a.Name.LocalName), a.Value);
            foreach (var c in e.Elements())
            {
                if (c.Elements("Ref").Any() || obj.PropertyType(c.Name.LocalName) == typeof(string[]) || !c.HasElements)
                    obj.Values[c.Name.LocalName] = c.Elements("Ref").Select(r => r.Value).ToArray();
                else if (obj.PropertyType(c.Name.LocalName) == typeof(List<IIsmPoint2D>))
                    obj.Values[c.Name.LocalName] = c.Elements().Select(g => (IIsmPoint2D)Geometry.FromXml(g)).ToList();
                else
                    obj.Values[c.Name.LocalName] = Geometry.FromXml(c.Elements().First());
            }
            return obj;
        }

        static object ParseValue(Type type, string text)
        {
            if (type == null || type == typeof(string) || typeof(IIsmObject).IsAssignableFrom(type))
                return text;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(double[]))
                return text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Geometry.Parse).ToArray();
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        // The whole file, unfiltered.
        static IsmModel ReadAll(string path)
        {
            var root = XDocument.Load(path).Root;
            if (root == null || root.Name != RootName)
                throw new FormatException(path + " is not a repository file");
            var model = new IsmModel();
            foreach (var e in root.Elements())
            {
                var obj = FromXml(e);
                string id = (string)e.Attribute("Id");
                if (model.FindObject(id) != null)
                    throw new FormatException("Id " + id + " is used twice in " + path);
                model.Add(obj, id);
            }
            return model;
        }

        static bool Keeps(IsmModelFilterByMap filter, IsmObject obj) { return filter == null || filter.KeepObject(obj); }

        // Reads the file and drops every object the filter does not keep (decided on the whole file, so that
        // back-references are complete). References to dropped objects then read as null.
        internal static IsmModel Read(string path, IsmModelFilterByMap filter)
        {
            var model = ReadAll(path);
            foreach (var obj in model.Objects.Where(o => !Keeps(filter, o)).ToList())
                model.Remove(obj);
            return model;
        }

        // Merge: the file's objects the filter keeps are replaced by the model's objects of the same Id, or removed
        // when the model has no such object; the model's other objects are added; objects the filter does not keep stay.
        internal static void Update(string path, IsmModel model, IsmModelFilterByMap filter, IsmUserUnits units, string description)
        {
            var file = ReadAll(path);
            var merged = new List<IsmObject>();
            foreach (var obj in file.Objects)
            {
                var mine = model.FindObject(obj.Id) as IsmObject;
                if (mine != null)
                    merged.Add(mine);
                else if (!Keeps(filter, obj))
                    merged.Add(obj);
            }
            var ids = new HashSet<string>(merged.Select(o => o.Id));
            merged.AddRange(model.Objects.Where(o => !ids.Contains(o.Id)));
            Write(path, merged, units, description);
        }

        // Reads the file and diffs it with the model. Added: in the file, not in the model. Modified: in both, and
        // changed in the file since the link last read or wrote it (or never read or written). Removed: in the model
        // under an Id its caller gave (one the repository issued before), no longer in the file; an object made
        // without an Id is new on the model's side. Added and modified objects are the file's own objects
        // (UpdatedModel's), and count as read.
        internal static IIsmUpdateApplicationInfo Diff(string path, IsmModel model, IsmModelFilterByMap filter)
        {
            var updated = Read(path, filter);
            var last = Last(path);
            var info = new UpdateApplicationInfo { UpdatedModel = updated };
            foreach (var obj in updated.Objects)
            {
                XElement known;
                if (model.FindObject(obj.Id) == null)
                    info.AddedObjects.Add(obj);
                else if (!last.TryGetValue(obj.Id, out known) || !XNode.DeepEquals(ToXml(FromXml(known), "G10"), ToXml(obj, "G10")))
                    info.ModifiedObjects.Add(obj);
            }
            foreach (var obj in model.Objects)
                if (obj.IdGiven && updated.FindObject(obj.Id) == null && Keeps(filter, obj))
                    info.RemovedObjects.Add(obj);
            Keep(path, updated.Objects);
            return info;
        }
    }
}
