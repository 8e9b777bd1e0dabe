/*
 * Extends a force with per-case design values: bending coefficients, a buckling term, the maximum
 * compressive stress with its area, flange moments at three sections, and flange stresses. Every
 * property is settable, so a caller fills them before passing the force to
 * IAISCDesignMember.CurrentForce, which only accepts this type.
 */
using System;
using System.Runtime.InteropServices;
using SteelCollection;

namespace AISCSteelDesign
{
    [
        ComVisible(true),
        Guid("99A098D4-DFE4-4073-BEF1-BAF866A55256"),
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAISCDesignForce : IForce
    {
        [DispId(1)]
        [ComVisible(true)]
        double Cbt { get; set; }
        [DispId(2)]
        [ComVisible(true)]
        double Cbr { get; set; }
        [DispId(3)]
        [ComVisible(true)]
        double Per { get; set; }
        /// <summary>
        /// The name is spelled MaximimumCompressiveStress, and late-bound clients must use that
        /// exact spelling.
        /// </summary>
        [DispId(4)]
        [ComVisible(true)]
        double MaximimumCompressiveStress { get; set; }
        [DispId(5)]
        [ComVisible(true)]
        double SectionAreaAtMaximumCompressiveStress { get; set; }

        /// <summary>
        /// Dispatch ids 6 to 11 cover the top-flange moments at three sections followed by the
        /// bottom-flange moments at the same three.
        /// </summary>
        [DispId(6)]
        [ComVisible(true)]
        double TopFlangeMomentAtMaxSection { get; set; }
        [DispId(7)]
        [ComVisible(true)]
        double TopFlangeMomentAtMidSection { get; set; }
        [DispId(8)]
        [ComVisible(true)]
        double TopFlangeMomentAtMinSection { get; set; }
        [DispId(9)]
        [ComVisible(true)]
        double BottomFlangeMomentAtMaxSection { get; set; }
        [DispId(10)]
        [ComVisible(true)]
        double BottomFlangeMomentAtMidSection { get; set; }
        [DispId(11)]
        [ComVisible(true)]
        double BottomFlangeMomentAtMinSection { get; set; }
        /// <summary>
        /// A separate coefficient from Cbr, kept under its own dispatch id.
        /// </summary>
        [DispId(12)]
        [ComVisible(true)]
        double CbAASHTOr { get; set; }
        [DispId(13)]
        [ComVisible(true)]
        double TopFlangeMaximumFlexuralStress { get; set; }
        [DispId(14)]
        [ComVisible(true)]
        double BottomFlangeMaximumFlexuralStress { get; set; }
    }
}
