/*
 * Declares three boolean design switches for single-angle members that COM clients can both read
 * and set, with a COM-hidden GetInterface that returns the library criteria object for .NET
 * callers.
 */
using System;
using WrapperSystem;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    [Guid("7A68A008-CFBD-472B-811E-999A776DA0C8")]
    public interface ISingleAngleMemberDesignCriteria09
    {
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Member.ISingleAngleMemberDesignCriteria09 GetInterface();

        bool IsShortLegConnected { get; set; }

        bool ConsiderEccentricity { get; set; }

        bool IsPlanarTruss { get; set; }
    }
}
