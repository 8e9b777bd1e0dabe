/*
 * Collects the plate elements of a cross-section and classifies each by slenderness as Compact,
 * NonCompact or Slender. A member sets SectionShape first, then calls AddSegment once per plate.
 * Each read of SectionClassification or WebClassification classifies every segment afresh and
 * returns the one with the largest ratio of slenderness to limit, and ReductionArea sums one area
 * per segment. Circular hollow sections take their own slenderness and diameter formulas, and all
 * other shapes use the plate formulas with each segment's edge support and stress distribution.
 */
using System;
using ASSteelDesignLibrary;
using MathExtensions;
using SteelSectionsLibrary;
using System.Collections.Generic;

namespace AS4100_98
{
    internal class CSectionClassifier
    {
        /// <summary>
        /// Result of classifying one segment. A default instance has all limits zero and so Ratio
        /// 0, which the critical search uses as its starting point.
        /// </summary>
        private struct SSegmentClassification : ISegmentClassification
        {
            private readonly ESlendernessClassification mSlendernessClassification;
            private readonly EStressDistribution mStressDistribution;
            private readonly double mLambdasy;
            private readonly double mLambdasp;
            private readonly double mLambdas;

            public SSegmentClassification(ESlendernessClassification SlendernessClassification, EStressDistribution StressDistribution, double Lambdasy, 
                double Lambdasp, double Lambdas)
            {
                mSlendernessClassification = SlendernessClassification;
                mStressDistribution = StressDistribution;
                mLambdasy = Lambdasy;
                mLambdasp = Lambdasp;
                mLambdas = Lambdas;
            }

            public ESlendernessClassification SlendernessClassification
            {
                get { return mSlendernessClassification; }
            }

            public EStressDistribution StressDistribution
            {
                get { return mStressDistribution; }
            }

            public double Lambdasy
            {
                get { return mLambdasy; }
            }

            public double Lambdasp
            {
                get { return mLambdasp; }
            }

            public double Lambdas
            {
                get { return mLambdas; }
            }

            public double Ratio
            {
                // Returns 0 rather than dividing when Lambdasy is zero; otherwise Lambdas 30 over
                // Lambdasy 40 gives 0.75.
                get { return (Lambdasy.IsZero()) ? 0 : (Lambdas / Lambdasy); }
            }
        }

        /// <summary>
        /// One plate element. Neglect keeps it out of SectionClassification but not out of
        /// ReductionArea or WebClassification.
        /// </summary>
        private struct SSegment
        {
            private readonly IDesignCode mDesignCode;
            private readonly double mWidth;
            private readonly double mThickness;
            private readonly double mFy;
            private readonly EEdgesSupported mEdgesSupported;
            private readonly EStressDistribution mStressDistribution;
            private readonly bool mNeglect;

            /// <summary>
            /// For CHS mWidth goes to the circular formula; other shapes use the plate formula.
            /// </summary>
            private double GetLambdas(EShape SectionShape)
            {
                switch (SectionShape)
                {
                    case EShape.CHS:
                        return mDesignCode.SegmentLambdasCircularHollowSection (mWidth, mThickness, mFy);
                    default:
                        return mDesignCode.SegmentLambdas(mWidth, mThickness, mFy);
                }
            }

            public SSegment(IDesignCode DesignCode,double Width, double Thickness, double Fy, EEdgesSupported EdgesSupported,
                            EStressDistribution StressDistribution, bool Neglect)
            {
                mDesignCode = DesignCode;
                mWidth = Width;
                mThickness = Thickness;
                mFy = Fy;
                mEdgesSupported = EdgesSupported;
                mStressDistribution = StressDistribution;
                mNeglect = Neglect;
            }

            public SSegmentClassification Classify (EResidualStressCategory ResidualStressCategory, EShape SectionShape)
            {
                // Starts at Slender, so a slenderness that fails every comparison below, such as
                // NaN, stays Slender.
                ESlendernessClassification Classification = ESlendernessClassification.Slender;

                double Lambdaey;
                double Lambdaep;
                double Lambdaer;
                double Lambdas = GetLambdas(SectionShape);
                // The CHS limits do not depend on edge support or stress distribution.
                switch (SectionShape)
                {
                    case EShape.CHS:
                        mDesignCode.SlendernessLimitsCircularHollowSection(ResidualStressCategory, out Lambdaey, out Lambdaep, out Lambdaer);
                        break;
                    default:
                        mDesignCode.SlendernessLimits(mEdgesSupported, StressDistribution, ResidualStressCategory,
                            out Lambdaey, out Lambdaep, out Lambdaer);
                        break;
                }

                // With limits 8 and 15, a slenderness of 7 is Compact, 12 is NonCompact and 16 is
                // Slender. A value equal to a limit falls in the lower class.
                if (Lambdas <= Lambdaey) Classification = ESlendernessClassification.Compact;
                else if (Lambdas > Lambdaey && Lambdas <= Lambdaep) Classification = ESlendernessClassification.NonCompact;
                else if (Lambdas > Lambdaep) Classification = ESlendernessClassification.Slender;

                // Lambdaep fills the Lambdasy slot and Lambdaey the Lambdasp slot, so Ratio here
                // is Lambdas / Lambdaep.
                return new SSegmentClassification(Classification, StressDistribution, Lambdaep, Lambdaey, Lambdas);
            }

