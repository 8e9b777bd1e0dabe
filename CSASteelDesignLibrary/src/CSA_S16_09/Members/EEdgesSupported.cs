namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
   /// <summary>
   /// The edges supported of plate.
   /// </summary>
   internal enum EEdgesSupported { One, Both };
}
