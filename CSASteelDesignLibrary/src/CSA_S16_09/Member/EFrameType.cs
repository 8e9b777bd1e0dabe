using System;

namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Type of frame
   /// </summary>
   public enum EFrameType { Unbraced, Braced };
}
