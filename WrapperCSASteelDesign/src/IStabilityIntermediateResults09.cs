/*
 * Exposes stability intermediate results as five read-only IIntermediateResultList properties. The
 * property names are part of the COM contract as written, so renaming any of them breaks clients
 * that bind by name.
 */
using System;
using System.Runtime.InteropServices;
using WrapperSteelDesign;
using CSASteelDesignLibrary.CSA_S16_09.Results;

namespace WrapperCSASteelDesign
{
    [Guid("43565F27-98AA-4B93-9E1F-C2FBD8FA6383")]
    public interface IStabilityIntermediateResults09
    {
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Results.IStabilityIntermediateResults09 GetInterface();

        IIntermediateResultList Mfr { get; }

        IIntermediateResultList Mft { get; }

        IIntermediateResultList U2r { get; }

        IIntermediateResultList U2t { get; }

        IIntermediateResultList StoryHeigth { get; }
    }
}
