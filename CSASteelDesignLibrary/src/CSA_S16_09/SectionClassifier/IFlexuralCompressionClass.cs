/*
 * Flexural classification adds three limits to the inherited ratio and section class.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.SectionClassifier
{
   /// <summary>
   /// Flexural Compression classification.
   /// </summary>
   public interface IFlexuralCompressionClass : ICompressionClass
   {
      double Limit1 { get; }
      double Limit2 { get; }
      double Limit3 { get; }
   }
}
