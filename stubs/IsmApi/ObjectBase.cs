// Stand-in for the model-repository API: the common base of every repository object. Property values live in
// one store (name -> value); a reference to another object is stored as its Id and resolved in the owning
// model on each read, so objects of different models never point at each other. The shadow-copy methods
// take values from the object with the same Id in the model's ShadowModel (the repository at the last exchange).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Bentley.Structural.Ism.Api_3_0
{
    abstract class IsmObject : IIsmObject
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        internal IsmModel Model { get; set; }

        public string Id { get; internal set; }

        // Whether the Id was given by the caller (or adopted from the shadow model) rather than made here.
        internal bool IdGiven { get; set; }

        public abstract IsmObjectType IsmType { get; }

        public string ShortId { get { return Id != null && Id.Length > 8 ? Id.Substring(0, 8) : Id; } }

        public override string ToString() { return GetType().Name + " " + Id; }

        protected T Get<T>([CallerMemberName] string name = null)
        {
            object value;
            return Values.TryGetValue(name, out value) ? (T)value : default(T);
        }

        protected void Set(object value, [CallerMemberName] string name = null)
        {
            if (value == null)
                Values.Remove(name);
            else
                Values[name] = value;
        }

        protected T GetRef<T>([CallerMemberName] string name = null) where T : class
        {
            object id;
            return Values.TryGetValue(name, out id) && Model != null ? Model.FindObject((string)id) as T : null;
        }

        protected void SetRef(IIsmObject value, [CallerMemberName] string name = null)
        {
            Set(value == null ? null : value.Id, name);
        }

        // Ids held in a list of references (node members, rebar members).
        protected List<T> GetRefs<T>(string name) where T : class
        {
            var ids = Get<string[]>(name) ?? new string[0];
            return ids.Select(id => Model.FindObject(id) as T).Where(o => o != null).ToList();
        }

        protected void AddRef(string name, IIsmObject value)
        {
            var ids = Get<string[]>(name) ?? new string[0];
            if (!ids.Contains(value.Id))
                Values[name] = ids.Concat(new[] { value.Id }).ToArray();
        }

        protected void RemoveRef(string name, IIsmObject value)
        {
            var ids = (Get<string[]>(name) ?? new string[0]).Where(id => id != value.Id).ToArray();
            Values[name] = ids;
        }

        // The objects of this model whose reference named property points at this object.
        protected List<T> UsedBy<T>(string property) where T : class
        {
            return Model.Objects.Where(o => o.RefersTo(property, Id)).OfType<T>().ToList();
        }

        internal bool RefersTo(string property, string id)
        {
            object value;
            if (!Values.TryGetValue(property, out value))
                return false;
            var ids = value as string[];
            return ids != null ? ids.Contains(id) : IsReference(property) && (string)value == id;
        }

        // Whether the named property holds the Id of another object (or a list of them).
        internal bool IsReference(string property)
        {
            var type = PropertyType(property);
            return type == typeof(string[]) || type != null && typeof(IIsmObject).IsAssignableFrom(type);
        }

        static readonly Dictionary<Tuple<Type, string>, Type> s_propertyTypes = new Dictionary<Tuple<Type, string>, Type>();

        internal Type PropertyType(string property)
        {
            var key = Tuple.Create(GetType(), property);
            Type type;
            lock (s_propertyTypes)
            {
                if (!s_propertyTypes.TryGetValue(key, out type))
                {
                    var info = GetType().GetProperty(property, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    s_propertyTypes[key] = type = info == null ? null : info.PropertyType;
                }
            }
            return type;
        }

        // The references to other objects, for Id changes and removal.
        internal IEnumerable<string> ReferencedIds()
        {
            foreach (var pair in Values)
            {
                if (pair.Value is string[])
                    foreach (var id in (string[])pair.Value)
                        yield return id;
                else if (pair.Value is string && IsReference(pair.Key))
                    yield return (string)pair.Value;
            }
        }

        internal void ReplaceReference(string oldId, string newId)
        {
            foreach (var key in Values.Keys.ToList())
            {
                var ids = Values[key] as string[];
                if (ids != null)
                    Values[key] = ids.Select(id => id == oldId ? newId : id).ToArray();
                else if (Values[key] as string == oldId && IsReference(key))
                    Values[key] = newId;
            }
        }

        internal IsmObject Shadow
        {
            get
            {
                var shadowModel = Model == null ? null : Model.ShadowModel as IsmModel;
                var shadow = shadowModel == null ? null : shadowModel.FindObject(Id) as IsmObject;
                return shadow != null && shadow.GetType() == GetType() ? shadow : null;
            }
        }

        public IIsmObject ShadowObject { get { return Shadow; } }

        static object Copy(object value)
        {
            var array = value as Array;
            return array == null ? value : array.Clone();
        }

        // Takes every value of the shadow object that this object does not hold yet.
        public void CopyAllShadowProperties()
        {
            var shadow = Shadow;
            if (shadow == null)
                return;
            foreach (var pair in shadow.Values)
                if (!Values.ContainsKey(pair.Key))
                    Values[pair.Key] = Copy(pair.Value);
        }

        public void CopyShadowProperty(string propertyName)
        {
            var shadow = Shadow;
            if (shadow == null)
                return;
            object value;
            if (shadow.Values.TryGetValue(propertyName, out value))
                Values[propertyName] = Copy(value);
            else
                Values.Remove(propertyName);
        }

        protected void CopyShadowProperties(params string[] names)
        {
            foreach (var name in names)
                CopyShadowProperty(name);
        }

        // The coordinates that say where the object is; CopyShadowId matches them.
        internal virtual List<double[]> PlaceKey()
        {
            var key = new List<double[]>();
            foreach (var pair in Values.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                var point = pair.Value as IIsmPoint3D;
                var curve = pair.Value as IIsmCurve3D;
                var extrusion = pair.Value as VolumeExtrusion3D;
                if (point != null)
                    key.Add(new[] { point.X, point.Y, point.Z });
                else if (curve != null)
                    key.AddRange(curve.ControlPoints().Select(p => new[] { p.X, p.Y, p.Z }));
                else if (extrusion != null)
                    key.Add(new[] { extrusion.CoordinateSystem.Origin.X, extrusion.CoordinateSystem.Origin.Y, extrusion.CoordinateSystem.Origin.Z, extrusion.Depth });
            }
            return key;
        }

        // The owner whose shadow must be the owner of the shadow object (grid of a grid line, member of a feature).
        internal virtual string OwnerId { get { return null; } }

        static bool SamePlace(List<double[]> a, List<double[]> b, double tolerance)
        {
            if (a.Count == 0 || a.Count != b.Count)
                return false;
            Func<double[], double[], bool> near = (p, q) => p.Length == q.Length && p.Zip(q, (x, y) => Math.Abs(x - y) <= tolerance).All(t => t);
            return a.All(p => b.Any(q => near(p, q))) && b.All(q => a.Any(p => near(p, q)));
        }

        // Adopts the Id of the shadow object of the same kind at the same place (within tolerance), unless this
        // object already has a shadow.
        public void CopyShadowId(double tolerance)
        {
            var shadowModel = Model.ShadowModel as IsmModel;
            if (shadowModel == null || Shadow != null)
                return;
            var key = PlaceKey();
            var match = shadowModel.Objects.FirstOrDefault(o => o.GetType() == GetType() && o.Id != Id
                && (OwnerId == null || o.OwnerId == OwnerId) && SamePlace(key, o.PlaceKey(), tolerance));
            if (match != null && Model.FindObject(match.Id) == null)
                Model.ChangeId(this, match.Id);
        }

        public void CopyShadowId() { CopyShadowId(1e-4); }
    }
}
