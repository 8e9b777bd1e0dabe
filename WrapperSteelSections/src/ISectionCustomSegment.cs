/*
 * One segment of a custom section: Thickness, Area and Length are read-only, SegmentType, Closed
 * and IsJoin can be set, and StartPoint, EndPoint, Delta and MiddlePoint come back as wrapper
 * IPoint objects.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("9D040CFD-E96D-42FB-924D-36D56D84AB9B")]
    public interface ISectionCustomSegment
    {
        [ComVisible(false)]
        SteelSectionsLibrary.ISectionCustomSegment GetInterface();

        double Thickness { get; }

        double Area { get; }

        /// <summary>
        /// Numeric values of ESegmentType follow declaration order from zero.
        /// </summary>
        ESegmentType SegmentType { get; set; }

        bool Closed { get; set; }

        bool IsJoin { get; set; }

        IPoint StartPoint { get; }

        IPoint EndPoint { get; }

        ESectionType SectionType { get; }

        double Length { get; }

        IPoint Delta { get; }

        IPoint MiddlePoint { get; }

        ESegmentOrientation Orientation { get; }
    }
}
