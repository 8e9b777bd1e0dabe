using SteelCollection;
using System.Runtime.InteropServices;

namespace AISCSteelDesign.AISC360_05.Tapered
{
    /// <summary>
    /// Structure for storing all Tapered Design Criteria Flags
    /// </summary>
    [Guid("A80D9FD2-9799-4618-8FB5-767E33073309")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360TaperedDesignCriteria
    {
        /// <summary>
        /// Gets the middle section compressive section properties about minor axis.
        /// </summary>
        /// <value>The middle section compressive section properties about minor axis.</value>
        [DispId(1)]
        ITaperedMiddleSection CompressiveMinorAxisMiddleSectionProperties
        {
            // Minor-axis middle-section properties used for compressive buckling. The property is
            // get-only, but the returned object has settable fields.
            get;
        }

        /// <summary>
        /// Gets the middle section compressive section properties about Constrainted Axis.
        /// </summary>
        /// <value>The middle section compressive section properties about minor axis.</value>
        [DispId(2)]
        ITaperedMiddleSection CompressiveTorsionalMiddleSectionProperties
        {
            // Middle-section properties for the constrained-axis torsional check, returned as the
            // same ITaperedMiddleSection type as the minor-axis set.
            get;
        }

        /// <summary>
        /// elastic lateral torsional buckling value to account for in-plane forces
        /// </summary>
        [DispId(3)]
        double InPlaneElasticflexuralBucklingInertia { get; set; }

        /// <summary>
        /// vertical height of gravity center from the load surface of the purlin
        /// </summary>
        [DispId(4)]
        double PurlingGravityCenterHeigth { get; set; }

        /// <summary>
        /// Top Flange maximum section properties.
        /// </summary>
        /// <value>The top flange max section properties.</value>
        [DispId(5)]
        ITaperedEndSection TopFlangeMaximumSectionProperties
        {
            // End-section properties come as a maximum and a minimum per flange, plus a
            // middle-section set, which gives six objects in all for top and bottom.
            get;
        }

        /// <summary>
        /// Top Flange minimum section properties.
        /// </summary>
        /// <value>The top flange min section properties.</value>
        [DispId(6)]
        ITaperedEndSection TopFlangeMinimumSectionProperties
        {
            get;
        }

        /// <summary>
        /// Top Flange middle section properties.
        /// </summary>
        /// <value>The top flange middle section properties.</value>
        [DispId(7)]
        ITaperedMiddleSection TopFlangeMiddleSectionProperties
        {
            get;
        }

        /// <summary>
        /// Bottom Flange maximum section properties.
        /// </summary>
        /// <value>The bottom flange max section properties.</value>
        [DispId(8)]
        ITaperedEndSection BottomFlangeMaximumSectionProperties
        {
            get;
        }

        /// <summary>
        /// Bottom Flange minimum section properties.
        /// </summary>
        /// <value>The bottom flange min section properties.</value>
        [DispId(9)]
        ITaperedEndSection BottomFlangeMinimumSectionProperties
        {
            get;
        }

        /// <summary>
        /// Bottom Flange middle section properties.
        /// </summary>
        /// <value>The bottom flange middle section properties.</value>
        [DispId(10)]
        ITaperedMiddleSection BottomFlangeMiddleSectionProperties
        {
            get;
        }

        /// <summary>
        /// Maximum depth of built up I section for Shear capacity
        /// </summary>
        /// <value>The shear maximum depth.</value>
        [DispId(11)]
        double ShearMaximumDepth
        {
            // Shear depths are settable separately from the end-section depth d, so the shear
            // check can use depths that differ from those end properties.
            get;
            set;
        }

        /// <summary>
        ///  minimum depth of built up I section for Shear capacity
        /// </summary>
        /// <value>The shear minimum depth.</value>
        [DispId(12)]
        double ShearMinimumDepth
        {
            get;
            set;
        }

    }
}
