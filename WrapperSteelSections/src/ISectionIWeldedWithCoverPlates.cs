/*
 * Web and both flanges are given by read-only width, thickness, depth and offset values, and the
 * covers sit in two wrapper lists, CoversBottom and CoversTop, each with its own pair of add
 * methods returning ISectionCover.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("1C28DD64-7359-4E9F-AF88-2F36BFA0C5A8")]
    public interface ISectionIWeldedWithCoverPlates : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionIWeldedWithCoverPlates GetInterface();

        double BottomFlangeWidth { get; }
        double BottomFlangeThickness { get; }
        double BottomFlangeOffsetR { get; }

        double WebDepth { get; }
        double WebThickness { get; }

        double TopFlangeWidth { get; }
        double TopFlangeThickness { get; }
        double TopFlangeOffsetR { get; }

        IList_ISectionCover_ CoversBottom { get; }
        IList_ISectionCover_ CoversTop { get; }

        /// <summary>
        /// COM has no method overloading, so the type library exporter gives each second overload a
        /// decorated name; the three-argument forms also take an OffsetR value.
        /// </summary>
        ISectionCover AddCoverBottom(double CoverWidth, double CoverThickness);

        ISectionCover AddCoverBottom(double CoverWidth, double CoverThickness, double OffsetR);

        ISectionCover AddCoverTop(double CoverWidth, double CoverThickness);

        ISectionCover AddCoverTop(double CoverWidth, double CoverThickness, double OffsetR);
    }
}
