namespace SteelCollection
{
    internal class CSteelIWithChannelCapSection : CSteelSection, ISteelIWithChannelCapSection
    {
        double mWd = 0;
        double mWbf = 0;
        double mWtw = 0;
        double mWtf = 0;
        double mCd = 0;
        double mCbf = 0;
        double mCtw = 0;
        double mCtf = 0;

        /// <summary>
        /// Channel depth less both channel flanges: Cd = 10 and Ctf = 0.4 give 9.2.
        /// </summary>
        double GetCSectionWebLength()
        {
            return mCd - 2 * mCtf;
        }

        public CSteelIWithChannelCapSection(string Name, double Wd, double Wbf, double Wtw, double Wtf, double Cd, double Cbf, double Ctw, double Ctf)
            : base(Name, ESteelSectionShape.eIWithChannelCap)
        {
            mWd = Wd;
            mWbf = Wbf;
            mWtw = Wtw;
            mWtf = Wtf;
            mCd = Cd;
            mCbf = Cbf;
            mCtw = Ctw;
            mCtf = Ctf;
        }

        public double Wd
        {
            get { return mWd; }
        }

        public double Wbf
        {
            get { return mWbf; }
        }

        public double Wtw
        {
            get { return mWtw; }
        }

        public double Wtf
        {
            get { return mWtf; }
        }

        public double Cd
        {
            get { return mCd; }
        }

        public double Cbf
        {
            get { return mCbf; }
        }

        public double Ctw
        {
            get { return mCtw; }
        }

        public double Ctf
        {
            get { return mCtf; }
        }

        public override double GetSegmentLength(ESectionSegment Segment)
        {
            switch (Segment)
            {
                case ESectionSegment.eFlange:
                    // The comparison is strict, so a tie picks the channel web. Wbf = 8 and Wtf =
                    // 0.5 give a ratio of 16; a 9.2 channel web with Ctw = 0.3 gives about 30.7.
                    // The channel web therefore wins and the length is 4.6. The choice here does
                    // not depend on moment sign.
                    if (mWbf / mWtf > GetCSectionWebLength() / mCtw)
                    {
                        return mWbf / 2;
                    }
                    else
                    {
                        return GetCSectionWebLength() / 2;
                    }
                case ESectionSegment.eWeb:
                    return mWd - 2 * mWtf;
                default:
                    return 0;
            }
        }

        public override double GetSegmentThickness(ESectionSegment Segment)
        {
            switch (Segment)
            {
                case ESectionSegment.eFlange:
                    // Uses the same test as GetSegmentLength, so the length and the thickness
                    // always describe the same plate.
                    if (mWbf / mWtf > GetCSectionWebLength() / mCtw)
                    {
                        return mWtf;
                    }
                    else
                    {
                        return mCtw;
                    }
                case ESectionSegment.eWeb:
                    return mWtw;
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
            return mWd + mCtw / 2 - mWtf / 2;
        }

        public override double GetTwiceDistanceCentroidToInsideFaceCompressionFlange(bool PositiveMoment)
        {
            if (!PositiveMoment)
            {
                return ((mWd + mCtw) / 2 + Tgc - mWtf) * 2;
            }
            else
            {
                return ((mWd + mCtw) / 2 - Tgc - (mWtf + mCtw)) * 2;
            }
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            return mWd - 2 * mWtf;
        }

        public override void GetCompressionFlange(bool PositiveMoment, out double Width, out double Thickness)
        {
            Width = mWbf;
            Thickness = mWtf;
            if (PositiveMoment)
            {
                if (!(mWbf / mWtf > GetCSectionWebLength() / mCtw))
                {
                    Width = GetCSectionWebLength();
                }
            }
            if (PositiveMoment)
            {
                if (!(mWbf / mWtf > GetCSectionWebLength() / mCtw))
                {
                    Thickness = mCtw;
                }
            }
        }

        public override double GetFullNominalDepth()
        {
            return mWd + mCtw;
        }

        public override double GetOverallWebThickness()
        {
            return mWtw;
        }
    }
}
