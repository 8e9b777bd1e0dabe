using System;

namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Type of manufacturing category of built-up member.
   /// </summary>
   public enum EManufacturingCategory { ClassC, ClassH, HotRolled = ClassC }
}
