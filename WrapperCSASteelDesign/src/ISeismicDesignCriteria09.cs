/*
 * Declares the COM-facing seismic design criteria: a read-only Rd typed as INullableDouble so that
 * an absent value can be represented, plus a settable member type and two settable spectral
 * acceleration ratios.
 */
using System;
using System.Runtime;
using WrapperSystem;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    [Guid("6839D498-7F7B-48A6-B94F-0D2297FE4B76")]
    public interface ISeismicDesignCriteria09
    {
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.Member.ISeismicDesignCriteria09 GetInterface();

        INullableDouble Rd{ get; }

        EMemberType MemberType { get; set; }

        double ShortPeriodSpectralAccelerationRatio { get; set; }

        double OneSecondSpectralAccelerationRatio { get; set; }
    }
}
