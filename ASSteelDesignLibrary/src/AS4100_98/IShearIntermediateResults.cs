/*
 * Shear-check intermediate values in r and t pairs, following the IDesignCode shear chain: web
 * factors, Vw, Vb, then the bending-interaction ReductionFactor and Vvm.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface IShearIntermediateResults
    {
        /// <summary>
        /// Both stiffened and unstiffened factors are listed per side; which one feeds Vb depends
        /// on the Vb formula used.
        /// </summary>
        SteelDesignLibrary.IIntermediateResultList AlphaVUnstiffenedr { get; }
        SteelDesignLibrary.IIntermediateResultList AlphaVStiffenedr  { get; }
        SteelDesignLibrary.IIntermediateResultList AlphaVUnstiffenedt { get; }
        SteelDesignLibrary.IIntermediateResultList AlphaVStiffenedt  { get; }
        SteelDesignLibrary.IIntermediateResultList AlphaDr           { get; }
        SteelDesignLibrary.IIntermediateResultList AlphaDt           { get; }
        SteelDesignLibrary.IIntermediateResultList AlphaFr           { get; }
        SteelDesignLibrary.IIntermediateResultList AlphaFt           { get; }
        SteelDesignLibrary.IIntermediateResultList Vwr              { get; }
        SteelDesignLibrary.IIntermediateResultList Vwt              { get; }
        SteelDesignLibrary.IIntermediateResultList Vbr              { get; }
        SteelDesignLibrary.IIntermediateResultList Vbt              { get; }
        /// <summary>
        /// Stored in this check's own lists, separately from the bending results' Msr and Mst.
        /// </summary>
        SteelDesignLibrary.IIntermediateResultList MsrBending       { get; }
        SteelDesignLibrary.IIntermediateResultList MstBending       { get; }
        /// <summary>
        /// These match the ReductionFactor input of Vvm(ReductionFactor, Vv).
        /// </summary>
        SteelDesignLibrary.IIntermediateResultList ReductionFactorr { get; }
        SteelDesignLibrary.IIntermediateResultList ReductionFactort { get; }
        SteelDesignLibrary.IIntermediateResultList Vvmr             { get; }
        SteelDesignLibrary.IIntermediateResultList Vvmt             { get; }
    }
}
