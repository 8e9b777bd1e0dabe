/*
 * Section built from a point-and-segment outline instead of fixed dimensions. Points are created
 * with AddPoint, and each segment joins two IPoint values with a thickness. The calculation
 * methods and the Max/Min extents then describe the outline. Clear empties it, and the outline can
 * be walked by index through the counts. ISteelSections.AddCustomSection creates it with a BuiltUp
 * flag and an ESectionType.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("F48D8BE3-A666-4577-BF86-663A7E525B0F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelCustomSection : ISteelSection
    {
        [DispId(1)]
        IPoint AddPoint(double R, double T);
        [DispId(2)]
        ICustomSectionSegment AddSegment(IPoint StartPoint, IPoint EndPoint, double Thickness);
        /// <summary>
        /// Custom sections expose a single built-up property set, where ISteelBuiltUpSection
        /// exposes two (BuiltUpPropertiesr and BuiltUpPropertiest).
        /// </summary>
        [DispId(3)]
        ISectionBuiltUpProperties BuiltUpProperties { get; }
        [DispId(4)]
        void CalculateBasicProperties();
        [DispId(5)]
        void CalculateProperties();
        [DispId(6)]
        void Smooth(int StepCount);
        [DispId(7)]
        void CriticSlenderSegment(out double Slenderness, out ERigid rigid);
        [DispId(8)]
        int SegmentCount{ get; }
        /// <summary>
        /// Segments and Points are indexed methods rather than indexers. SegmentCount and
        /// PointCount give the number of entries each one can be asked for.
        /// </summary>
        [DispId(9)]
        ICustomSectionSegment Segments(int Index);
        [DispId(10)]
        int PointCount { get; }
        [DispId(11)]
        IPoint Points(int Index);
        [DispId(12)]
        ESectionType Type { get; }
        [DispId(13)]
        double MaxR { get ; }
        [DispId(14)]
        double MinR { get; }
        [DispId(15)]
        double MaxT { get; }
        [DispId(16)]
        double MinT { get; }
        [DispId(17)]
        double MaxRP { get; }
        [DispId(19)]
        double MinRP { get; }
        [DispId(20)]
        double MaxTP { get; }
        [DispId(21)]
        double MinTP { get; }
        [DispId(22)]
        void Clear();
        [DispId(23)]
        double GetFullNominalWidth();
        [DispId(24)]
        double GetAverageFlangeThickness();
        [DispId(25)]
        double GetAverageWebThickness();              
    }
}
