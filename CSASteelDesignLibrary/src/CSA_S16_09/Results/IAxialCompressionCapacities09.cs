using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Axial capacities for CSA S16 2009. 
   /// </summary>
   public interface IAxialCompressionCapacities09 : ICapacities
   {
      /// <summary>
      /// Weak axis flexural buckling capacities in compression.
      /// </summary>
      ICapacityList CrFlexuralBucklingr { get; }
      /// <summary>
      /// Strong axis flexural buckling capacities in compression.
      /// </summary>
      ICapacityList CrFlexuralBucklingt { get; }
      /// <summary>
      /// Flexural torsional buckling capacities in compression.
      /// </summary>
      ICapacityList CrFlexuralTorsionalBuckling { get; }


   }
}
