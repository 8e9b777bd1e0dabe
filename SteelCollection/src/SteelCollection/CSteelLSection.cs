/*
 * Represents an angle with legs d and b and one thickness t. Segment queries treat the longer leg
 * as the web and the shorter leg as the flange, so the order of the legs at construction does not
 * matter.
 */
using System;

namespace SteelCollection
{
    internal class CSteelLSection : CSteelSection, ISteelLSection
    {
        double md = 0;
        double mb = 0;
        double mt = 0;
        double mk = 0;

        public CSteelLSection(string Name, double d, double b, double t, double k)
            : base(Name, ESteelSectionShape.eAngle)
        {
            md = d;
            mb = b;
            mt = t;
            mk = k;
        }

        public double d
        {
            get
            {
                return md;
            }
        }

        public double b
        {
            get
            {
                return mb;
            }
        }

        public double t
        {
            get
            {
                return mt;
            }
        }

        public double k
        {
            get
            {
                return mk;
            }
        }

        /// <summary>
        /// With d = 6 and b = 4 the web is 6 and the flange 4; equal legs give both the same
        /// length.
        /// </summary>
        public override double GetSegmentLength(ESectionSegment Segment)
        {
            switch (Segment)
            {
                case ESectionSegment.eWeb:
                    return Math.Max(md, mb);
                case ESectionSegment.eFlange:
                    return Math.Min(md, mb);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Every segment value, including unknown ones, gets t here and eRigid2 below.
        /// </summary>
        public override double GetSegmentThickness(ESectionSegment Segment)
        {
            return mt;
        }

        public override ERigid GetSegmentRigidity(ESectionSegment Segment)
        {
            return ERigid.eRigid2;
        }
    }
}
