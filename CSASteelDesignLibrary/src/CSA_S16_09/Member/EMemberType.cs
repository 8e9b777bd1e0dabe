using System;

namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Type of Member during a seismic load
   /// </summary>
   public enum EMemberType { Beam, Column, Brace };
}
