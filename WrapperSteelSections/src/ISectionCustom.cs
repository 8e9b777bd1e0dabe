/*
 * Custom section made of points and segments: AddPoint returns a wrapper point, AddSegment takes
 * two wrapper points and a thickness, and Points and Segments expose wrapper lists. Clear, the two
 * Calculate methods and Smooth are the operations on it; the min and max values and the three
 * centre points are read-only.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("EA74AC5F-68B1-4850-9576-19C848794EF4")]
    public interface ISectionCustom : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionCustom GetInterface();

        /// <summary>
        /// Type is an ESectionType, a different enum from the EShape that ISection.Shape reports.
        /// </summary>
        ESectionType Type { get; }

        /// <summary>
        /// ISectionBuiltUp does not extend ISection, so this object gives only the built-up
        /// members.
        /// </summary>
        ISectionBuiltUp SectionBuiltUp { get; }

        double MaxR { get; }

        double MinR { get; }

        double MaxT { get; }

        double MinT { get; }

        double MaxRP { get; }

        double MinRP { get; }

        double MaxTP { get; }

        double MinTP { get; }

        IList_ISectionCustomSegment_ Segments { get; }

        IList_IPoint_ Points { get; }

        void Clear();

        /// <summary>
        /// Returns a WrapperSteelSections.IPoint, the same type AddSegment takes for its start and
        /// end points.
        /// </summary>
        WrapperSteelSections.IPoint AddPoint(double R, double T);

        ISectionCustomSegment AddSegment(WrapperSteelSections.IPoint StartPoint, WrapperSteelSections.IPoint EndPoint, double Thickness);

        IPoint GravityCenter { get; }

        IPoint PlasticCenter { get; }

        IPoint PrincipalPlasticCenter { get; }

        void CalculateBasicProperties();

        void CalculateProperties();

        void Smooth(int StepCount);
    }
}
