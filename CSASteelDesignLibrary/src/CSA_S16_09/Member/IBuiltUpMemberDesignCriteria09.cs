namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Built-Up Member Design criteria for CSA S16 2009
   /// </summary>
   public interface IBuiltUpMemberDesignCriteria09
   {
      /// <summary>
      /// Distribution of bolts and/or welds.
      /// </summary>
      EBoltsAndWeldsDistribution BoltsAndWeldsDistribution { get; set; }
   }
}
