namespace SteelCollection
{
    internal class CSteelZSection : CSteelSection, ISteelZSection
    {
        double md = 0;
        double mbf = 0;
        double mtw = 0;
        double mtf = 0;
        public CSteelZSection(string Name, double d, double bf, double tw, double tf)
            : base(Name, ESteelSectionShape.eZ)
        {
            md = d;
            mbf = bf;
            mtw = tw;
            mtf = tf;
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

        /// <summary>
        /// The flange segment is the full bf, not half. The web is d - 2tf, so d = 8 and tf = 0.5
        /// give 7.
        /// </summary>
        public override double GetSegmentLength(ESectionSegment Segment)
        {
            switch (Segment)
            {
                case ESectionSegment.eFlange:
                    return mbf;
                case ESectionSegment.eWeb:
                    return md - 2 * tf;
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
        /// With d = 8, tf = 0.5 and Tgc = 0.2, positive moment gives (4 - 0.2 - 0.5) × 2 = 6.6 and
        /// negative moment gives (4 + 0.2 - 0.5) × 2 = 7.4.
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
        /// Gives the same value as the web segment length.
        /// </summary>
        public override double GetClearDistanceBetweenFlanges()
        {
            return d - 2 * tf;
        }

        /// <summary>
        /// Both flanges share bf and tf, so the sign of the moment does not change the answer.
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
