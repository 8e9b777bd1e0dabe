/*
 * Lists every intermediate value of the shear check, so a caller can show how a shear capacity was
 * reached. Web and flange yield stresses and the alpha factors come once. The slenderness, the V
 * values, the reduction factors and the m-suffixed results come as r and t pairs, each one a list
 * rather than a single number.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface IShearIntermediateResults
    {
        IIntermediateResultList WebFyShear { get; }
        IIntermediateResultList FlangeFyShear { get; }
        IIntermediateResultList AlphaV { get; }
        IIntermediateResultList AlphaD { get; }
        IIntermediateResultList AlphaF { get; }
        IIntermediateResultList LambdaWpr { get; }
        IIntermediateResultList LambdaWpt { get; }
        IIntermediateResultList Vbr { get; }
        IIntermediateResultList Vbt { get; }
        IIntermediateResultList Vwr { get; }
        IIntermediateResultList Vwt { get; }
        IIntermediateResultList Vur { get; }
        IIntermediateResultList Vut { get; }
        IIntermediateResultList Vvr { get; }
        IIntermediateResultList Vvt { get; }
        IIntermediateResultList ReductionFactorr { get; }
        IIntermediateResultList ReductionFactort { get; }
        IIntermediateResultList Vvmr { get; }
        IIntermediateResultList Vvmt { get; }
    }
}
