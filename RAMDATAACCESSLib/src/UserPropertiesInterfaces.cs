/*
 * COM interface declarations through which managed code reaches the data-access API's user-defined
 * properties and generic tables. Property definitions carry a name and a string default.
 * Properties on an object report a field type and are read and written as strings, doubles, ints,
 * or ints used as booleans. Tables expose fields and records, and record values are addressed by
 * field name. The runtime matches each Guid to the native interface and maps declared members onto
 * its method slots in declaration order, so reordering members changes which native method a call
 * reaches.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: user properties and generic tables.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("CADBEABC-F6F5-4773-84C0-EA4D4C2E992B"), TypeLibType((short)4160)]
    public interface IPropertyDefinitions
    {
        int GetCount();
        IPropertyDefinition GetAt(int index);
        void Delete(string name);
        void AddPropString(string name, string description, string defaultValue);
        /// <summary>
        /// Looks a definition up by name, while GetAt walks the definitions by position up to
        /// GetCount.
        /// </summary>
        IPropertyDefinition Get(string name);
    }

    [ComImport, Guid("D68E6494-BDD0-4A24-9AE4-661CCCE32E51"), TypeLibType((short)4160)]
    public interface IPropertyDefinition
    {
        string strPropName { get; }
        void GetDefaultAsString(out string valueAsString);
    }

    [ComImport, Guid("9B8CD659-08CD-4E58-9866-F22C9720525A"), TypeLibType((short)4160)]
    public interface IProperties
    {
        IProperty Get(string name);
        int GetCount();
        IProperty GetAt(int i);
    }

    [ComImport, Guid("8150B0A6-BE33-4764-8046-974E95F7384A"), TypeLibType((short)4160)]
    public interface IProperty
    {
        EDBFieldType eType { get; }
        string strPropName { get; }
        /// <summary>
        /// The caller supplies a string variable and the call fills it in place. The other typed
        /// getters below follow the same ref pattern.
        /// </summary>
        void GetValueAsString(ref string curIsmId);
        int SetValueAsString(string ismId);
        /// <summary>
        /// Booleans cross this interface as ints, both when set here and when read back through
        /// GetValueAsBool.
        /// </summary>
        void SetValueAsBool(int propIntBoolValue);
        void SetValueAsDouble(double propDoubleValue);
        void SetValueAsLong(int propIntValue);
        void GetValueAsBool(ref int intBoolVal);
        void GetValueAsDouble(ref double dblVal);
        void GetValueAsLong(ref int intVal);
    }

    [ComImport, Guid("7F752D91-D9E7-429C-848E-E37A5F3C8805"), TypeLibType((short)4160)]
    public interface ITable
    {
        IFields pIFields { get; }
        IRecords pIRecords { get; }
    }

    [ComImport, Guid("E6CE4991-464B-4FB9-9B83-3C1129C7CCD2"), TypeLibType((short)4160)]
    public interface IFields
    {
        void AddStringField(string fieldName, string stringFieldDefaultValue);
    }

    [ComImport, Guid("D212A81C-8D07-4D5B-AAF7-3999C0196C02"), TypeLibType((short)4160)]
    public interface IRecords
    {
        /// <summary>
        /// This collection reports its size through a property, where the other collections here
        /// use a GetCount method.
        /// </summary>
        int lCount { get; }
        void DeleteAt(int index);
        IRecord Add();
        IRecord GetAt(int i);
    }

    [ComImport, Guid("7BF436DD-2D25-4565-82AC-6E743430725B"), TypeLibType((short)4160)]
    public interface IRecord
    {
        /// <summary>
        /// Record values are written and read by field name, through a pair of methods rather than
        /// an indexed property.
        /// </summary>
        void set_strValue(string fieldName, string fieldValue);
        string get_strValue(string fieldName);
    }
}
