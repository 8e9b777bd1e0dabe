/*
 * Read-only view of the values recorded across the combined-force checks. These cover compression
 * with bending for the cross-section, member and lateral torsional buckling cases, biaxial
 * bending, tension, shear and the bending-and-torsion normal stress check.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Combined forces intermediate results
   /// </summary>
   public interface ICombinedForcesIntermediateResults09
   {
      IIntermediateResultList Beta { get; }
      IIntermediateResultList BetaCrossSection { get; }
      /// <summary>
      /// The suffixes CrossSection, Member and LTB line up with the capacity lists of the same
      /// suffixes in ICombinedForcesCapacities09.
      /// </summary>
      IIntermediateResultList CrCrossSection { get; }
      IIntermediateResultList MrrCrossSection { get; }
      IIntermediateResultList MrtCrossSection { get; }
      IIntermediateResultList Omega1r { get; }
      IIntermediateResultList Omega1t { get; }
      IIntermediateResultList kr { get; }
      IIntermediateResultList kt { get; }
      IIntermediateResultList Cer { get; }
      IIntermediateResultList Cet { get; }
      /// <summary>
      /// U1 lists come in r and t pairs for each of the three compression-and-bending cases:
      /// cross-section, member and LTB.
      /// </summary>
      IIntermediateResultList U1rCrossSection { get; }
      IIntermediateResultList U1tCrossSection { get; }
      IIntermediateResultList U1rMember { get; }
      IIntermediateResultList U1tMember { get; }
      IIntermediateResultList U1rLTB { get; }
      IIntermediateResultList U1tLTB { get; }
      IIntermediateResultList CrMember { get; }
      IIntermediateResultList CrLTB { get; }
      IIntermediateResultList MrrLTB { get; }
      IIntermediateResultList MrrBiaxial { get; }
      IIntermediateResultList Tr { get; }
      IIntermediateResultList Vrt { get; }
      IIntermediateResultList Cf { get; }
      IIntermediateResultList Mfr { get; }
      IIntermediateResultList Mft { get; }
      IIntermediateResultList Tf { get; }
      IIntermediateResultList Vft { get; }
      /// <summary>
      /// Shares its name stem with the BendingAndTorsionNormalStressStrength capacity list.
      /// </summary>
      IIntermediateResultList BendingAndTorsionNormalStress { get; }
      IIntermediateResultList a { get; }
      IIntermediateResultList u { get; }
      IIntermediateResultList uL { get; }
      IIntermediateResultList TorsionCorrectionFactorBeta { get; }
      IIntermediateResultList Mfl { get; }
      IIntermediateResultList SyFlange { get; }
   }
}
