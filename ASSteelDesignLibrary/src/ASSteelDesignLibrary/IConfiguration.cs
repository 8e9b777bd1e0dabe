/*
 * Holds a read-only version number and the current units, which callers can change.
 */
using System;
using UnitConversions;

namespace ASSteelDesignLibrary
{
    public interface IConfiguration
    {
        double Version { get;}
        EUnits CurrentUnits { get; set; }
    }
}
