/*
 * Holds the shape-independent state of a steel section: its name, its shape tag and a set of
 * section properties that outside code fills through setters. Some values are derived on each
 * read, such as the radii of gyration and the rotated pair Rsc, Tsc. Subclasses supply segment
 * length, thickness and rigidity, and slenderness is built from the first two. Shape-specific
 * queries default to 0 or eRigid0 unless a subclass overrides them. CSteelBuiltUpSection adds two
 * built-up property objects that are created with the instance, so derived constructors can write
 * to them.
 */
namespace SteelCollection
{
	internal abstract class CSteelSection : ISteelSection
	{
		private string mName;
		private ESteelSectionShape mShape;
		/// <summary>
		/// Protected so subclasses can write these directly; each stays 0 until something sets it.
		/// </summary>
		protected double mArea;
		protected double mAwr;
		protected double mAwt;
		protected double mCw;
		protected double mIrr;
		protected double mItt;
		protected double mIrt;
		protected double mAngleP;
		protected double mIrrP;
		protected double mIttP;
		protected double mJ;
		protected double mJrrP;
		protected double mJttP;
		protected double mr0;
		protected double mRgc;
		protected double mTgc;
		protected double mRscP;
		protected double mTscP;
		protected double mTormod;
		protected double mZrr;
		protected double mZtt;
		protected double mZrrP;
		protected double mZttP;
		protected double mSrrPos;
		protected double mSrrNeg;
		protected double mSttPos;
		protected double mSttNeg;
		protected double mSrrPPos;
		protected double mSrrPNeg;
		protected double mSttPPos;
		protected double mSttPNeg;

		public abstract double GetSegmentLength(ESectionSegment Segment);
		public abstract double GetSegmentThickness(ESectionSegment Segment);
		public abstract ERigid GetSegmentRigidity(ESectionSegment Segment);

		public CSteelSection(string Name, ESteelSectionShape Shape)
		{
			mName = Name;
			mShape = Shape;
		}

		public string Name
		{
			get { return mName; }
		}

		public double Area
		{
			get { return mArea; }
			set { mArea = value; }
		}

		public double Awr
		{
			get { return mAwr; }
			set { mAwr = value; }
		}

		public double Awt
		{
			get { return mAwt; }
			set { mAwt = value; }
		}

		public double Cw
		{
			get { return mCw; }
			set { mCw = value; }
		}

		public double Irr
		{
			get { return mIrr; }
			set { mIrr = value; }
		}

		public double Itt
		{
			get { return mItt; }
			set { mItt = value; }
		}

		public double Irt
		{
			get { return mIrt; }
			set { mIrt = value; }
		}

		public double AngleP
		{
			get { return mAngleP; }
			set { mAngleP = value; }
		}

		public double IrrP
		{
			get { return mIrrP; }
			set { mIrrP = value; }
		}

		public double IttP
		{
			get { return mIttP; }
			set { mIttP = value; }
		}

		public double J
		{
			get { return mJ; }
			set { mJ = value; }
		}

		public double JrrP
		{
			get { return mJrrP; }
			set { mJrrP = value; }
		}

		public double JttP
		{
			get { return mJttP; }
			set { mJttP = value; }
		}

		public double r0
		{
			get { return mr0; }
			set { mr0 = value; }
		}

		public double Rgc
		{
			get { return mRgc; }
			set { mRgc = value; }
		}

		public double RscP
		{
			get { return mRscP; }
			set { mRscP = value; }
		}

		public ESteelSectionShape Shape
		{
			get { return mShape; }
		}

		public double TscP
		{
			get { return mTscP; }
			set { mTscP = value; }
		}

		/// <summary>
		/// Rotates the point (RscP, TscP) by AngleP radians: Rsc = RscP·cos a − TscP·sin a and Tsc
		/// = RscP·sin a + TscP·cos a. With a = π/2 and (RscP, TscP) = (2, 1), Rsc = −1 and Tsc = 2.
		/// Nothing is stored, so each read uses the current fields.
		/// </summary>
		public double Rsc
		{
			get { return mRscP * System.Math.Cos(-mAngleP) + mTscP * System.Math.Sin(-mAngleP); }
		}

		public double Tsc
		{
			get { return -mRscP * System.Math.Sin(-mAngleP) + mTscP * System.Math.Cos(-mAngleP); }
		}

		public double Tgc
		{
			get { return mTgc; }
			set { mTgc = value; }
		}

		public double Tormod
		{
			get { return mTormod; }
			set { mTormod = value; }
		}

		public double Zrr
		{
			get { return mZrr; }
			set { mZrr = value; }
		}

		public double Ztt
		{
			get { return mZtt; }
			set { mZtt = value; }
		}

		public double ZrrP
		{
			get { return mZrrP; }
			set { mZrrP = value; }
		}

		public double ZttP
		{
			get { return mZttP; }
			set { mZttP = value; }
		}

		public double SrrPos
		{
			get { return mSrrPos; }
			set { mSrrPos = value; }
		}

		public double SrrNeg
		{
			get { return mSrrNeg; }
			set { mSrrNeg = value; }
		}

		public double SttPos
		{
			get { return mSttPos; }
			set { mSttPos = value; }
		}

