using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Bending capacities for CSA S16 2009. 
   /// </summary>
   public interface IBendingCapacities09 : ICapacities
   {
      /// <summary>
      /// Capacities for weak axis full lateral braced.
      /// </summary>
      ICapacityList MrLaterallySupportedr { get; }
      /// <summary>
      /// Capacities for strong axis full lateral braced
      /// </summary>
      ICapacityList MrLaterallySupportedt { get; }
      /// <summary>
      /// Capacities for lateral torsional buckling.
      /// </summary>
      ICapacityList MrLaterallyUnsupported { get; }
      /// <summary>
      /// Capacities in bending corrected with shear and torsion capacity.
      /// </summary>
      ICapacityList MrCorrected { get; }
   }
}
