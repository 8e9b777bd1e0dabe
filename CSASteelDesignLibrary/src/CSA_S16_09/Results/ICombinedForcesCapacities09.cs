using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Combined forces capacities for CSA S16 2009. 
   /// </summary>
   public interface ICombinedForcesCapacities09 : ICapacities
   {
      /// <summary>
      /// Capacities in compression and bending in cross-section.
      /// </summary>
      ICapacityList AxialCompressionAndBendingCrossSectional { get; }
      /// <summary>
      /// Capacities in compression and bending in member.
      /// </summary>
      ICapacityList AxialCompressionAndBendingMember { get; }
      /// <summary>
      /// Capacities in compression and bending subjecting to lateral torsional buckling.
      /// </summary>
      ICapacityList AxialCompressionAndBendingLTB { get; }
      /// <summary>
      /// Capacities in biaxial bending.
      /// </summary>
      ICapacityList BiaxialBending { get; }
      /// <summary>
      /// Capacities in tension and bending in cross-section.
      /// </summary>
      ICapacityList AxialTensionAndBendingCrossSection { get; }
      /// <summary>
      /// Capacities in tension and bending in member.
      /// </summary>
      ICapacityList AxialTensionAndBendingMember { get; }
      /// <summary>
      /// Capacities in shear and bending in member.
      /// </summary>
      ICapacityList ShearAndBending { get; }
      /// <summary>
      /// Capacities in bending and torsion with normal stress.
      /// </summary>
      ICapacityList BendingAndTorsionNormalStressStrength { get; }

   }
}
