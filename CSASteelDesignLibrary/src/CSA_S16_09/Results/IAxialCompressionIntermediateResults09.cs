/*
 * Read-only view of the values recorded during an axial compression check. It holds a plate
 * classification array and intermediate result lists for flexural buckling about each axis and for
 * flexural torsional buckling.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Axial compression intermediate results
   /// </summary>
   public interface IAxialCompressionIntermediateResults09
   {
      /// <summary>
      /// Each entry carries a ratio, a section class, a limit and a reduction area, as
      /// IAxialCompressionClass defines.
      /// </summary>
      SectionClassifier.IAxialCompressionClass[] SectionClassification { get; }
      IIntermediateResultList lambdaFlexuralBucklingr { get; }
      IIntermediateResultList lambdaFlexuralBucklingt { get; }
      IIntermediateResultList Fer { get; }
      IIntermediateResultList Fet { get; }
      IIntermediateResultList nFlexuralBuckling { get; }
      /// <summary>
      /// Kr, Kt, Lr and Lt share their names with the weak-axis and strong-axis inputs of
      /// IMemberDesignCriteria09.
      /// </summary>
      IIntermediateResultList Kr { get; }
      IIntermediateResultList Kt { get; }
      IIntermediateResultList Lr { get; }
      IIntermediateResultList Lt { get; }
      IIntermediateResultList SlendernessRatior { get; }
      IIntermediateResultList SlendernessRatiot { get; }
      IIntermediateResultList Ae { get; }
      IIntermediateResultList Fez { get; }
      IIntermediateResultList FeFlexuralTorsionalBuckling { get; }
      IIntermediateResultList lambdaFlexuralTorsionalBuckling { get; }
      IIntermediateResultList nFlexuralTorsionalBuckling { get; }
      /// <summary>
      /// Ks and Ls share their names with the flexural torsional buckling inputs of the member
      /// criteria.
      /// </summary>
      IIntermediateResultList Ks { get; }
      IIntermediateResultList Ls { get; }

   }
}
