using System;

namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Type of effective length factor to used to calculate the critical stress.
   /// </summary>
   public enum EEffectiveLengthFactorValueType { None, Theoretical, Recommended, Calculated }
}
