/*
 * Declares the section contracts: a shape enum, the public section interface with rebars, outline
 * curves, rotation state and depths, and internal per-shape interfaces exposing the parameters
 * that optimizers read to lay out new rebars.
 */
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Section
{
    public enum EShape
    {
        Custom,
        Rectangular,
        Circular,
        L,
        Tee,
        HollowRectangular
    }

    [Guid("81CB263B-4668-405e-815D-6E298D2EEF88")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBiaxialSection
    {
        IRebars TopBars(double Y);
        ICurves TopCurves(double Y);
        /// <summary>
        /// Rotation is state on the section; code that rotates it calls ResetRotation when
        /// finished.
        /// </summary>
        void Rotate(double Angle);
        IRebars Rebars { get; }
        ICurves Curves { get; }
        double Rotation { get; }
        double DepthToReinforcing { get; }
        double Depth { get; }
        void ResetRotation();

        EShape Shape { get; }
    }

    /// <summary>
    /// Read by CPMMOptimizerCircular to place a ring of bars.
    /// </summary>
    interface IBiaxialSectionCircular : IBiaxialSection
    {
        double Diameter { get; }
        double FreeCover { get; }
        int BarNumber { get; }
    }

    /// <summary>
    /// Read by CPMMOptimizerRectangular: Height, Width, FreeCover, NH and NW.
    /// </summary>
    interface IBiaxialSectionRectangular : IBiaxialSection
    {
        double Height { get; }
        double Width { get; }
        double FreeCover { get; }
        int NH { get; }
        int NW { get; }
    }

    interface IBiaxialSectionL : IBiaxialSection
    {
        double Diameter { get; }
        double FreeCover { get; }
        int BarNumber { get; }
    }

    interface IBiaxialSectionTee : IBiaxialSection
    {
        double Diameter { get; }
        double FreeCover { get; }
        int BarNumber { get; }
    }

    interface IBiaxialSectionRectangularHollow : IBiaxialSection
    {
        double InnerHeight { get; }
        double InnerDepth { get; }
        double OuterHeight { get; }
        double OuterDepth { get; }
        double FreeCover { get; }
        int ColNumber { get; }
        int RowNumber { get; }
    }
}
