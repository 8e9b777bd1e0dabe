/*
 * Publishes the nineteen intermediate values of a shear check as read-only lists to COM clients.
 * The AS4100_98 results interface stays reachable from .NET only, through GetInterface.
 */
using System;
using System.Runtime.InteropServices;
using WrapperSteelDesign;

namespace WrapperASSteelDesign
{
    /// <summary>
    /// COM clients bind to this Guid, so changing it breaks callers already built against it.
    /// </summary>
    [Guid("5B2BD62C-613B-4027-8154-370FF24695E3")]
    public interface IShearIntermediateResults
    {
        /// <summary>
        /// Every property here is get-only, so COM callers can read these lists but cannot assign
        /// them through this interface.
        /// </summary>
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

        /// <summary>
        /// ComVisible(false) keeps this member out of the COM interface.
        /// </summary>
        [ComVisible(false)]
        AS4100_98.IShearIntermediateResults GetInterface();
    }
}
