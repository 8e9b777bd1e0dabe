using System;

namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Type of structure to use Moment Gradient factor.
   /// </summary>
   public enum EStructureType { General, Truss };
}
