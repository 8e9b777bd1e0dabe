using SteelDesignLibrary;
using SteelSectionsLibrary;
using ASSteelDesignLibrary;
using System;
using MathExtensions;

namespace AS4100_98
{
    // BUILT-UP TAPERED I
    internal class CMemberBuiltUpTaperedI : CMemberBuiltUpI, ITaperedMemberDesignCriteria
    {
        private readonly IDesignCode mDesignCode;
        private readonly ISectionBuiltUpI mSection;
        //--------------------------------------
        /// <summary>
        /// The minimum depth of the section at reference axis
        /// </summary>
        protected double GetMinimumTaperedHeight(ELocation Location)
        {
            // The location picks which flange-side depth to use. Both values are set from outside
            // through dmTopFlange and dmBotFlange, so they are zero until a caller assigns them.
            switch (Location)
            {
                case ELocation.Top:
                    return dmTopFlange; // this.dmTopFlange holds the value for top 
                case ELocation.Bottom:
                    return dmBotFlange; // dmBotFlange holds the value for bottom
                default:
                    // Any location other than Top or Bottom yields a depth of zero and not an
                    // exception.
                    return 0 ; // error trap will never happen
            }
        }
        //--------------------------------------
        protected ELocation GetLocation(double Moment)
        {
            // A negative moment puts the bottom flange in compression. Zero or positive moments,
            // within the IsLessThan tolerance, are treated as top compression.
            if (Moment.IsLessThan(0))
                return ELocation.Bottom; // bottom flange is under compression
            return ELocation.Top; // top flange is under compression
        }
        //--------------------------------------
        protected virtual void AssignMinimumSectionInformation(CSectionClassifier Classifier, ASSteelDesignLibrary.IForce Force)
        {
            // Classification uses the depth at the compression side chosen from the sign of Mr, so
            // one member can classify differently under hogging and sagging.
            AssignSectionInformationForBuiltUpI(Classifier,Force, GetMinimumTaperedHeight(GetLocation(Force.Mr)));
        }
        /// <summary>
        /// The gross moment of inertia of the minimum section
        /// </summary>
        /// <returns></returns>
        protected double GetGrossMinimumInteria()
        {
            return MinimumTaperedSectionMomentOfInertia;
        }
        /// <summary>
        /// the radius of gyration of tapered section
        /// </summary>
        /// <returns></returns>
        protected override double GetSectionRrrP()
        {
            // r = sqrt(I / A) of the minimum section. For example, I = 8.0e7 mm^4 and A = 5000
            // mm^2 give r = 126.5 mm. A zero MinimumTaperedSectionArea gives infinity or NaN
            // instead of an error.
            return Math.Sqrt(GetGrossMinimumInteria() / MinimumGrossSectionArea()); 
        }
        //
        // In order to calculate the section modulus and area for tapered section, we will need to follow sentence 5.2
        // to use the area of flanges and also use its moment of intertia
        //
        //--------------------------------------
        protected double GetTopFlangeArea()
        {
            return mSection.bfTop * mSection.tfTop;
        }
        //--------------------------------------
        protected double GetBottomFlangeArea()
        {
            return mSection.bfBot * mSection.tfBot;
        }
        //--------------------------------------
        protected virtual double GetAfm()
        {
            // The flange area used for the taper factor is the sum of both flanges. Subclasses
            // redefine this sum for their own flange layout.
            return (GetTopFlangeArea() + GetBottomFlangeArea());
        }
        //--------------------------------------
        protected virtual double GetAfc()
        {
            // With equal flanges the compression flange area is taken as the same sum as Afm.
            return GetAfm(); // because this is a tapered member with equal flange
        }
        //--------------------------------------
        /// <summary>
        /// the total depth of the section
        /// </summary>
        /// <returns></returns>
        protected virtual double GetSectionTotalDepth()
        {
            // Only d is used here. The haunched subclass adds the haunch depth.
            return mSection.d;  // because this is a tapered member with equal flange
        }
        //--------------------------------------
        public CMemberBuiltUpTaperedI(IDesignCode DesignCode, ISectionBuiltUpI Section, ASSteelDesignLibrary.IMaterial Material, double Length) :
                base(DesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }
        //------------------------------------
        public override double MinimumGrossSectionArea()
        {
            // The minimum area comes from a value assigned from outside and not from the section
            // dimensions, so it must be set before area or radius-of-gyration queries.
            return MinimumTaperedSectionArea;
        }
        //------------------------------------
        /// <summary>
        /// the shear area of a haunched I section at approach 2
        /// see page 56, clause 6.2.2 in ASS4100-98
        /// </summary>
        /// <returns></returns>
        public override double MinimumEffectiveArea()
        {
            // A fresh classifier is used on each call so that segments from earlier calls do not
            // build up.
            CSectionClassifier Classifier = new CSectionClassifier(mDesignCode, ResidualStressCategory);
            // A default force is passed, so the compression side follows whatever sign its Mr
            // defaults to and not the actual load.
            AssignMinimumSectionInformation(Classifier, new ASSteelDesignLibrary.CForce ());
            return MinimumGrossSectionArea()  - Classifier.ReductionArea();
        }
        //------------------------------------
        public override double Mo(ELocation Location,double LeBending)
        {
            // The uniform-section Mo is computed first and then scaled by the taper factor Alphast
            // from the flange areas and the depth ratio.
            double  BaseMo = base.Mo(Location, LeBending);
            double  Alphast = mDesignCode.Alphast(GetAfm(), GetAfc(), GetMinimumTaperedHeight(Location), GetSectionTotalDepth());
            return mDesignCode.MoTapered(BaseMo, Alphast);
        }
        //------------------------------------
        public virtual double VaryingSectionShearForce(double Shear, double Moment )
        {
            // A prismatic-type tapered member takes no shear adjustment. The haunched subclass
            // applies the flange-slope correction.
            return Shear;
        }

        private double mdmTopFlange;

        public double dmTopFlange
        {
            get { return mdmTopFlange; }
            set { mdmTopFlange = value; }
        }
        private double mdmBotFlange;

        public double dmBotFlange
        {
            get { return mdmBotFlange; }
            set { mdmBotFlange = value; }
        }
        private double mTanAlpha;

        /// <summary>
        /// TanAlpha is the tangent of the flange slope used by the haunched shear correction. Zero
        /// leaves tan(Theta + Alpha) equal to tan(Theta).
        /// </summary>
        public double TanAlpha
        {
            get { return mTanAlpha; }
            set { mTanAlpha = value; }
        }
        private double mMinimumTaperedSectionArea;

        public double MinimumTaperedSectionArea
        {
            get { return mMinimumTaperedSectionArea; }
            set { mMinimumTaperedSectionArea = value; }
        }
        //
        private double mMinimumTaperedSectionMomentOfInertia;

        public double MinimumTaperedSectionMomentOfInertia
        {
            get { return mMinimumTaperedSectionMomentOfInertia; }
            set { mMinimumTaperedSectionMomentOfInertia = value; }
        }
    }
}
