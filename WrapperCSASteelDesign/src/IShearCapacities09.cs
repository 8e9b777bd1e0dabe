/*
 * Extends ICapacities with two shear capacity lists, Vrr and Vrt, and a COM-hidden GetInterface
 * that returns the library shear capacities object.
 */
using System;
using System.Runtime.InteropServices;
using WrapperSteelDesign;
using CSASteelDesignLibrary.CSA_S16_09.Results;

namespace WrapperCSASteelDesign
{
    [Guid("1A2418E1-679B-4592-A10D-DEF09A89E6C7")]
    public interface IShearCapacities09:ICapacities
    {
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Results.IShearCapacities09 GetInterface();

        ICapacityList Vrr { get; }

        ICapacityList Vrt { get; }
    }
}
