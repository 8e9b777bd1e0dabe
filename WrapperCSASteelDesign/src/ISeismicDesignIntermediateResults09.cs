/*
 * Exposes seismic intermediate results to COM as read-only properties, one IIntermediateResultList
 * for each quantity. The maximum section classes come as an ESectionClass_Array instead of a list.
 * GetInterface, hidden from COM, returns the library results object for .NET callers.
 */
using System;
using System.Runtime.InteropServices;
using WrapperSteelDesign;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    [Guid("FC6F0D26-E82B-4C81-BCBA-892F2038076A")]
    public interface ISeismicDesignIntermediateResults09
    {
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Results.ISeismicDesignIntermediateResults09 GetInterface();

        /// <summary>
        /// Unlike the other properties, this one holds enumeration values, so callers read section
        /// classes from it rather than intermediate-result entries.
        /// </summary>
        ESectionClass_Array MaximumSectionClassForMomentFrame { get; }

        IIntermediateResultList ProbableYieldStress { get; }

        IIntermediateResultList MinimumProbableYieldStress { get;  }

        IIntermediateResultList MaximumFactoredAxialLoad { get;  }

        IIntermediateResultList k { get;  }

        IIntermediateResultList Lcr { get; }

        IIntermediateResultList MaximumSlendernessRatio { get; }

        IIntermediateResultList MaximumSlendernessRatioOfIndividualPart { get; }

        IIntermediateResultList SlendernessRatioOfIndividualPart { get; }

        IIntermediateResultList MaximumWidthToThicknessRatio{get;}

        IIntermediateResultList ProbableTensileResistance { get; }

        IIntermediateResultList Cr { get; }

        IIntermediateResultList ProbableCompressiveResistance { get; }

        IIntermediateResultList ProbablePostBucklingCompressiveResistance { get; }

    }
}