            /// <summary>
            /// Plate limits are fetched for every shape, but only the non-CHS branch reads
            /// Lambdaep. Width 200, effective width 150 and thickness 10 give 500.
            /// </summary>
            public double ReductionArea(EResidualStressCategory ResidualStressCategory, EShape SectionShape)
            {
                double Lambdaey;
                double Lambdaep;
                double Lambdaer;
                mDesignCode.SlendernessLimits(mEdgesSupported, StressDistribution, ResidualStressCategory,
                            out Lambdaey, out Lambdaep, out Lambdaer);
                switch (SectionShape)
                {
                    case EShape.CHS:
                        // For a CHS this is the effective ring area pi t (de - t), not an area
                        // removed: CMemberCircHollow.EffectiveArea takes it as the effective area.
                        return (Math.PI * mThickness * (mDesignCode.de(mWidth, GetLambdas(SectionShape),
                            mDesignCode.lambdaeyCircularHollowSection()) - mThickness));
                    default:
                        return (mWidth - mDesignCode.be(mWidth, GetLambdas(SectionShape), Lambdaep)) * mThickness;
                }
            }

            public EStressDistribution StressDistribution
            {
                get { return mStressDistribution; }
            }

            public bool Neglect
            {
                get { return mNeglect; }
            }
        }

        /// <summary>
        /// Order matters only on ties, where a later segment with an equal ratio wins.
        /// </summary>
        private readonly List<SSegment> mSegments = new List<SSegment>();
        private readonly IDesignCode mDesignCode;
        private readonly EResidualStressCategory mResidualStressCategory;
        /// <summary>
        /// Set through SectionShape before any classification or ReductionArea read.
        /// </summary>
        private EShape mSectionShape;

        public CSectionClassifier(IDesignCode DesignCode, EResidualStressCategory ResidualStressCategory)
        {
            mDesignCode = DesignCode;
            mResidualStressCategory = ResidualStressCategory;
        }

        /// <summary>
        /// Includes neglected segments and returns 0 when none were added.
        /// </summary>
        public double ReductionArea()
        {
            double Result = 0;
            foreach (SSegment Segment in mSegments)
            {
                Result += Segment.ReductionArea(mResidualStressCategory, mSectionShape);
            }
            return Result;
        }

        /// <summary>
        /// Skips neglected segments, and a later segment with an equal ratio replaces an earlier
        /// one. With no usable segment, the default instance with Ratio 0 is returned.
        /// </summary>
        private ISegmentClassification FindCriticalSegmentClassification()
        {
            SSegmentClassification Result = new SSegmentClassification();
            for (int i = 0; i < mSegments.Count; i++)
            {
                if (!mSegments[i].Neglect)
                {
                    SSegmentClassification Temp = mSegments[i].Classify(mResidualStressCategory, mSectionShape);
                    if (Result.Ratio.IsLessOrEqualThan(Temp.Ratio))
                    {
                        Result = Temp;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Does not skip neglected segments. Returns null when no segment was added, because Result
        /// is only set inside the loop.
        /// </summary>
        private ISegmentClassification FindWebSegmentClassification()
        {
            SSegmentClassification? Result = null;
            double Ratio = 0;
            foreach (SSegment Segment in mSegments)
            {
                SSegmentClassification Temp = Segment.Classify(mResidualStressCategory, mSectionShape);
                if (Ratio.IsLessOrEqualThan(Temp.Ratio))
                {
                    Result = Temp;
                    Ratio = Temp.Ratio;
                }
            }
            return Result;
        }

        public void AddSegment(double Width, double Thickness, double Fy, EEdgesSupported EdgesSupported,
                               EStressDistribution StressDistibution, bool Neglect)
        {
            if (Width.IsZero() || Thickness.IsZero()) return;
            mSegments.Add(new SSegment(mDesignCode, Width, Thickness, Fy, EdgesSupported, StressDistibution, Neglect));
        }

        /// <summary>
        /// Write-only, and must be set before any result is read.
        /// </summary>
        public EShape SectionShape
        {
            set { mSectionShape = value; }
        }

        public ISegmentClassification SectionClassification
        {
            get { return FindCriticalSegmentClassification(); }
        }

        public ISegmentClassification WebClassification
        {
            get { return FindWebSegmentClassification(); }
        }
    }
}
