using System;

namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Type of torque deflection
   /// </summary>
   public enum ETorqueType { Concentrated, Uniform }
}
