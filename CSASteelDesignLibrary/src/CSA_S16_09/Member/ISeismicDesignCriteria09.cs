/*
 * Holds the seismic settings that the member criteria expose read-only; Rd is nullable and may
 * stay unset.
 */
using System;

namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   public interface ISeismicDesignCriteria09
   {
      Nullable<double> Rd { get; set; }
      EMemberType MemberType { get; set; }
      double ShortPeriodSpectralAccelerationRatio { get; set; }
      double OneSecondSpectralAccelerationRatio { get; set; }
   }
}
