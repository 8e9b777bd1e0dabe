#pragma warning disable CS1591

// Interop declarations of the data-access API: criteria.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9558CC37-082D-47FC-8DFA-2E402553BFC7"), TypeLibType((short)4160)]
    public interface ISteelCriteria
    {
        string strMasterSteelTable { get; set; }
        string strSteelColumnTable { get; set; }
        string strDefSteelBeamTable { get; set; }
        string strJstDefUniformStdJstTable { get; set; }
        string strJstDefUniformCSJstTable { get; set; }
        double dWOStiffenerFy { get; }
    }

    [ComImport, Guid("7595A8D7-8F02-40EC-8C75-C240E4756566"), TypeLibType((short)4160)]
    public interface IConcreteCriteria
    {
        string strReinforcementTable { get; }
    }
}
