/*
 * Evaluates DResultFunction callbacks into intermediate results or capacities. Capacities take
 * either a demand or an interaction limit, and one overload controls whether duplicate references
 * are allowed.
 */
namespace SteelDesignLibrary
{
    public interface IResultCalculator
    {
        IIntermediateResult CalculateIntermediateResult(DResultFunction ResultFunction);
        IIntermediateResult CalculateIntermediateResult(DResultFunction ResultFunction, bool AllowDuplicateReferences);
        ICapacity CalculateCapacity(DResultFunction ResultFunction, double Demand);
        ICapacity CalculateInteractionCapacity(DResultFunction ResultFunction, double Limit);
    }
}
