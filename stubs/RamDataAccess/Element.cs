// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): the base of every
// object of the in-memory model. An object keeps its values in a bag named by the interface
// property names, so that a story member can be a view sharing its layout member's values, and so
// that the model file holds exactly what was set.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using RAMDATAACCESSLib;

namespace RamDataAccess
{
    public abstract class Element
    {
        internal Dictionary<string, object> P = new Dictionary<string, object>();
        /// <summary>User property values by property name, stored as text.</summary>
        internal Dictionary<string, string> Values = new Dictionary<string, string>();
        internal Model M;

        protected T G<T>([CallerMemberName] string name = null)
        {
            object v;
            return P.TryGetValue(name, out v) ? (T)v : default(T);
        }

        protected void S<T>(T value, [CallerMemberName] string name = null)
        {
            P[name] = value;
        }

        public int lUID { get => G<int>(); set => S(value); }

        /// <summary>The kind under which user property definitions are kept (Beam, Column, Story, ...).</summary>
        internal virtual string Kind => GetType().Name;

        public IProperty GetProperty(string name)
        {
            var definition = (PropertyDefinition)M.GetDefinitions(Kind).Get(name);
            return definition == null ? null : new Property(this, definition);
        }

        public IProperties GetProperties(string filter = "")
        {
            var properties = new Properties();
            foreach (var definition in M.GetDefinitions(Kind).Items)
                properties.Items.Add(new Property(this, definition));
            return properties;
        }

        /// <summary>A copy sharing every value and child list with this object.</summary>
        internal T View<T>() where T : Element => (T)MemberwiseClone();
    }

    /// <summary>What a story needs to fill a list with views of its members.</summary>
    public interface IViewList<TC>
    {
        List<TC> Items { get; }
        Model M { set; }
    }

    /// <summary>A list of model objects, reached by index (GetAt) and by uid (Get, Delete).</summary>
    public class Coll<TI, TC> : IViewList<TC> where TI : class where TC : Element, TI
    {
        public List<TC> Items = new List<TC>();
        internal Model M;
        List<TC> IViewList<TC>.Items => Items;
        Model IViewList<TC>.M { set => M = value; }

        public int GetCount() => Items.Count;

        public TI GetAt(int index) => index >= 0 && index < Items.Count ? Items[index] : null;

        public TI Get(int uid) => Items.Find(x => x.lUID == uid);

        /// <summary>Deletes by uid; a member's own material (Member.NewMaterial) goes with it unless a copy of the member still uses it.</summary>
        public void Delete(int uid)
        {
            var gone = Items.FindAll(x => x.lUID == uid);
            Items.RemoveAll(x => x.lUID == uid);
            foreach (var member in gone.OfType<Member>())
                if (!ModelFile.All(M).OfType<Member>().Any(m => m.lMaterialID == member.lMaterialID))
                    M.Materials.Delete(member.lMaterialID);
        }

        internal T New<T>(T item) where T : TC
        {
            ModelFile.Bind(item, M);
            item.lUID = M.NewUid();
            Items.Add(item);
            return item;
        }
    }
}
