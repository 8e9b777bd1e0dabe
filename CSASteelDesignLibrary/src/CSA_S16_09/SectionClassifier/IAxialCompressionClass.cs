namespace CSASteelDesignLibrary.CSA_S16_09.SectionClassifier
{
   /// <summary>
   /// Axial Compression class of plate.
   /// </summary>
   public interface IAxialCompressionClass : ICompressionClass
   {
      /// <summary>
      /// Width-to-thickness limit of the plate and the area deducted when the plate exceeds it.
      /// </summary>
      double Limit { get; }
      double ReductionArea { get; }
   }
}
