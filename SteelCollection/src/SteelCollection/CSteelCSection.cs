/*
 * Holds the fixed dimensions of a C-shaped steel section, set once in the constructor and exposed
 * read-only, and answers the base section's geometry queries from them. Segment queries split the
 * shape into flange and web parts, while the moment queries derive depths from d, tf, k and the
 * inherited Tgc offset.
 */
namespace SteelCollection
{
    internal class CSteelCSection : CSteelSection, ISteelCSection
    {
        public CSteelCSection(string Name, double d, double bf, double tw, double tf, double k, double k1)
            : base(Name, ESteelSectionShape.eC)
        {
            md = d;
            mbf = bf;
            mtw = tw;
            mtf = tf;
            mk = k;
            mk1 = k1;
        }

        private double md;
        public double d
        {
            get { return md; }
        }

        private double mbf;
        public double bf
        {
            get { return mbf; }
        }

        private double mtw;
        public double tw
        {
            get { return mtw; }
        }

        private double mtf;
        public double tf
        {
            get { return mtf; }
        }

        private double mk;
        public double k
        {
            get { return mk; }
        }

        private double mk1;
        public double k1
        {
            get { return mk1; }
        }

        public override double GetSegmentLength(ESectionSegment Segment)
        {
            switch (Segment)
            {
                case ESectionSegment.eFlange:
                    return mbf;
                case ESectionSegment.eWeb:
                    // The web length is the depth less the corner zone at each flange: d=10, k=1
                    // gives 8. This matches GetClearDistanceBetweenFlanges.
                    return md - 2 * mk;
                // Any segment other than flange or web reports zero length, and zero thickness
                // below.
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

        public override ERigid GetSegmentRigidity(ESectionSegment Segment)
        {
            // Only the flange gets eRigid0, and every other segment falls to eRigid4.
            if (Segment == ESectionSegment.eFlange)
            {
                return ERigid.eRigid0;
            }
            else
            {
                return ERigid.eRigid4;
            }
        }



        public override double GetDistanceBetweenFlangeCentroids()
        {
            // Both flanges share tf, so removing two half-thicknesses gives d - tf.
            return d - tf;
        }

        public override double GetTwiceDistanceCentroidToInsideFaceCompressionFlange(bool PositiveMoment)
        {
            // Tgc moves the centroid off mid-depth. With d=10, tf=0.5, Tgc=0.2, positive gives
            // (5-0.2-0.5)*2=8.6 and negative gives (5+0.2-0.5)*2=9.4.
            if (PositiveMoment)
            {
                return (d / 2.0 - Tgc - tf) * 2.0;
            }
            else
            {
                return (d/2.0 + Tgc - tf) * 2.0;
            }
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            return d - 2 * k;
        }

        public override void GetCompressionFlange(bool PositiveMoment, out double Width, out double Thickness)
        {
            // Both flanges are the same, so the moment sign is ignored.
            Width = bf;
            Thickness = tf;
        }

        public override double GetFullNominalDepth()
        {
            return d;
        }

        public override double GetOverallWebThickness()
        {
            return tw;
        }
    }
}