		public double SttNeg
		{
			get { return mSttNeg; }
			set { mSttNeg = value; }
		}

		public double SrrPPos
		{
			get { return mSrrPPos; }
			set { mSrrPPos = value; }
		}

		public double SrrPNeg
		{
			get { return mSrrPNeg; }
			set { mSrrPNeg = value; }
		}

		public double SttPPos
		{
			get { return mSttPPos; }
			set { mSttPPos = value; }
		}

		public double SttPNeg
		{
			get { return mSttPNeg; }
			set
			{
				mSttPNeg = value;
			}
		}

		/// <summary>
		/// Radius of gyration is sqrt(IrrP / Area), e.g. IrrP = 100 and Area = 4 give 5. A zero
		/// area returns 0 rather than dividing. RttP, Rrr and Rtt follow the same pattern with
		/// their own second moments.
		/// </summary>
		public double RrrP
		{
			get
			{
				if (MathExtensions.MathEx.IsZero(mArea)) 
					return 0.0;
				return System.Math.Sqrt(mIrrP / mArea);
			}
		}

		public double RttP
		{
			get
			{
				if (MathExtensions.MathEx.IsZero(mArea))        
					return 0.0;
				return System.Math.Sqrt(mIttP / mArea);
			}
		}

		public double Rrr
		{
			get
			{
				if (MathExtensions.MathEx.IsZero(mArea)) 
					return 0.0;
				return System.Math.Sqrt(mIrr / mArea);
			}
		}

		public double Rtt
		{
			get
			{
				if (MathExtensions.MathEx.IsZero(mArea))        
					return 0.0;
				return System.Math.Sqrt(mItt / mArea);
			}
		}

		/// <summary>
		/// Divides the overridden segment length by the overridden thickness, e.g. a web 9 long and
		/// 0.3 thick gives 30.
		/// </summary>
		public virtual double GetSegmentSlenderness(ESectionSegment Segment)
		{
			double lHtmp = GetSegmentLength(Segment);
			double ttmp = GetSegmentThickness(Segment);
			return lHtmp / ttmp;
		}

		/// <summary>
		/// These shape-specific defaults return 0, so a shape that does not override them yields 0
		/// rather than an exception.
		/// </summary>
		public virtual double GetDistanceBetweenFlangeCentroids()
		{
			return 0.0;
		}

		public virtual double GetTwiceDistanceCentroidToInsideFaceCompressionFlange(bool PositiveMoment)
		{
			return 0.0;
		}

		public virtual double GetClearDistanceBetweenFlanges()
		{
			return 0.0;
		}

		/// <summary>
		/// Both out values must be assigned before the method returns, so the default sets them to
		/// 0.
		/// </summary>
		public virtual void GetCompressionFlange(bool PositiveMoment, out double Width, out double Thickness)
		{
			Width = 0.0;
			Thickness = 0.0;
		}

		public virtual double GetFullNominalDepth()
		{
			return 0.0;
		}

		public virtual double GetOverallWebThickness()
		{
			return 0.0;
		}

		public virtual double GetTwiceDistancePlasticNeutralAxisToInsideFaceCompressionFlange(bool PositiveMoment)
		{
			return 0.0;
		}

		public virtual bool ConsiderAsBox
		{
			get { return false; }
		}

		public virtual double GetICoverPlateSegmentLength(EICoverPlateSectionSegment Segment)
		{
			return 0;
		}

		public virtual double GetICoverPlateSegmentThickness(EICoverPlateSectionSegment Segment)
		{
			return 0;
		}

		public virtual ERigid GetICoverPlateSegmentRigidity(EICoverPlateSectionSegment Segment)
		{
			return ERigid.eRigid0;
		}

		/// <summary>
		/// A zero thickness, which subclasses return for unknown segments, yields 0 instead of a
		/// division. Otherwise the result is length over thickness, e.g. an outstanding part 1 long
		/// over tf 0.5 gives 2.
		/// </summary>
		public virtual double GetICoverPlateSegmentSlenderness(EICoverPlateSectionSegment Segment)
		{
			double sectionpart = GetICoverPlateSegmentThickness(Segment);
			if (MathExtensions.MathEx.IsZero(sectionpart))
			{
				return 0;
			}
			else
			{
				return GetICoverPlateSegmentLength(Segment) / sectionpart;
			}
		}
	}

    internal abstract class CSteelBuiltUpSection : CSteelSection, ISteelBuiltUpSection
    {
        /// <summary>
        /// Field initializers run before any constructor body, so both holders exist when a derived
        /// constructor such as the two-channel one writes Ri.
        /// </summary>
        private CSectionBuiltUpProperties mBuiltUpPropertiesr = new CSectionBuiltUpProperties();
        private CSectionBuiltUpProperties mBuiltUpPropertiest = new CSectionBuiltUpProperties();

        public CSteelBuiltUpSection(string Name, ESteelSectionShape Shape)
            : base(Name, Shape)
		{

		}

        public ISectionBuiltUpProperties BuiltUpPropertiesr
        {
            get { return mBuiltUpPropertiesr; }
        }

        public ISectionBuiltUpProperties BuiltUpPropertiest
        {
            get { return mBuiltUpPropertiest; }
        }
    }
}
