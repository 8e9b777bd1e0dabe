namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Load Height Position relative to the shear center of member.
   /// </summary>
   public enum ELoadHeightPosition { ShearCenter, TopFlange };
}
