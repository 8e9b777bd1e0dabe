/*
 * Read-only stability check values, each an intermediate result list, in r and t pairs plus a
 * story height list.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Stability intermediate results
   /// </summary>
   public interface IStabilityIntermediateResults09
   {
      IIntermediateResultList Mfr { get; }
      IIntermediateResultList Mft { get; }
      IIntermediateResultList U2r { get; }
      IIntermediateResultList U2t { get; }
      IIntermediateResultList StoryHeigth { get; }
   }
}
