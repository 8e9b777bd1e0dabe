/*
 * Per-force lists for two Betam values, r and t, and for Alpham, each an IIntermediateResultList.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface IForcesResult
    {
        IIntermediateResultList BetamForMomentAmplificationr { get; }
        IIntermediateResultList BetamForMomentAmplificationt { get; }
        IIntermediateResultList Alpham { get; }
    }
}
