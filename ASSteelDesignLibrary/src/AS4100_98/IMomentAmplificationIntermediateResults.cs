/*
 * Exposes each moment amplification step as a list of intermediate results. Every quantity comes
 * as a pair, one with an r suffix and one with a t suffix, so both directions can be reported side
 * by side.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface IMomentAmplificationIntermediateResults
    {
        IIntermediateResultList Deltabr { get; }
        IIntermediateResultList Deltabt { get; }
        IIntermediateResultList Deltasr { get; }
        IIntermediateResultList Deltast { get; }
        IIntermediateResultList cmr { get; }
        IIntermediateResultList cmt { get; }
        IIntermediateResultList Nombr { get; }
        IIntermediateResultList Nombt { get; }
        IIntermediateResultList Mampr { get; }
        IIntermediateResultList Mampt { get; }
    }
}
