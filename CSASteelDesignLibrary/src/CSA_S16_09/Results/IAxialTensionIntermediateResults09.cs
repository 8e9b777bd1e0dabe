using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Axial tension intermediate results
   /// </summary>
   public interface IAxialTensionIntermediateResults09
   {
      /// <summary>
      /// Tension results: the slenderness ratio and the effective net area Ane that was used.
      /// </summary>
      IIntermediateResultList SlendernessRatio { get; }
      IIntermediateResultList Ane { get; }
   }
}
