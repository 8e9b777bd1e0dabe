namespace SteelCollection
{
	internal class CSteelICoverPlateSection : CSteelSection, ISteelICoverPlateSection
	{
		private double md;
		private double mbf;
		private double mtw;
		private double mtf; 
		private double mk;
		private double mk1;
		private double mWidthTopPlate;
		private double mThkTopPlate;
		private double mWidthBotPlate;
		private double mThkBotPlate;

		public CSteelICoverPlateSection(string Name,
														double d,
														double bf,
														double tw,
														double tf,
														double k,
														double k1,
														double WidthTopPlate,
														double ThkTopPlate,
														double WidthBotPlate,
														double ThkBotPlate)
			: base(Name, ESteelSectionShape.eICoverPlate)
		{
			md = d;
			mbf = bf;
			mtw = tw;
			mtf = tf;
			mk = k;
			mk1 = k1;
			mWidthTopPlate = WidthTopPlate;
			mThkTopPlate = ThkTopPlate;
			mWidthBotPlate = WidthBotPlate;
			mThkBotPlate = ThkBotPlate;
		}

		public double d
		{
			get { return md; }
		}

		public double bf
		{
			get { return mbf; }
		}

		public double tw
		{
			get { return mtw; }
		}

		public double tf
		{
			get { return mtf; }
		}

		public double k
		{
			get { return mk; }
		}

		public double k1
		{
			get { return mk1; }
		}

		public double WidthTopPlate
		{
			get { return mWidthTopPlate; }
		}

		public double ThkTopPlate
		{
			get { return mThkTopPlate; }
		}

		public double WidthBotPlate
		{
			get { return mWidthBotPlate; }
		}

		public double ThkBotPlate
		{
			get { return mThkBotPlate; }
		}

		/// <summary>
		/// Flange and plate lengths are half-widths. Web length is d − 2k, the same value
		/// GetClearDistanceBetweenFlanges returns.
		/// </summary>
		public override double GetSegmentLength(ESectionSegment Segment)
		{
			switch (Segment)
			{
				case ESectionSegment.eFlange:
				{
					return mbf / 2.0;
				};
				case ESectionSegment.eWeb:
				{
					return md - 2.0 * mk;
				};
				case ESectionSegment.eTopPlate:
				{
					return mWidthTopPlate / 2.0;
				};
				case ESectionSegment.eBotPlate:
				{
					return mWidthBotPlate / 2.0;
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
				case ESectionSegment.eTopPlate:
				{
					return mThkTopPlate;
				};
				case ESectionSegment.eBotPlate:
				{
					return mThkBotPlate;
				};
				default:
				{
					return 0.0;
				};
			}
		}

		public override ERigid GetSegmentRigidity(ESectionSegment Segment)
		{
			// Only eFlange gets eRigid0; web, both plates and any other segment get eRigid4.
			if (Segment == ESectionSegment.eFlange)
				return ERigid.eRigid0;
			else
				return ERigid.eRigid4;
		}

		public override ERigid GetICoverPlateSegmentRigidity(EICoverPlateSectionSegment Segment)
		{
			switch (Segment)
			{
				case EICoverPlateSectionSegment.eTopOutstanding:
				{
					return ERigid.eRigid0;
				};
				case EICoverPlateSectionSegment.eTopInternalFlange:
				{
					return ERigid.eRigid6;
				};
				case EICoverPlateSectionSegment.eTopInternalPlate:
				{
					return ERigid.eRigid6;
				};
				case EICoverPlateSectionSegment.eBotOutstanding:
				{
					return ERigid.eRigid0;
				};
				case EICoverPlateSectionSegment.eBotInternalFlange:
				{
					return ERigid.eRigid6;
				};
				case EICoverPlateSectionSegment.eBotInternalPlate:
				{
					return ERigid.eRigid6;
				};
				case EICoverPlateSectionSegment.eWebElement:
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
		/// A plate width below 0.0001 counts as no plate. Take bf = 8 and tw = 0.4. With no plate,
		/// outstanding is 3.8 and internal flange 0. With a plate 10 wide, outstanding is 1 (plate
		/// overhang), internal flange 3.8 and internal plate 8. With a plate 6 wide, outstanding is
		/// 1 (flange beyond the plate), internal flange 2.8 and internal plate 6.
		/// </summary>
		public override double GetICoverPlateSegmentLength(EICoverPlateSectionSegment Segment)
		{
			switch (Segment)
			{
				case EICoverPlateSectionSegment.eTopOutstanding:
				{
					if (mWidthTopPlate < 0.0001)
					{
						return (mbf - mtw) / 2.0;
					}
					else if (mWidthTopPlate > mbf)
					{
						return 0.5 * (mWidthTopPlate - mbf);
					}
					else
					{
						return 0.5 * (mbf - mWidthTopPlate);
					}
				}
				case EICoverPlateSectionSegment.eTopInternalFlange:
				{
					if (mWidthTopPlate < 0.0001)
					{
						return 0;
					}
					else if (mWidthTopPlate > mbf)
					{
						return (mbf - mtw) / 2.0;
					}
					else
					{
						return (mWidthTopPlate - mtw) / 2.0;
					}
				}
				// With no plate this returns the near-zero plate width, because that width is
				// below bf.
				case EICoverPlateSectionSegment.eTopInternalPlate:
				{
					if (mWidthTopPlate > mbf)
					{
						return mbf;
					}
					else
					{
						return mWidthTopPlate;
					}
				}
				case EICoverPlateSectionSegment.eBotOutstanding:
				{
					if (mWidthBotPlate < 0.0001)
					{
						return (mbf - mtw) / 2.0;
					}
					else if (mWidthBotPlate > mbf)
					{
						return 0.5 * (mWidthBotPlate - mbf);
					}
					else
					{
						return 0.5 * (mbf - mWidthBotPlate);
					}
				}
				case EICoverPlateSectionSegment.eBotInternalFlange:
				{
					if (mWidthBotPlate < 0.0001)
					{
						return 0;
					}
					else if (mWidthBotPlate > mbf)
					{
						return (mbf - mtw) / 2.0;
					}
					else
					{
						return (mWidthBotPlate - mtw) / 2.0;
					}
				}
				case EICoverPlateSectionSegment.eBotInternalPlate:
				{
					if (mWidthBotPlate > mbf)
					{
						return mbf;
					}
					else
					{
						return mWidthBotPlate;
					}
				}
				case EICoverPlateSectionSegment.eWebElement:
				{
					return md - 2.0 * mk;
				}
				default:
					{
						return 0.0;
					};
			}
		}

		public override double GetICoverPlateSegmentThickness(EICoverPlateSectionSegment Segment)
		{
			switch (Segment)
			{
				// The outstanding part is plate only when the plate is wider than bf. Otherwise,
				// including when there is no plate, the exposed edge is flange, so its thickness
				// is tf.
				case EICoverPlateSectionSegment.eTopOutstanding:
				{
					if (mWidthTopPlate > mbf)
					{
						return mThkTopPlate;
					}
					else
					{
						return mtf;
					}
				};
				case EICoverPlateSectionSegment.eTopInternalFlange:
				{
					return mtf;
				};
				case EICoverPlateSectionSegment.eTopInternalPlate:
				{
					return mThkTopPlate;
				};
				case EICoverPlateSectionSegment.eBotOutstanding:
				{
					if (mWidthBotPlate > mbf)
					{
						return mThkBotPlate;
					}
					else
					{
						return mtf;
					}
				};
				case EICoverPlateSectionSegment.eBotInternalFlange:
				{
					return mtf;
				};
				case EICoverPlateSectionSegment.eBotInternalPlate:
				{
					return mThkBotPlate;
				};
				case EICoverPlateSectionSegment.eWebElement:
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
		/// Levels are measured down from the top of the top plate: top plate centroid at ThkTop/2,
		/// top flange at ThkTop + tf/2, bottom flange at ThkTop + d − tf/2, bottom plate at ThkTop
		/// + d + ThkBot/2. Each flange-and-plate pair is reduced to its area-weighted centroid, and
		/// the result is the gap between the two. For d = 20, bf = 10, tf = 1 and both plates 12 ×
		/// 1: (258 + 205)/22 ≈ 21.045 minus (6 + 15)/22 ≈ 0.955 gives about 20.09.
		/// </summary>
		public override double GetDistanceBetweenFlangeCentroids()
		{
			double phte = 0.0;
			phte = (
							(mWidthBotPlate * mThkBotPlate * (mThkTopPlate + md + mThkBotPlate / 2.0) + 
							  mbf * mtf * (mThkTopPlate + md - mtf / 2.0)) / 
							(mWidthBotPlate * mThkBotPlate + mbf * mtf) 
							- 
							(mWidthTopPlate * System.Math.Pow(mThkTopPlate, 2.0) / 2.0 + 
							mbf * mtf * (mThkTopPlate + mtf / 2.0)) / 
							(mWidthTopPlate * mThkTopPlate + mbf * mtf)
							);
			return phte;
		}

		/// <summary>
		/// Returns 0 for either moment sign, the same as the base default.
		/// </summary>
		public override double GetTwiceDistanceCentroidToInsideFaceCompressionFlange(bool PositiveMoment)
		{
			return 0;
		}

		public override double GetClearDistanceBetweenFlanges()
		{
			return (md - 2.0 * mk); 
		}

		/// <summary>
		/// Adds both plate thicknesses to d, e.g. d = 20 with plates 1 and 1 gives 22.
		/// </summary>
		public override double GetFullNominalDepth()
		{
			return (md + ThkBotPlate + ThkTopPlate);
		}

		public override double GetOverallWebThickness()
		{
			return tw;
		}

	}
}
