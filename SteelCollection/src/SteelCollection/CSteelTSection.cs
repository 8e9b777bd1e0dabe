/*
 * Holds the dimensions of a tee and answers the segment queries from them. The stem counts as the
 * web and one half of the flange counts as the flange.
 */
namespace SteelCollection
{
    internal class CSteelTSection : CSteelSection, ISteelTSection
    {
        double md = 0;
        double mbf = 0;
        double mtw = 0;
        double mtf = 0;
        double mk = 0;
        double mk1 = 0;
        public CSteelTSection(string Name, double d, double bf, double tw, double tf, double k, double k1)
            : base(Name, ESteelSectionShape.eTee)
        {
            md = d;
            mbf = bf;
            mtw = tw;
            mtf = tf;
            mk = k;
            mk1 = k1;
        }

        public double d
        {
            get
            {
                return md;
            }
        }

        public double bf
        {
            get
            {
                return mbf;
            }
        }

        public double tw
        {
            get
            {
                return mtw;
            }
        }

        public double tf
        {
            get
            {
                return mtf;
            }
        }

        public double k
        {
            get
            {
                return mk;
            }
        }

        public double k1
        {
            get
            {
                return mk1;
            }
        }

        public override double GetSegmentLength(ESectionSegment Segment)
        {
            switch (Segment)
            {
                case ESectionSegment.eFlange:
                    return mbf / 2;
                case ESectionSegment.eWeb:
                    return md;
                default:
                    return 0;
            }
        }

        public override double GetSegmentThickness(ESectionSegment Segment)
        {
            switch (Segment)
            {
                case ESectionSegment.eFlange:
                    return mtf;
                case ESectionSegment.eWeb:
                    return mtw;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Uses eRigid3 for the flange, and eRigid8 for the web and any other value, a different
        /// pair from the I, Z and channel-capped shapes.
        /// </summary>
        public override ERigid GetSegmentRigidity(ESectionSegment Segment)
        {
            switch (Segment)
            {
                case ESectionSegment.eFlange:
                    return ERigid.eRigid3;
                default:
                    return ERigid.eRigid8;
            }
        }
    }
}
