using CSASteelDesignLibrary.CSA_S16_09.DesignCode;

namespace CSASteelDesignLibrary.CSA_S16_09.SectionClassifier
{
   /// <summary>
   /// Interface for class limits.
   /// </summary>
   internal interface IClassLimits
   {
      /// <summary>
      /// Limits of the fixed width-to-thickness.
      /// </summary>
      double[] Limits { get; }
      /// <summary>
      /// Section classes of each class limit.
      /// </summary>
      ESectionClass[] SectionClasses { get; }
   }
}
