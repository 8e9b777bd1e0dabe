using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Axial capacities for CSA S16 2009. 
   /// </summary>
   public interface IAxialTensionCapacities09 : ICapacities
   {
      /// <summary>
      /// Yielding capacities in tension.
      /// </summary>
      ICapacityList TrYielding { get; }
      /// <summary>
      /// Rupture capacities in tension.
      /// </summary>
      ICapacityList TrRupture { get; }
   }
}
