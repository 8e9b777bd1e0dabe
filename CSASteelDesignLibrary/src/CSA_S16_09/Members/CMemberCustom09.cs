/*
 * Adapts a user-drawn section made of plate segments to the CSA S16-09 member checks by turning
 * its geometry into the quantities the base member class asks for. Each segment's type picks its
 * element type for width-to-thickness classification, and join segments are left out of
 * classification. Critical flange and web plates are picked by smallest inertia (and, between
 * stems and webs, by smallest area). These plates feed the compression areas, the flange inertia
 * and betax. Shear depth and thickness for each axis are computed once and cached. Effective
 * section moduli come from a fresh copy of the section, in which plates of one orientation on one
 * side of the gravity centre lose their ineffective middle strip.
 */
using System;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;
using MathExtensions;
using SteelSectionsLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    class CMemberCustom09 : CSASteelDesignLibrary.CSA_S16_09.Member.CMember09
    {
        /// <summary>
        /// Typed references to the same design code and section that are handed to the base
        /// constructor, kept for the calls this class makes on them.
        /// </summary>
        private readonly IDesignCode09 mDesignCode;
        private readonly ISectionCustom mSection;
        /// <summary>
        /// Cache flag for UpdateDepthAndThickness; the four values below are only meaningful once
        /// it is true. The r pair comes from horizontal segments and the t pair from vertical ones.
        /// </summary>
        private bool mDepthAndThicknessCalculated = false;
        private double mDepthr;
        private double mDeptht;
        private double mThicknessr;
        private double mThicknesst;

        /// <summary>
        /// Maps a segment type to the element type used by the classifier and by the critical-plate
        /// searches. Angle legs, I/C and tee flanges, and the unstiffened and lipped cold-formed
        /// types count as supported along one edge; any type not listed also falls back to that.
        /// </summary>
        private EElementType GetElementType(ESegmentType SegmentType)
        {
            switch (SegmentType)
            {
                case ESegmentType.Short_Leg_Angle:
                case ESegmentType.Long_Leg_Angle:
                case ESegmentType.Flange_I_C:
                case ESegmentType.Flange_BuiltUpI:
                case ESegmentType.Flange_Tee:
                case ESegmentType.CF_RIGID_UNSTIFFENED:
                case ESegmentType.CF_RIGID_LIP:
                    return EElementType.SupportedAlongOneEdgeSymmetricAxis;
                case ESegmentType.Web_I_C:
                case ESegmentType.CF_RIGID_STIFFENED:
                case ESegmentType.CF_RIGID_WITH_ONE_STIFFENER:
                case ESegmentType.CF_RIGID_WITH_EDGE_STIFFENER:
                    return EElementType.WebsSupportedOnBothEdges;
                case ESegmentType.Stem_Tee:
                    return EElementType.Stem_T;
                case ESegmentType.Flange_RectangularHSS:
                case ESegmentType.Web_RectangularHSS:
                    return EElementType.FlangesOfRectangularHollow;
                case ESegmentType.Wall_CircularHSS:
                    return EElementType.CircularHollow;
            }

            return EElementType.SupportedAlongOneEdgeSymmetricAxis;
        }

        /// <summary>
        /// Decides whether a segment's two ends are attached to other segments. An end counts as
        /// supported when it equals the start or end point of any other segment in the section, and
        /// the loop stops as soon as both ends are found attached.
        /// </summary>
        private EEdgesSupported GetEdgesSupports(ISectionCustomSegment Segment)
        {
            Boolean lSupported1 = false;
            Boolean lSupported2 = false;

            foreach (ISectionCustomSegment lSegment in mSection.Segments)
            {
                // Skips the segment itself so it cannot support its own ends.
                if (Segment != lSegment)
                {
                    lSupported1 = lSupported1 || (Segment.StartPoint == lSegment.StartPoint || Segment.StartPoint == lSegment.EndPoint);
                    lSupported2 = lSupported2 || (Segment.EndPoint == lSegment.StartPoint || Segment.EndPoint == lSegment.EndPoint);

                    if (lSupported1 && lSupported2)
                        return EEdgesSupported.Both;
                }
            }

            // A lone plate counts as supported on both edges; in a larger section a segment with
            // only one supported end, or with none, is treated as supported along one edge.
            if (mSection.Segments.Count == 1)
            {
                return EEdgesSupported.Both;
            }

            return EEdgesSupported.One;
        }

        /// <summary>
        /// Returns the index of the segment with the smallest inertia among those whose type maps
        /// to ElementType, or -1 when none does. The first match is always taken, and later ones
        /// replace it only if strictly smaller, so on a tie the earlier index wins.
        /// </summary>
        private Int32 GetMinimumInertiaSegmentIndex(EElementType ElementType)
        {
            int lSelectIndex = -1;
            double I, minI = 0;

            for (int i = 0; i < mSection.Segments.Count; i++)
            {
                I = 0;

                if (GetElementType(mSection.Segments[i].SegmentType) == ElementType)
                {
                    // Horizontal plates pass (length, thickness) and vertical ones pass
                    // (thickness, length); CompressionFlangeInertia repeats this order, so it
                    // reports the same value that won here.
                    if (mSection.Segments[i].Orientation == ESegmentOrientation.Horizontal)
                    {
                        I = mDesignCode.InertiaOfSegment(mSection.Segments[i].Length, mSection.Segments[i].Thickness);
                    }
                    else
                    {
                        I = mDesignCode.InertiaOfSegment(mSection.Segments[i].Thickness, mSection.Segments[i].Length);
                    }

                    if (lSelectIndex == -1 || MathEx.IsLessThan(I, minI))
                    {
                        minI = I;
                        lSelectIndex = i;
                    }
                }
            }
            return lSelectIndex;
        }

        /// <summary>
        /// Picks the critical web from the weakest tee stem and the weakest both-edge web. When
        /// only one kind exists it is returned; when both exist, the one with the smaller area
        /// wins, and on equal areas the web does. -1 means the section has neither.
        /// </summary>
        private Int32 GetCriticalWebSegmentIndex()
        {
            Int32 lStemSegment = this.GetMinimumInertiaSegmentIndex(EElementType.Stem_T);
            Int32 lWebsSegment = this.GetMinimumInertiaSegmentIndex(EElementType.WebsSupportedOnBothEdges);

            if ((lStemSegment == -1) && (lWebsSegment == -1))
                return -1;

            if (lStemSegment == -1)
                return lWebsSegment;

            if (lWebsSegment == -1)
                return lStemSegment;

            if (MathEx.IsLessThan(mSection.Segments[lStemSegment].Area, mSection.Segments[lWebsSegment].Area))
                return lStemSegment;
            return lWebsSegment;
        }

        /// <summary>
        /// The critical flange is the weakest plate supported along one edge; the result is -1 when
        /// the section has none.
        /// </summary>
        private Int32 GetCriticalFlangeSegmentIndex()
        {
            return this.GetMinimumInertiaSegmentIndex(EElementType.SupportedAlongOneEdgeSymmetricAxis);
        }

        /// <summary>
        /// Summarises the segments of one orientation. Thickness is the length-weighted mean
        /// thickness, and Depth is the spread between the largest and smallest start-point
        /// coordinate: R for horizontal segments, T for vertical ones. Example: horizontal plates
        /// of length 100, thickness 10, starting at R 0, and of length 50, thickness 20, starting
        /// at R 200, give Thickness (1000 + 1000) / 150 = 13.33 and Depth 200. With no segments of
        /// that orientation, both outputs stay 0.
        /// </summary>
        private void CalculateDepthAndThickness(ESegmentOrientation SegmentOrientation, out double Depth, out double Thickness)
        {
            double? lCenterOfGravityR;
            double? lCenterOfGravityT;
            double? lSumLength;

            Depth = 0;
            Thickness = 0;
            lSumLength = null;

            lCenterOfGravityT = null;
            lCenterOfGravityR = null;

            for (int i = 0; i < mSection.Segments.Count; i++)
            {
                if (mSection.Segments[i].Orientation == SegmentOrientation)
                {
                    // Stays null until the first matching segment, which lets the division at the
                    // end be skipped when nothing matched.
                    lSumLength = (lSumLength ?? 0) + mSection.Segments[i].Length;
                    Thickness += mSection.Segments[i].Thickness * mSection.Segments[i].Length;
                    switch (SegmentOrientation)
                    {
                        case ESegmentOrientation.Horizontal:
                            lCenterOfGravityR = lCenterOfGravityR == null ? mSection.Segments[i].StartPoint.R : Math.Max(lCenterOfGravityR.Value, mSection.Segments[i].StartPoint.R);
                            lCenterOfGravityT = lCenterOfGravityT == null ? mSection.Segments[i].StartPoint.R : Math.Min(lCenterOfGravityT.Value, mSection.Segments[i].StartPoint.R);

                            // continue only moves on to the next segment; it acts like break here
                            // because nothing follows the switch in the loop body.
                            continue;
                        case ESegmentOrientation.Vertical:
                            lCenterOfGravityR = lCenterOfGravityR == null ? mSection.Segments[i].StartPoint.T : Math.Max(lCenterOfGravityR.Value, mSection.Segments[i].StartPoint.T);
                            lCenterOfGravityT = lCenterOfGravityT == null ? mSection.Segments[i].StartPoint.T : Math.Min(lCenterOfGravityT.Value, mSection.Segments[i].StartPoint.T);

                            continue;
                    }
                }
            }

            if ((lCenterOfGravityR != null) && (lCenterOfGravityT != null))
            {
                Depth = lCenterOfGravityR.Value - lCenterOfGravityT.Value;
            }

            if (lSumLength != null)
            {
                Thickness = Thickness / lSumLength.Value;
            }
        }

        /// <summary>
        /// Fills all four cached values in one pass on first use and returns immediately on later
        /// calls, so changes made to the section's segments after that are not reflected.
        /// </summary>
        private void UpdateDepthAndThickness()
        {
            if (mDepthAndThicknessCalculated)
                return;
            this.CalculateDepthAndThickness(ESegmentOrientation.Horizontal, out mDepthr, out mThicknessr);
            this.CalculateDepthAndThickness(ESegmentOrientation.Vertical, out mDeptht, out mThicknesst);
            mDepthAndThicknessCalculated = true;
        }

        private double GetDepthr()
        {
            this.UpdateDepthAndThickness();
            return mDepthr;
        }

        private double GetDeptht()
        {
            this.UpdateDepthAndThickness();
            return mDeptht;
        }

        private double GetThicknessr()
        {
            this.UpdateDepthAndThickness();
            return mThicknessr;
        }

        private double GetThicknesst()
        {
            this.UpdateDepthAndThickness();
            return mThicknesst;
        }

        /// <summary>
        /// Reports the critical web's dimensions, or zeros when there is none. For a horizontal
        /// segment the roles swap: its thickness becomes the depth and its length becomes the
        /// thickness.
        /// </summary>
        private void GetWebDepthAndThickness(out double WebDepth, out double WebThickness)
        {
            Int32 lCriticalWebSegmentIndex = this.GetCriticalWebSegmentIndex();

            WebDepth = 0;
            WebThickness = 0;
            if (lCriticalWebSegmentIndex == -1)
                return;

            if (mSection.Segments[lCriticalWebSegmentIndex].Orientation == ESegmentOrientation.Horizontal)
            {
                WebDepth = mSection.Segments[lCriticalWebSegmentIndex].Thickness;
                WebThickness = mSection.Segments[lCriticalWebSegmentIndex].Length;
            }
            else
            {
                WebDepth = mSection.Segments[lCriticalWebSegmentIndex].Length;
                WebThickness = mSection.Segments[lCriticalWebSegmentIndex].Thickness;
            }
        }

        /// <summary>
        /// Feeds every non-join segment to the classifier, with its length as the width, its own
        /// thickness, and the element type from GetElementType.
        /// </summary>
        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            for (int lSegmentIndex = 0; lSegmentIndex < mSection.Segments.Count; lSegmentIndex++)
            {
                if (!mSection.Segments[lSegmentIndex].IsJoin)
                {
                    SectionClassifier.AddElement(mSection.Segments[lSegmentIndex].Length,
                        mSection.Segments[lSegmentIndex].Thickness,
                        this.GetMaterialFy(),
                        this.GetElementType(mSection.Segments[lSegmentIndex].SegmentType));
                }
            }
        }

        /// <summary>
        /// Classifies the same elements as the compression case. ElementInCompression is not used,
        /// so every non-join segment is included whichever part is in compression.
        /// </summary>
        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
        {
            for (int lSegmentIndex = 0; lSegmentIndex < mSection.Segments.Count; lSegmentIndex++)
            {
                if (!mSection.Segments[lSegmentIndex].IsJoin)
                {
                    SectionClassifier.AddElement(mSection.Segments[lSegmentIndex].Length,
                        mSection.Segments[lSegmentIndex].Thickness,
                        this.GetMaterialFy(),
                        this.GetElementType(mSection.Segments[lSegmentIndex].SegmentType));
                }
            }
        }

        /// <summary>
        /// Builds a new custom section that copies every segment, removing the ineffective middle
        /// strip from plates of the requested orientation on one side of the gravity centre. Join
        /// segments are copied whole and keep their join flag. The result's basic properties are
        /// computed before it is returned; nothing is cached, so each call rebuilds it.
        /// </summary>
        private ISectionCustom EffectiveSection(ESegmentOrientation SegmentOrientation, Boolean Positive)
        {
            ISectionCustom lSection = CustomSections.CreateCustom("Effective Section", (mSection.SectionBuiltUp != null), mSection.Type);
            double lPz;

            foreach (ISectionCustomSegment lSegment in mSection.Segments)
            {
                IPoint lStartPoint = lSection.AddPoint(lSegment.StartPoint.R, lSegment.StartPoint.T);
                IPoint lEndPoint = lSection.AddPoint(lSegment.EndPoint.R, lSegment.EndPoint.T);

                if (lSegment.IsJoin)
                {
                    var lJoinSegment = lSection.AddSegment(lStartPoint, lEndPoint, lSegment.Thickness);
                    lJoinSegment.IsJoin = true;
                    continue;
                }

                var lPos = false;
                switch (SegmentOrientation)
                {
                    case ESegmentOrientation.Horizontal:
                        // XOR with Positive selects the side. With Positive true, plates whose
                        // midpoint is at or below the gravity centre (T for horizontal, R for
                        // vertical) are reduced; with Positive false, plates strictly above it are
                        // reduced.
                        lPos = Positive ^ (MathEx.IsGreaterThan(lSegment.MiddlePoint.T, mSection.GravityCenter.T));
                        break;
                    case ESegmentOrientation.Vertical:
                        lPos = Positive ^ (MathEx.IsGreaterThan(lSegment.MiddlePoint.R, mSection.GravityCenter.R));
                        break;
                }

                lPz = 0;
                // Only plates of the requested orientation lose width. lPz is the length beyond
                // the effective width for the plate's edge support, so a plate whose effective
                // width covers its length gets lPz of zero or less and is kept whole.
                if (SegmentOrientation == lSegment.Orientation)
                {
                    if (lPos)
                    {
                        switch (this.GetEdgesSupports(lSegment))
                        {
                            case EEdgesSupported.One:
                                lPz = lSegment.Length - mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(lSegment.Thickness, this.GetMaterialFy());
                                break;
                            case EEdgesSupported.Both:
                                lPz = lSegment.Length - mDesignCode.EffectiveWidthForFlangeSupportedAlongTwoEdges(lSegment.Thickness, this.GetMaterialFy());
                                break;
                        }
                    }
                }

                ISectionCustomSegment lSegment1 = null;
                ISectionCustomSegment lSegment2 = null;

                // The removed strip is centred on the midpoint: the two new points sit lPz/2
                // either side of it along the segment's unit direction (Delta / Length). Example:
                // length 200 with effective width 150 gives lPz 50, leaving a piece of 75 at each
                // end.
                if (MathEx.IsGreaterThan(lPz, MathEx.ZERO))
                {
                    var lPoint1 = lSection.AddPoint(lSegment.MiddlePoint.R - lSegment.Delta.R / lSegment.Length * lPz / 2, lSegment.MiddlePoint.T - lSegment.Delta.T / lSegment.Length * lPz / 2);
                    var lPoint2 = lSection.AddPoint(lSegment.MiddlePoint.R + lSegment.Delta.R / lSegment.Length * lPz / 2, lSegment.MiddlePoint.T + lSegment.Delta.T / lSegment.Length * lPz / 2);
                    
                    lSegment1 = lSection.AddSegment(lStartPoint, lPoint1, lSegment.Thickness);
                    lSegment2 = lSection.AddSegment(lPoint2, lEndPoint, lSegment.Thickness);
                }
                else
                {
                    lSegment1 = lSection.AddSegment(lStartPoint, lEndPoint, lSegment.Thickness);
                }

                // Both pieces keep the original's Closed flag and segment type, so later
                // classification and support checks treat them like the source plate.
                lSegment1.Closed = lSegment.Closed;
                lSegment1.SegmentType = lSegment.SegmentType;

                if (lSegment2 != null)
                {
                    lSegment2.Closed = lSegment.Closed;
                    lSegment2.SegmentType = lSegment.SegmentType;   
                }
            }

            lSection.CalculateBasicProperties();

            return lSection;
        }

        /// <summary>
        /// Srr moduli use horizontal plates and Stt moduli use vertical ones. The Pos and Neg cases
        /// read the matching property from effective sections reduced on opposite sides.
        /// </summary>
        protected override double EffectiveSectionSrrPos()
        {
            return this.EffectiveSection(ESegmentOrientation.Horizontal, true).SrrPos;
        }

        protected override double EffectiveSectionSrrNeg()
        {
            return this.EffectiveSection(ESegmentOrientation.Horizontal, false).SrrNeg;
        }

        protected override double EffectiveSectionSttPos()
        {
            return this.EffectiveSection(ESegmentOrientation.Vertical, true).SttPos;
        }

        protected override double EffectiveSectionSttNeg()
        {
            return this.EffectiveSection(ESegmentOrientation.Vertical, false).SttNeg;
        }

        /// <summary>
        /// Divides the cached horizontal depth by the weighted thickness; with no horizontal
        /// segments both are 0, and the double division yields NaN.
        /// </summary>
        protected override double? GetShearSectionDepthToThicknessRatior()
        {
            return this.GetDepthr() / this.GetThicknessr();
        }

        protected override double? GetShearSectionDepthToThicknessRatiot()
        {
            return this.GetDeptht() / this.GetThicknesst();
        }

        /// <summary>
        /// Expects ClearDistanceBetweenStiffeners to hold a value, and divides it by the depth
        /// spread of the vertical segments.
        /// </summary>
        protected override double? GetShearSectionStiffenerDistanceToDepthRatiot()
        {
            return this.ClearDistanceBetweenStiffeners.Value / this.GetDeptht();
        }

        /// <summary>
        /// Area of the weakest one-edge flange plate, or 0 when the section has none;
        /// ElementInCompression does not affect the choice.
        /// </summary>
        protected override double GetCompressionFlangeArea(EElementInCompression ElementInCompression)
        {
            Int32 lFlangeSegmentIndex = this.GetCriticalFlangeSegmentIndex();
            
            if (lFlangeSegmentIndex == -1)
                return 0;

            return mSection.Segments[lFlangeSegmentIndex].Area;
        }

        /// <summary>
        /// Amounts to length times thickness of the critical web segment, because the orientation
        /// swap in GetWebDepthAndThickness does not change the product; 0 when there is no web.
        /// </summary>
        protected override double GetCompressionWebArea(EElementInCompression ElementInCompression)
        {
            double lWebDepth = 0;
            double lWebThickness = 0;
            this.GetWebDepthAndThickness(out lWebDepth, out lWebThickness);
            return lWebDepth * lWebThickness;
        }

        public CMemberCustom09(IDesignCode09 DesignCode, ISeismicDesignCode09 SeismicDesignCode, ISectionCustom Section, IMaterial Material, double Length)
            : base(DesignCode, SeismicDesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }

        /// <summary>
        /// Doubly symmetric sections keep the base calculation. Singly symmetric ones use Feyz with
        /// the shear-centre coordinates and r0, and unsymmetric sections or any other symmetry
        /// value use AsymmetricFe, which also takes Fex.
        /// </summary>
        public override double FeFlexuralTorsionalBuckling(double Fex, double Fey, double Fez)
        {
            switch (this.GetSectionSymmetry())
            {
                case ESymmetry.DoublySymmetric:
                    return base.FeFlexuralTorsionalBuckling(Fex, Fey, Fez);
                case ESymmetry.SinglySymmetric:
                    return mDesignCode.Feyz(Fey, Fez, mSection.RscP, mSection.TscP, mSection.r0);
                case ESymmetry.UnSymmetric:
                    return mDesignCode.AsymmetricFe(Fex, Fey, Fez, mSection.RscP, mSection.TscP, mSection.r0);
                default:
                    return mDesignCode.AsymmetricFe(Fex, Fey, Fez, mSection.RscP, mSection.TscP, mSection.r0);
            }
        }

        /// <summary>
        /// Returns 0 rather than null when there is no flange candidate; otherwise returns the
        /// inertia of the same plate chosen by GetCriticalFlangeSegmentIndex.
        /// </summary>
        public override double? CompressionFlangeInertia(EElementInCompression ElementInCompression)
        {
            Int32 lFlangeSegmentIndex = this.GetCriticalFlangeSegmentIndex();

            if (lFlangeSegmentIndex == -1)
                return 0;

            if (mSection.Segments[lFlangeSegmentIndex].Orientation == ESegmentOrientation.Horizontal)
            {
                return mDesignCode.InertiaOfSegment(mSection.Segments[lFlangeSegmentIndex].Length, mSection.Segments[lFlangeSegmentIndex].Thickness);
            }
            else
            {
                return mDesignCode.InertiaOfSegment(mSection.Segments[lFlangeSegmentIndex].Thickness, mSection.Segments[lFlangeSegmentIndex].Length);
            }
        }

        /// <summary>
        /// Reads CompressionFlangeInertia.Value, so a null argument throws
        /// InvalidOperationException. The web depth comes from the critical web and is 0 when the
        /// section has none.
        /// </summary>
        public override double betax(EElementInCompression ElementInCompression, double? CompressionFlangeInertia)
        {
            double lWebDepth = 0;
            double lWebThickness = 0;
            this.GetWebDepthAndThickness(out lWebDepth, out lWebThickness);
            return mDesignCode.BetaxForMonosymmetricSections(lWebDepth, CompressionFlangeInertia.Value, mSection.IttP, mSection.IrrP);
        }

        /// <summary>
        /// Takes the plate buckling coefficient from the design code without reference to stiffener
        /// spacing.
        /// </summary>
        public override double? kvt()
        {
            return mDesignCode.WebPlateBucklingCoefficient();
        }
    }
}
