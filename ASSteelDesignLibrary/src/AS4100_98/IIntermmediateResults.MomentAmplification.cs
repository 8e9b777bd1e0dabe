/*
 * Exposes, read only, the intermediate result lists kept for moment amplification: two betam lists
 * and alpham.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface IMomentAmplificationIntermediateResults
    {
        IIntermediateResultList BetamForMomentAmplificationr { get;  }
        IIntermediateResultList BetamForMomentAmplificationt { get;  }
        IIntermediateResultList Alpham { get; }
    }
}
