/*
 * Exposes five shear intermediate quantities to COM clients as read-only IIntermediateResultList
 * properties; GetInterface is hidden from COM and gives .NET code the matching library results
 * interface.
 */
using System;
using System.Runtime.InteropServices;
using WrapperSteelDesign;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    [Guid("A269C6D3-67E4-4599-8D9E-7A4D4FE4A737")]
    public interface IShearIntermediateResults09
    {
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Results.IShearIntermediateResults09 GetInterface();

        IIntermediateResultList Fst { get; }

        IIntermediateResultList kvt { get; }

        IIntermediateResultList kat { get; }

        IIntermediateResultList Fcrit { get; }

        IIntermediateResultList Fcret { get; }
    }
}
