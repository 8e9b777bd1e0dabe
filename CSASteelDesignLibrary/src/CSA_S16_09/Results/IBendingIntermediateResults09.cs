/*
 * Read-only view of the values recorded during a bending check. It holds separate classification
 * arrays for flange, web and whole section, followed by intermediate result lists.
 */
using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Bending intermediate results
   /// </summary>
   public interface IBendingIntermediateResults09
   {
      /// <summary>
      /// Each entry carries a width-to-thickness ratio, a section class and three limits, as
      /// IFlexuralCompressionClass defines.
      /// </summary>
      IFlexuralCompressionClass[] FlangeClassification { get; }
      IFlexuralCompressionClass[] WebClassification { get; }
      IFlexuralCompressionClass[] SectionClassification { get; }
      /// <summary>
      /// LbTop and LbBot share their names with the nullable top-flange and bottom-flange unbraced
      /// lengths in the member criteria.
      /// </summary>
      IIntermediateResultList LbTop { get; }
      IIntermediateResultList LbBot { get; }
      IIntermediateResultList Mu { get; }
      IIntermediateResultList Myr { get; }
      IIntermediateResultList Lyr { get; }
      IIntermediateResultList Lu { get; }
      IIntermediateResultList rt { get; }
      IIntermediateResultList betax { get; }
      IIntermediateResultList omega2 { get; }
      IIntermediateResultList omega3 { get; }
      IIntermediateResultList Ser { get; }
      IIntermediateResultList Set { get; }
      IIntermediateResultList Myer { get; }
      IIntermediateResultList Myet { get; }
      IIntermediateResultList Mpr { get; }
      IIntermediateResultList Mpt { get; }
      IIntermediateResultList Itc { get; }

   }
}
