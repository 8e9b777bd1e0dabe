/*
 * Declares COM-visible contracts for a design code: two operations that take an interaction
 * surface and return one with the code's compression limit or reduction factor applied, and a set
 * of display labels for results.
 */
using System.Runtime.InteropServices;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode
{
    [Guid("D67B0B91-EFD7-458b-B49F-A70B0007616F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDesignCode
    {
        IInteractionSurface EnforceCompressionLimit(
            IInteractionSurface InteractionSurface);

        IInteractionSurface EnforceReductionFactor(
            IInteractionSurface InteractionSurface);

        INomenclature Nomenclature { get; }
    }

    [Guid("0C97AFF3-5BB2-423d-9386-C169E16334C6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INomenclature
    {
        string Axial { get; }
        string Mxx { get; }
        string Myy { get; }
        string Mn { get; }
        string Mu_Mn { get; }
        /// <summary>
        /// The only writable member, a switch alongside the labels.
        /// </summary>
        bool EnableReductionFactor { get; set; }
    }
}
