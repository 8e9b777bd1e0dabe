/*
 * Derives flange and web measures for a section built from a list of segments in R and T
 * coordinates, scanning the segments in each method instead of reading fixed dimensions. Some
 * scans skip join segments. In the counting methods and the web clear distance, a segment with
 * nonzero T extent counts as a web and one with nonzero R extent as a flange. The web and flange
 * thickness methods choose segments by their Orientation instead. No state is kept between calls,
 * so the methods can be called in any order.
 */
using System;
using System.Runtime.CompilerServices;
using MathExtensions;
using MathExtensions.XYZ;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionCustomGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionCustom mSection;
        public CSectionCustomGeometricDesignCalculations(ISectionCustom Section) : base(Section)
        {
            this.mSection = Section;
        }

        /// <summary>
        /// Averages the start and end points into an xyz with R in x and T in y, so comparisons on
        /// x compare positions along R.
        /// </summary>
        private xyz GetMiddlePoint(ISectionCustomSegment Segment)
        {
            return new xyz((Segment.StartPoint.R + Segment.EndPoint.R) / 2, (Segment.StartPoint.T + Segment.EndPoint.T) / 2);
        }
        public override double GetClearDistanceBetweenWebs()
        {
            // A segment counts toward this search only when it is not a join and its T extent is
            // nonzero.
            ISectionCustomSegment BackMostWebSegment = null;
            ISectionCustomSegment FrontMostWebSegment = null;
            foreach (ISectionCustomSegment Segment in this.mSection.Segments)
            {
                if (Segment.IsJoin || MathEx.IsZero(Segment.Delta.T))
                {
                    continue;
                }
                // Tracks the web with the smallest mid R as the back-most; a later segment
                // replaces it only when IsLessThan reports a smaller value.
                if (BackMostWebSegment == null || MathEx.IsLessThan(GetMiddlePoint(Segment).x, GetMiddlePoint(BackMostWebSegment).x))
                {
                    BackMostWebSegment = Segment;
                }
                if (FrontMostWebSegment == null || MathEx.IsGreaterThan(GetMiddlePoint(Segment).x, GetMiddlePoint(FrontMostWebSegment).x))
                {
                    FrontMostWebSegment = Segment;
                }
            }

            if (BackMostWebSegment != null && FrontMostWebSegment != null)
            {
                xyz S = GetMiddlePoint(FrontMostWebSegment);
                // Measures from the inner face of the back web to the inner face of the front web;
                // a front web at R 100 and a back web at R 0, both 10 thick, give 95 - 5 = 90.
                // With only one web, both references point to it and the result is minus its
                // thickness.
                return S.x - FrontMostWebSegment.Thickness / 2 - (GetMiddlePoint(BackMostWebSegment).x + BackMostWebSegment.Thickness / 2);
            }

            // Reached when no segment qualifies as a web.
            return 0;
        }
        public override double GetClearDistanceBetweenFlanges()
        {
            if (this.mSection.Segments.Count == 0)
            {
                return 0;
            }
            // Starts from opposite infinities so the first segment sets both extremes.
            double BottomMostFlangePoint = MathEx.INFINITE;
            double TopMostFlangePoint = -MathEx.INFINITE;
            foreach (ISectionCustomSegment Segment in this.mSection.Segments)
            {
                // Takes the lowest upper face (mid T plus half thickness) and the highest lower
                // face (mid T minus half thickness); segments at T 0 and T 100, each 10 thick,
                // give 95 - 5 = 90, the gap between their inner faces.
                BottomMostFlangePoint = Math.Min(BottomMostFlangePoint, Segment.MiddlePoint.T + 0.5 * Segment.Thickness);
                TopMostFlangePoint = Math.Max(TopMostFlangePoint, Segment.MiddlePoint.T - 0.5 * Segment.Thickness);
            }

            return TopMostFlangePoint - BottomMostFlangePoint;
        }
        public override double GetDistanceBetweenFlangeCentroids()
        {
            if (this.mSection.Segments.Count == 0)
            {
                return 0;
            }
            double BottomMostFlangePoint = MathEx.INFINITE;
            double TopMostFlangePoint = -MathEx.INFINITE;
            foreach (ISectionCustomSegment Segment in this.mSection.Segments)
            {
                // Uses mid T only, so the result is the spread between the highest and lowest
                // segment centres; join and web segments are included too.
                BottomMostFlangePoint = Math.Min(BottomMostFlangePoint, Segment.MiddlePoint.T);
                TopMostFlangePoint = Math.Max(TopMostFlangePoint, Segment.MiddlePoint.T);
            }

            return TopMostFlangePoint - BottomMostFlangePoint;
        }
        public override double GetAverageFlangeThickness()
        {
            // Accumulates a length-weighted thickness sum and a total length over closed segments
            // whose start and end T values are equal.
            double Top = 0;
            double Bottom = 0;
            foreach (ISectionCustomSegment Segment in this.mSection.Segments)
            {
                if (Segment.Closed && MathEx.IsEqual(Segment.StartPoint.T, Segment.EndPoint.T))
                {
                    Top += Segment.Thickness * Segment.Length;
                    Bottom += Segment.Length;
                }
            }

            // Thickness 10 over length 200 and thickness 20 over length 100 give (2000 + 2000) /
            // 300 ≈ 13.3; with no qualifying segment both sums are zero and the division yields
            // NaN.
            return Top / Bottom;
        }
        public override double GetMaxSectionThickness()
        {
            // Starts at zero, so an empty segment list returns 0.
            double X = 0;
            foreach (ISectionCustomSegment Segment in this.mSection.Segments)
            {
                X = Math.Max(X, Segment.Thickness);
            }

            return X;
        }
        /// <summary>
        /// Counts non-join segments with a nonzero T extent, the same test used to pick webs for
        /// the clear distance.
        /// </summary>
        public override int GetNumberOfWebs()
        {
            int i = 0;
            foreach (ISectionCustomSegment Segment in this.mSection.Segments)
            {
                if (Segment.IsJoin || MathEx.IsZero(Segment.Delta.T))
                {
                    continue;
                }
                i += 1;
            }

            return i;
        }
        public override int GetNumberOfFlanges()
        {
            int i = 0;
            foreach (ISectionCustomSegment Segment in this.mSection.Segments)
            {
                // A flange needs a nonzero R extent.
                if (Segment.IsJoin || MathEx.IsZero(Segment.Delta.R))
                {
                    continue;
                }
                i += 1;
            }

            return i;
        }
        /// <summary>
        /// Selects web segments by their Orientation flag rather than by their T extent, returning
        /// 0 when none exist.
        /// </summary>
        public override double GetMaxWebThickness()
        {
            double X = 0;
            foreach (ISectionCustomSegment Segment in this.mSection.Segments)
            {
                if (!Segment.IsJoin && Segment.Orientation == ESegmentOrientation.Web)
                {
                    X = Math.Max(X, Segment.Thickness);
                }
            }

            return X;
        }
        public override double GetMinFlangeThickness()
        {
            // Starts at MathEx.INFINITE, which is returned unchanged when there is no flange
            // segment.
            double X = MathEx.INFINITE;
            foreach (ISectionCustomSegment Segment in this.mSection.Segments)
            {
                if (!Segment.IsJoin && Segment.Orientation == ESegmentOrientation.Flange)
                {
                    X = Math.Min(X, Segment.Thickness);
                }
            }

            return X;
        }

    }
}
