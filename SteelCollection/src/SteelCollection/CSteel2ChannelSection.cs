/*
 * Models two identical channels placed with their webs facing each other across a gap s. It stores
 * the plate dimensions and answers per-segment length, thickness and rigidity queries for flanges
 * and web. During construction it also builds a temporary thin-walled custom section along the
 * centrelines of both channels and has that section compute its properties. It then stores the
 * smaller of that section's two radii as Ri in BuiltUpPropertiest. The constructor must assign
 * every dimension field before calling FillBuiltUpProperties, because that method reads them.
 */
namespace SteelCollection
{
	// !                             back / back
	// !                          d
	// !                   _______________________
	// !                   |          *          |
	// !                   |          *          |
	// !                   |          *  tf       |
	// !                   |          *          |
	// !                   | tw                  |
	// !                   |          *          |
	// !                   |          * bf       |
	// !                   |          *          |
	// !                   |          *          |
	// !                   |          * tf       |
	// !                   1==========*==========2 <- CG
	// !                   |          *
	// !                   |-------s--|
	internal class CSteel2ChannelSection : CSteelBuiltUpSection, ISteel2ChannelSection
	{
		private double md;
		private double mbf;
		private double mtf;
		private double mtw;
		private double ms;
		private EChannelBackToBack mChannelBackToBack;

		public CSteel2ChannelSection(string Name,
												double d,
												double bf,
												double tf,
												double tw,
												double s,
												EChannelBackToBack eChannelBackToBack)
			: base(Name, ESteelSectionShape.e2CH)
		{
			md = d;
			mbf = bf;
			mtf = tf;
			mtw = tw;
			ms = s;
			mChannelBackToBack = eChannelBackToBack;
            // Runs last because the centreline geometry is built from md, mbf, mtf, mtw and ms.
            // BuiltUpPropertiest already exists here because the base class creates it in a field
            // initializer.
            FillBuiltUpProperties();
		}

		public double d
		{
			get { return md; }
		}

		public double bf
		{
			get { return mbf; }
		}

		public double tf
		{
			get { return mtf; }
		}

		public double tw
		{
			get { return mtw; }
		}

		public double s
		{
			get { return ms; }
		}

		public EChannelBackToBack ChannelBackToBack
		{
			get { return mChannelBackToBack; }
		}

		/// <summary>
		/// Flange length is the full bf of one channel, not a half-width. Web length is the clear
		/// depth between flanges, e.g. d = 10 and tf = 0.5 give 9. Other segments return 0.
		/// </summary>
		public override double GetSegmentLength(ESectionSegment Segment)
		{
			switch (Segment)
			{
				case ESectionSegment.eFlange:
				{
					return mbf;
				};
				case ESectionSegment.eWeb:
				{
					return md - 2.0 * mtf;
				};
				default:
				{
					return 0.0;
				};
			}
		}

		public override double GetSegmentThickness(ESectionSegment Segment)
		{
			switch (Segment)
			{
				case ESectionSegment.eFlange:
				{
					return mtf;
				};
				case ESectionSegment.eWeb:
				{
					return mtw;
				};
				default:
				{
					return 0.0;
				};
			}
		}

		/// <summary>
		/// Flanges and web get the Table B4.1 rows of a single channel (flange eRigid0, web eRigid4).
		/// Unknown segments fall back to the flange row.
		/// </summary>
		public override ERigid GetSegmentRigidity(ESectionSegment Segment)
		{
			switch (Segment)
			{
				case ESectionSegment.eFlange:
				{
					return ERigid.eRigid0;
				};
				case ESectionSegment.eWeb:
				{
					return ERigid.eRigid4;
				};
				default:
				{
					return ERigid.eRigid0;
				};
			}
		}

        /// <summary>
        /// The origin lies midway between the two channels, with x across and y up. Flanges sit on
        /// y = ±(d − tf)/2 and webs on x = ±(s + tw)/2, so each line runs through the middle of its
        /// plate. For d = 10, bf = 3, tf = 0.5, tw = 0.3 and s = 1, point 0 is (3.5, −4.75) and
        /// point 1 is (0.65, −4.75), so the flange segment is 2.85 long and the web 9.5.
        /// </summary>
        private void FillBuiltUpProperties()
        {
                        CSteelCustomSection rtmp = new CSteelCustomSection("2C", false, ESectionType.eOpenThinWalled);
                        // Indices 0 to 3 trace the right channel: bottom flange tip, bottom web
                        // corner, top web corner, top flange tip; indices 4 to 7 mirror them at
                        // negative x.
                        IPoint[] pointstmp = new IPoint[8];
                        pointstmp[0] = rtmp.AddPoint(
                                                        0.5 * ms + mbf,                 
                                                        -0.5 * md + 0.5 * mtf);
                        pointstmp[1] = rtmp.AddPoint(
                                                        0.5 * ms + 0.5 * mtw,         // note: true location 
                                                        -0.5 * md + 0.5 * mtf);
                        pointstmp[2] = rtmp.AddPoint(
                                                        0.5 * ms + 0.5 * mtw,         // note: true location 
                                                        (0.5 * md - 0.5 * mtf));
                        pointstmp[3] = rtmp.AddPoint(
                                                        0.5 * ms + mbf,                 
                                                        0.5 * md - 0.5 * mtf);
                        pointstmp[4] = rtmp.AddPoint(
                                                        -0.5 * ms - mbf,        
                                                        -0.5 * md + 0.5 * mtf);
                        pointstmp[5] = rtmp.AddPoint(
                                                        -0.5 * ms - 0.5 * mtw,         // note: true location 
                                                        -0.5 * md + 0.5 * mtf);
                        pointstmp[6] = rtmp.AddPoint(
                                                        -0.5 * ms - 0.5 * mtw,         // note: true location 
                                                        0.5 * md - 0.5 * mtf);
                        pointstmp[7] = rtmp.AddPoint(
                                                        -0.5 * ms - mbf,        
                                                        0.5 * md - 0.5 * mtf);
                        // There are six segments, three per channel: each flange runs from tip to
                        // web and each web from bottom to top. The rigidity tags match
                        // GetSegmentRigidity, eRigid0 for flanges and eRigid4 for webs.
                        ICustomSectionSegment stmp = rtmp.AddSegment(pointstmp[0], pointstmp[1], mtf);
                        stmp.Rigid = ERigid.eRigid0;
                        stmp = rtmp.AddSegment(pointstmp[1], pointstmp[2], mtw);
                        stmp.Rigid = ERigid.eRigid4;
                        stmp = rtmp.AddSegment(pointstmp[2], pointstmp[3], mtf);
                        stmp.Rigid = ERigid.eRigid0;
                        stmp = rtmp.AddSegment(pointstmp[4], pointstmp[5], mtf);
                        stmp.Rigid = ERigid.eRigid0;
                        stmp = rtmp.AddSegment(pointstmp[5], pointstmp[6], mtw);
                        stmp.Rigid = ERigid.eRigid4;
                        stmp = rtmp.AddSegment(pointstmp[6], pointstmp[7], mtf);
                        stmp.Rigid = ERigid.eRigid0;
                        // Must follow every AddSegment call so that the radii read next reflect
                        // the complete two-channel shape.
                        rtmp.CalculateProperties();
                        // Only the t-side built-up properties receive a value here, and Ri takes
                        // whichever of the temporary section's two radii is smaller.
                        BuiltUpPropertiest.Ri = System.Math.Min(rtmp.Rrr, rtmp.Rtt);
                    }
	}
}
