// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): user properties
// (definitions per element kind, values per element) and generic tables of text records.
using System.Collections.Generic;
using System.Globalization;
using RAMDATAACCESSLib;

namespace RamDataAccess
{
    /// <summary>The user property definitions of one element kind (Story, Beam, Column, ...).</summary>
    public class DefinitionSet : Element
    {
        public PropertyDefinitions Definitions = new PropertyDefinitions();

        public string strKind { get => G<string>(); set => S(value); }
    }

    public class PropertyDefinitions : Coll<IPropertyDefinition, PropertyDefinition>, IPropertyDefinitions
    {
        internal System.Action Added;

        /// <summary>A definition by name, or null.</summary>
        public IPropertyDefinition Get(string name) => Items.Find(d => d.strPropName == name);

        public void Delete(string name) => Items.RemoveAll(d => d.strPropName == name);

        public void AddPropString(string name, string description, string defaultValue)
        {
            if (Get(name) != null) return;
            New(new PropertyDefinition { strPropName = name, strDescription = description, eType = EDBFieldType.edbString, strDefault = defaultValue });
            Added?.Invoke();
        }
    }

    public class PropertyDefinition : Element, IPropertyDefinition
    {
        public string strPropName { get => G<string>(); set => S(value); }
        public string strDescription { get => G<string>(); set => S(value); }
        public EDBFieldType eType { get => G<EDBFieldType>(); set => S(value); }
        public string strDefault { get => G<string>(); set => S(value); }

        public void GetDefaultAsString(out string value) => value = strDefault;
    }

    /// <summary>The value of a user property on one element; an element without a value of its own reads the default.</summary>
    public class Property : IProperty
    {
        readonly Element owner;
        readonly PropertyDefinition definition;

        internal Property(Element owner, PropertyDefinition definition)
        {
            this.owner = owner;
            this.definition = definition;
        }

        public string strPropName => definition.strPropName;
        public EDBFieldType eType => definition.eType;

        string Text
        {
            get { string v; return owner.Values.TryGetValue(definition.strPropName, out v) ? v : definition.strDefault; }
            set => owner.Values[definition.strPropName] = value;
        }

        public void GetValueAsString(ref string value) => value = Text;

        public int SetValueAsString(string value)
        {
            Text = value;
            return 0;
        }

        public void GetValueAsDouble(ref double value) => double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        public void SetValueAsDouble(double value) => Text = value.ToString("R", CultureInfo.InvariantCulture);
        public void GetValueAsLong(ref int value) => int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        public void SetValueAsLong(int value) => Text = value.ToString(CultureInfo.InvariantCulture);
        public void GetValueAsBool(ref int value) => int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        public void SetValueAsBool(int value) => Text = value != 0 ? "1" : "0";
    }

    public class Properties : IProperties
    {
        internal List<Property> Items = new List<Property>();

        public int GetCount() => Items.Count;
        public IProperty GetAt(int index) => index >= 0 && index < Items.Count ? Items[index] : null;
        public IProperty Get(string name) => Items.Find(p => p.strPropName == name);
    }

    /// <summary>A named table of records of text fields.</summary>
    public class Table : Element, ITable
    {
        public Fields Fields = new Fields();
        public Records Records = new Records();

        public string strName { get => G<string>(); set => S(value); }

        public IFields pIFields => Fields;

        public IRecords pIRecords
        {
            get
            {
                Records.Fields = Fields;
                return Records;
            }
        }
    }

    public class Fields : Coll<Element, Field>, IFields
    {
        /// <summary>Adds a text field; a field already there is kept.</summary>
        public void AddStringField(string name, string defaultValue)
        {
            if (!Items.Exists(f => f.strName == name)) New(new Field { strName = name, strDefault = defaultValue });
        }
    }

    public class Field : Element
    {
        public string strName { get => G<string>(); set => S(value); }
        public string strDefault { get => G<string>(); set => S(value); }
    }

    public class Records : Coll<IRecord, Record>, IRecords
    {
        internal Fields Fields;

        public int lCount => Items.Count;

        public IRecord Add() => Own(New(new Record()));

        public new IRecord GetAt(int index) => Own((Record)base.GetAt(index));

        /// <summary>Deletes by index; later records move down.</summary>
        public void DeleteAt(int index)
        {
            if (index >= 0 && index < Items.Count) Items.RemoveAt(index);
        }

        Record Own(Record record)
        {
            if (record != null) record.Fields = Fields;
            return record;
        }
    }

    /// <summary>A record; a field it holds no value for reads the field's default.</summary>
    public class Record : Element, IRecord
    {
        internal Fields Fields;

        public string get_strValue(string field)
        {
            string v;
            return Values.TryGetValue(field, out v) ? v : Fields?.Items.Find(f => f.strName == field)?.strDefault;
        }

        public void set_strValue(string field, string value) => Values[field] = value;
    }
}
