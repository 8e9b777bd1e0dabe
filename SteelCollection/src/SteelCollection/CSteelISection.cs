namespace SteelCollection
{
    internal class CSteelISection : CSteelSection, ISteelISection
    {
        double md = 0;
        double mbf = 0;
        double mtw = 0;
        double mtf = 0;
        double mk = 0;
        double mk1 = 0;
        public CSteelISection(string Name, double d, double bf, double tw, double tf, double k, double k1)
            : base(Name, ESteelSectionShape.eI)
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

        /// <summary>
        /// With bf = 8, d = 12 and k = 1, the flange segment is 4 and the web is 10; any other
        /// segment value returns 0.
        /// </summary>
        public override double GetSegmentLength(ESectionSegment Segment)
        {
            switch (Segment)
            {
                case ESectionSegment.eFlange:
                    return mbf / 2;
                case ESectionSegment.eWeb:
                    return md - 2 * mk;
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
            switch (Segment)
            {
                case ESectionSegment.eFlange:
                    return ERigid.eRigid0;
                default:
                    return ERigid.eRigid4;
            }
        }

        public override double GetDistanceBetweenFlangeCentroids()
        {
            return d - tf;
        }

        /// <summary>
        /// Tgc moves the result by the sign of the moment. With d = 10, tf = 0.5 and Tgc = 1, a
        /// negative moment gives (5 + 1 - 0.5) × 2 = 11 and a positive one gives (5 - 1 - 0.5) × 2
        /// = 7. When Tgc is 0, both cases equal d - 2tf.
        /// </summary>
        public override double GetTwiceDistanceCentroidToInsideFaceCompressionFlange(bool PositiveMoment)
        {
            if (!PositiveMoment)
            {
                return (d / 2 + Tgc - tf) * 2;
            }
            else
            {
                return (d / 2 - Tgc - tf) * 2;
            }
        }

        /// <summary>
        /// Subtracts k rather than tf at each end, so it matches the web segment length.
        /// </summary>
        public override double GetClearDistanceBetweenFlanges()
        {
            return d - 2 * k;
        }

        /// <summary>
        /// PositiveMoment is ignored because both flanges share bf and tf.
        /// </summary>
        public override void GetCompressionFlange(bool PositiveMoment, out double Width, out double Thickness)
        {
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
