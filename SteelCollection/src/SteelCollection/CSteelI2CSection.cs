/*
 * Stores the dimensions of a built-up section and derives its built-up properties from a single
 * C-shaped thin-walled model plus the spacing s. The constructor stores the values and then calls
 * FillBuiltUpProperties. That method lays the C out as three centreline segments in a
 * CSteelCustomSection, calculates it, and copies the results into BuiltUpPropertiest and
 * BuiltUpPropertiesr.
 */
using MathExtensions;

namespace SteelCollection
{
    internal class CSteelI2CSection : CSteelBuiltUpSection, ISteelI2CSection
	{
		double md = 0;
		double mbf = 0;
		double mtw = 0;
		double mtf = 0;
		double mk = 0;
		double mk1 = 0;
		double ms = 0;
        /// <summary>
        /// FillBuiltUpProperties reads the fields, so it must run after all seven are assigned. The
        /// setters below only change the fields and leave the stored built-up values as they were.
        /// </summary>
        public CSteelI2CSection(string Name, double d, double bf, double tw, double tf, double k, double k1, double s)
            : base(Name, ESteelSectionShape.eI2C)
		{
			md = d;
			mbf = bf;
			mtw = tw;
			mtf = tf;
			mk = k;
			mk1 = k1;
			ms = s;
            FillBuiltUpProperties();
		}

		private void FillBuiltUpProperties()
        {
            // Points lie on segment centrelines: the web sits at x = bf - tw/2 and the flanges at
            // y = 0 and y = d - tf. For d = 10, tf = 0.5, bf = 4 and tw = 0.3, the corners are
            // (3.85, 0) and (3.85, 9.5).
            CSteelCustomSection CCustomSection = new CSteelCustomSection("C", false, ESectionType.eOpenThinWalled);
            IPoint P1 = CCustomSection.AddPoint(0, 0);
            IPoint P2 = CCustomSection.AddPoint(mbf - 0.5 * mtw, 0);
            IPoint P3 = CCustomSection.AddPoint(mbf - 0.5 * mtw, md - mtf);
            IPoint P4 = CCustomSection.AddPoint(0, md - mtf);
            // Bottom flange, web, then top flange, each with its own thickness; the shared points
            // P2 and P3 join them into one open C.
            CCustomSection.AddSegment(P1, P2, mtf);
            CCustomSection.AddSegment(P2, P3, mtw);
            CCustomSection.AddSegment(P3, P4, mtf);
            // Called after every segment is added and before any of the custom section's values
            // are read below.
            CCustomSection.CalculateProperties();
            BuiltUpPropertiest.Ri = System.Math.Min(CCustomSection.RrrP, CCustomSection.RttP);
            BuiltUpPropertiest.Rib = CCustomSection.Rtt;
            // With bf = 4, Rgc = 1.2 and s = 0.5, this gives 2 × (2 - 1.2) + 0.5 = 2.1.
            BuiltUpPropertiest.H = 2 * (mbf / 2 - CCustomSection.Rgc) + ms;
            BuiltUpPropertiesr.Ri = System.Math.Min(CCustomSection.RrrP, CCustomSection.RttP);
            BuiltUpPropertiesr.Rib = CCustomSection.Rrr;
            BuiltUpPropertiesr.H = 0;
        }

        #region ISteelSection Members

        public double d
        {
            get { return md; }
            set { md = value; }
        }

        public double bf
        {
            get
            {
                return mbf;
            }
            set
            {
                mbf = value;
            }
        }

        public double tw
        {
            get
            {
                return mtw;
            }
            set
            {
                mtw = value;
            }
        }

        public double tf
        {
            get
            {
                return mtf;
            }
            set
            {
                mtf = value;
            }
        }

        public double k
        {
            get
            {
                return mk;
            }
            set
            {
                mk = value;
            }
        }

        public double k1
        {
            get
            {
                return mk1;
            }
            set
            {
                mk1 = value;
            }
        }

        #endregion

        #region ISteelI2CSection Members

        public double s
        {
            get
            {
                return ms;
            }
            set
            {
                ms = value;
            }
        }

        #endregion

        #region ISteelSection Members

        public override double GetSegmentLength(ESectionSegment Segment)
        {
            switch (Segment)
            {
                case ESectionSegment.eFlange:
                    return mbf;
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

        #endregion
    }
}
