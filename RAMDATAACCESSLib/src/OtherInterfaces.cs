#pragma warning disable CS1591

// Interop declarations of the data-access API: named only.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("EB072C26-BD7B-45BA-9B98-338A739AAC98"), TypeLibType((short)4160)]
    public interface IMemberForces
    {
    }
}
