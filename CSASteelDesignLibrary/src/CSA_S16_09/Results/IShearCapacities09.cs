using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Shear capacities for CSA S16 2009. 
   /// </summary>
   public interface IShearCapacities09 : ICapacities
   {
      /// <summary>
      /// Capacities in shear
      /// </summary>
      ICapacityList Vrr { get; }
      /// <summary>
      /// Capacities in shear and torsion
      /// </summary>
      ICapacityList Vrt { get; }
   }
}
