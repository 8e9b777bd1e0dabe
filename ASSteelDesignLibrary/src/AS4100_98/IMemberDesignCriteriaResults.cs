/*
 * Holds the lengths and factor results worked out for one member's design. Unbraced lengths are
 * kept for bending at top and bottom and for compression in r and t, and each value can be both
 * read and set.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface IMemberDesignCriteriaResults
    {
        double Lz { get; set; }
        double UnbracedLengthBendingTop { get; set; }
        double UnbracedLengthBendingBot { get; set; }
        double UnbracedLengthCompressionr { get; set; }
        double UnbracedLengthCompressiont { get; set; }
        IIntermediateResult KtAxialTension { get; set; }
        IIntermediateResult ker { get; set; }
        IIntermediateResult ket { get; set; }
        IIntermediateResult ktBendingTop { get; set; }
        IIntermediateResult ktBendingBot { get; set; }
    }
}
