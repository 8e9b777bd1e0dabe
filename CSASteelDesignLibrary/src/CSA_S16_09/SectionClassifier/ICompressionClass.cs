using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
namespace CSASteelDesignLibrary.CSA_S16_09.SectionClassifier
{
   /// <summary>
   /// Compression class for CSA-S16 2009.
   /// </summary>
   public interface ICompressionClass
   {
      /// <summary>
      /// Width-to-Thickness ratio
      /// </summary>
      double Ratio { get; }
      /// <summary>
      /// Section class of a plate.
      /// </summary>
      ESectionClass SectionClass { get; }
   }
}
