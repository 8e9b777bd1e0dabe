using System;

namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Single Angle Member design criteria
   /// </summary>
   public interface ISingleAngleMemberDesignCriteria09
   {
      /// <summary>
      /// Single angle options. They are plain flags, so each defaults to false until set.
      /// </summary>
      Boolean ConsiderEccentricity { get; set; }
      Boolean IsPlanarTruss { get; set; }
      Boolean IsShortLegConnected { get; set; }
   }
}
