/*
 * Materials are fetched one at a time from the model by uid, through a separate getter for each
 * kind. The three kinds expose different values: steel only dFy; concrete its strength, modulus,
 * Poisson's ratio, weights and reinforcement values; other materials modulus, Poisson's ratio and
 * self weight. A member's eMaterial and lMaterialID are what a caller has to decide which getter
 * to call.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: materials.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("33E51EDE-CA65-424C-8550-B9B31DEDFA34"), TypeLibType((short)4160)]
    public interface ISteelMaterial
    {
        double dFy { get; set; }
    }

    [ComImport, Guid("590CF6B7-8306-4484-B642-0E8BF4C6394C"), TypeLibType((short)4160)]
    public interface IConcreteMaterial
    {
        double dElasticModulus { get; set; }
        double dFct { get; set; }
        double dFpc { get; set; }
        double dPoissonsRatio { get; set; }
        /// <summary>
        /// dSelfWeight has only a getter while dUnitWeight can be set. eConcreteAggType is declared
        /// int rather than as an enum, so callers compare raw integers.
        /// </summary>
        double dSelfWeight { get; }
        double dUnitWeight { get; set; }
        int eConcreteAggType { get; }
        double dAggregateSize { get; }
        double dFyLongitudinal { get; }
        double dFyTransverse { get; }
    }

    [ComImport, Guid("63EEACE5-1622-46FD-A2C5-B77594D0513B"), TypeLibType((short)4160)]
    public interface IOtherMaterial
    {
        double dE { get; }
        double dPoissonsRatio { get; }
        double dSelfWeight { get; }
    }
}
