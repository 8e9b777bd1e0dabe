/*
 * An abstract steel member that stores the user's design inputs and turns them into capacity
 * inputs by passing them, together with section and material properties, to an IDesignCode. These
 * inputs include restraints, unbraced lengths, effective length factors and bolt hole area. Each
 * nullable field is an optional override: when it is null, its getter falls back to a value from
 * the design code, to 1.0 or to the member Length. Section and web classification build a new
 * CSectionClassifier on each call and let the derived class describe the plates through
 * AssignSectionInformation. Shape-specific quantities such as Mo, shear areas and plate yield
 * stresses are abstract. The combined-action methods are virtual defaults that a subclass such as
 * CMemberBuiltUpI replaces for particular section cases.
 */
using ASSteelDesignLibrary;
using MathExtensions;
using SteelDesignLibrary;
using SteelSectionsLibrary;
using System;
using System.Linq;
using UnitConversions;

namespace AS4100_98
{
    internal abstract class CMember : CMemberBase, IMemberDesignCriteria, SteelDesignLibrary.IMemberDesignCriteria
    {
        /// <summary>
        /// Set once in the constructor; every code-specific formula in this class is delegated to
        /// it.
        /// </summary>
        private readonly IDesignCode mDesignCode;
        private double mBoltHolesArea;
        private ECompressionRestraintArrangement mCompressionRestraintArrangement;
        /// <summary>
        /// A user-entered effective length factor for compression; null lets Getkex derive one from
        /// the design code.
        /// </summary>
        private double? mkex = null;
        private double? mkey = null;
        /// <summary>
        /// Null means the tension factor kt defaults to 1.0 in GetKtAxialTension.
        /// </summary>
        private double? mKtAxialTension = null;
        /// <summary>
        /// Null makes the matching compression unbraced length fall back to the member Length.
        /// </summary>
        private double? mUnbracedLengthCompressionx = null;
        private double? mUnbracedLengthCompressiony = null;
        private ERestraintArrangement mRestraintArrangementTop;
        private ERestraintArrangement mRestraintArrangementBottom;
        private ELoadLongitudinalPosition mLoadLongitudinalPosition;
        private ELoadHeightPosition mLoadHeightPosition;
        private EEndsWithLateralRotationRestraints mEndsWithLateralRotationRestraintsTop;
        private EEndsWithLateralRotationRestraints mEndsWithLateralRotationRestraintsBottom;
        private EFrameType mFrameTypex;
        private EFrameType mFrameTypey;
        private EFrameShape mFrameShapex;
        private EFrameShape mFrameShapey;
        /// <summary>
        /// Passed to every CSectionClassifier built here, so changing it changes effective area and
        /// all classifications.
        /// </summary>
        private EResidualStressCategory mResidualStressCategory = EResidualStressCategory.HR;
        /// <summary>
        /// When set, this one kt value overrides the calculated value at both the top and bottom
        /// locations.
        /// </summary>
        private double? mktBending = null;
        private double? mUnbracedLengthBendingTop = null;
        private double? mUnbracedLengthBendingBot = null;
        private bool mFullLateralRestraint = true;
        private double mhs;
        private EAnalysisType mAnalysisType;
        private double? mLz = null;
        private double? mSpacingBetweenStiffeners = null;
        private double mTheta;

        public CMember(IDesignCode DesignCode, ISection Section, ASSteelDesignLibrary.IMaterial Material, double Length) : base(Section, Material, Length)
        { mDesignCode = DesignCode; }

        public double BoltHolesArea { get => mBoltHolesArea; set => mBoltHolesArea = value; }

        /// <summary>
        /// Classifies the section under a default-constructed CForce rather than an applied force,
        /// and returns the area the classifier removes for slender plates.
        /// </summary>
        protected double ReductionArea()
        {
            CSectionClassifier Classifier = new CSectionClassifier(mDesignCode, mResidualStressCategory);
            AssignSectionInformation(Classifier, new ASSteelDesignLibrary.CForce());
            return Classifier.ReductionArea();
        }

        public double GetFyCompression() { return GetMaxThicknessMaterialFy(); }

        public double GetFuCompression() { return GetMaxThicknessMaterialFu(); }

        /// <summary>
        /// Returns the user value when set; otherwise asks the design code for ke from the
        /// compression restraint arrangement and a frame type. Nombx unwraps the result with
        /// .Value.
        /// </summary>
        public double? Getkex() { return mkex ?? mDesignCode.ke(mCompressionRestraintArrangement, mFrameTypey); }

        public double? Getkey() { return mkey ?? mDesignCode.ke(mCompressionRestraintArrangement, mFrameTypex); }

        /// <summary>
        /// With Length 6000 and no override this returns 6000; an override of 3000 returns 3000.
        /// </summary>
        public double GetUnbracedLengthCompressionr() { return mUnbracedLengthCompressionx ?? Length; }

        public double GetUnbracedLengthCompressiont() { return mUnbracedLengthCompressiony ?? Length; }

        /// <summary>
        /// Gross area minus the classifier's reduction, for example 10000 − 1200 = 8800. A new
        /// classification is run on each call.
        /// </summary>
        public virtual double EffectiveArea() { return GetSectionArea() - ReductionArea(); }

        /// <summary>
        /// The design code receives gross area, hole area and both material strengths and decides
        /// the net area.
        /// </summary>
        public double NetAreaForCompression(double Fy, double Fu) { return mDesignCode.An(GetSectionArea(), mBoltHolesArea, Fy, Fu); }

        /// <summary>
        /// Form factor is a plain division, for example Ae 8800 / An 10000 = 0.88. An An of zero
        /// gives Infinity or NaN rather than an exception.
        /// </summary>
        public double kf(double Ae, double An) { return Ae / An; }

        public double Ns(double kf, double An, double Fy) { return mDesignCode.Ns(kf, An, Fy); }

        public double SectionGrossArea() { return GetSectionArea(); }

        public virtual double MinimumGrossSectionArea() { return GetSectionArea(); }

        public double MinimumNetAreaForCompression(double Fy, double Fu) { return mDesignCode.An(MinimumGrossSectionArea(), mBoltHolesArea, Fy, Fu); }

        public virtual double MinimumEffectiveArea() { return EffectiveArea(); }

        public double leCompressionx(double kex) { return mDesignCode.leCompression(kex, GetUnbracedLengthCompressionr()); }

        public double leCompressiony(double key) { return mDesignCode.leCompression(key, GetUnbracedLengthCompressiont()); }

        /// <summary>
        /// Uses the radius of gyration about the r axis and the yield stress of the thickest plate.
        /// Lambdany is the same about the t axis.
        /// </summary>
        public double Lambdanx(double leCompression, double kf) { return mDesignCode.Lambdan(leCompression, GetSectionRrrP(), kf, GetMaxThicknessMaterialFy()); }

        public double Lambdany(double leCompression, double kf) { return mDesignCode.Lambdan(leCompression, GetSectionRttP(), kf, GetMaxThicknessMaterialFy()); }

        public ECompressionRestraintArrangement CompressionRestraintArrangement { get => mCompressionRestraintArrangement; set => mCompressionRestraintArrangement = value; }

        public double? ker { get => mkex; set => mkex = value; }

        public double? ket { get => mkey; set => mkey = value; }

        public double? UnbracedLengthCompressionr { get => mUnbracedLengthCompressionx; set => mUnbracedLengthCompressionx = value; }

        public double? UnbracedLengthCompressiont { get => mUnbracedLengthCompressiony; set => mUnbracedLengthCompressiony = value; }

        /// <summary>
        /// Never returns null, because an unset factor becomes 1.0. This is why Nt can safely call
        /// .Value on it.
        /// </summary>
        public double? GetKtAxialTension() { return mKtAxialTension ?? 1.0; }

        /// <summary>
        /// Gross area minus bolt holes, for example 5000 − 400 = 4600.
        /// </summary>
        public double? NetAreaForTension() { return GetSectionArea() - mBoltHolesArea; }

        public virtual double Nt(double Fy, double Fu, double NetAreaForTension) { return mDesignCode.Nt(Fy, Fu, GetSectionArea(), NetAreaForTension, GetKtAxialTension().Value); }

        public double? KtAxialTension { get => mKtAxialTension; set => mKtAxialTension = value; }

        /// <summary>
        /// Picks how the effective section modulus is found from the slenderness classification.
        /// Compact uses S and Z directly. Non-compact first gets the compact value Zec and then
        /// interpolates with λs, λsy and λsp. Slender and any other value go to the virtual slender
        /// path.
        /// </summary>
        private double GetZe(ISegmentClassification SectionClassification, double S, double Z)
        {
            switch (SectionClassification.SlendernessClassification)
            {
                case ESlendernessClassification.Compact: return mDesignCode.ZeCompactSection(S, Z);
                case ESlendernessClassification.NonCompact:
                    double Zec = mDesignCode.ZeCompactSection(S, Z);
                    return mDesignCode.ZeNonCompactSection(Z, Zec, SectionClassification.Lambdas, SectionClassification.Lambdasy, SectionClassification.Lambdasp);
                case ESlendernessClassification.Slender: return GetZeSlenderSection(Z, SectionClassification.Lambdas, SectionClassification.Lambdasy, SectionClassification.StressDistribution);
                default: return GetZeSlenderSection(Z, SectionClassification.Lambdas, SectionClassification.Lambdasy, SectionClassification.StressDistribution);
            }
        }
        /// <summary>
        /// Gradient stress uses the gradient formula. Uniform stress, and any other value, use the
        /// uniform compression formula.
        /// </summary>
        protected virtual double GetZeSlenderSection(double Z, double Lambdas, double Lambdasy, ASSteelDesignLibrary.EStressDistribution StressDistribution)
        {
            switch (StressDistribution)
            {
                case ASSteelDesignLibrary.EStressDistribution.Uniform: return mDesignCode.ZeSlenderSectionUniformCompression(Z, Lambdas, Lambdasy);
                case ASSteelDesignLibrary.EStressDistribution.Gradient: return mDesignCode.ZeSlenderSectionGradientCompression(Z, Lambdas, Lambdasy);
                default: return mDesignCode.ZeSlenderSectionUniformCompression(Z, Lambdas, Lambdasy);
            }
        }

        public double GetFyBending() { return GetMaxThicknessMaterialFy(); }

        public double GetUnbracedLengthBendingTop() { return mUnbracedLengthBendingTop ?? Length; }

        public double GetUnbracedLengthBendingBot() { return mUnbracedLengthBendingBot ?? Length; }

        /// <summary>
        /// Uses the smaller of the two extreme-fibre elastic moduli, so the weaker fibre governs.
        /// For example, with 1.2e6 and 1.5e6 this passes 1.2e6.
        /// </summary>
        public double Zex(ISegmentClassification SectionClassification) { return GetZe(SectionClassification, GetSectionSrrP(), Math.Min(GetSectionZrrPNeg(), GetSectionZrrPPos())); }

        public double Zey(ISegmentClassification SectionClassification) { return GetZe(SectionClassification, GetSectionSttP(), Math.Min(GetSectionZttPNeg(), GetSectionZttPPos())); }

        public double Ms(double Fy, double Ze) { return mDesignCode.Ms(Fy, Ze); }

        public abstract double Alphab(double kf);

        protected abstract void AssignSectionInformation(CSectionClassifier Classifier, ASSteelDesignLibrary.IForce Force);

        /// <summary>
        /// An override replaces the subclass calculation for every location.
        /// </summary>
        public double GetktBending(ELocation Location)
        {
            return mktBending ?? GetCalculatedktBending(Location);
        }
        protected abstract double GetCalculatedktBending(ELocation Location);

        /// <summary>
        /// Top and Bottom each use the restraint arrangement of that flange, and both share the
        /// same load position values. Any other location is treated as Top.
        /// </summary>
        public double klBending(ELocation Location)
        {
            switch (Location)
            {
                case ELocation.Top: return mDesignCode.kl(mRestraintArrangementTop, mLoadLongitudinalPosition, mLoadHeightPosition);
                case ELocation.Bottom: return mDesignCode.kl(mRestraintArrangementBottom, mLoadLongitudinalPosition, mLoadHeightPosition);
                default: return mDesignCode.kl(mRestraintArrangementTop, mLoadLongitudinalPosition, mLoadHeightPosition);
            }
        }

        public double krBending(ELocation Location)
        {
            switch (Location)
            {
                case ELocation.Top: return mDesignCode.kr(mRestraintArrangementTop, mEndsWithLateralRotationRestraintsTop);
                case ELocation.Bottom: return mDesignCode.kr(mRestraintArrangementBottom, mEndsWithLateralRotationRestraintsBottom);
                default: return mDesignCode.kr(mRestraintArrangementTop, mEndsWithLateralRotationRestraintsTop);
            }
        }

        /// <summary>
        /// Takes kt, kl and kr as arguments, so the caller must get them first, usually from
        /// GetktBending, klBending and krBending. Only the unbraced length is chosen here by
        /// location.
        /// </summary>
        public double leBending(ELocation Location, double kt, double kl, double kr)
        {
            switch (Location)
            {
                case ELocation.Top: return mDesignCode.leBending(GetUnbracedLengthBendingTop(), kt, kl, kr);
                case ELocation.Bottom: return mDesignCode.leBending(GetUnbracedLengthBendingBot(), kt, kl, kr);
                default: return mDesignCode.leBending(GetUnbracedLengthBendingTop(), kt, kl, kr);
            }
        }

        /// <summary>
        /// Elastic buckling load about the r axis from E, the r-axis second moment, kex and the
        /// compression unbraced length.
        /// </summary>
        public double Nombx() { return mDesignCode.Nom(GetMaterialE(), GetSectionIrrP(), Getkex().Value, GetUnbracedLengthCompressionr()); }

        public double Nomby() { return mDesignCode.Nom(GetMaterialE(), GetSectionIttP(), Getkey().Value, GetUnbracedLengthCompressiont()); }

        /// <summary>
        /// Nothing is cached; each call builds and fills a new classifier from the given force.
        /// </summary>
        public ISegmentClassification SectionClassification(ASSteelDesignLibrary.IForce Force)
        {
            CSectionClassifier Classifier = new CSectionClassifier(mDesignCode, mResidualStressCategory);
            AssignSectionInformation(Classifier, Force);
            return Classifier.SectionClassification;
        }

        /// <summary>
        /// Builds the same classifier as SectionClassification but returns its web result; the
        /// stress distribution it uses comes from Force.
        /// </summary>
        public ISegmentClassification WebClassification(ASSteelDesignLibrary.EStressDistribution VerticalStressDistribution, ASSteelDesignLibrary.IForce Force)
        {
            CSectionClassifier Classifier = new CSectionClassifier(mDesignCode, mResidualStressCategory);
            AssignSectionInformation(Classifier, Force);
            return Classifier.WebClassification;
        }

        public ERestraintArrangement RestraintArrangementTop { get => mRestraintArrangementTop; set => mRestraintArrangementTop = value; }

        public ERestraintArrangement RestraintArrangementBottom { get => mRestraintArrangementBottom; set => mRestraintArrangementBottom = value; }

        public ELoadLongitudinalPosition LoadLongitudinalPosition { get => mLoadLongitudinalPosition; set => mLoadLongitudinalPosition = value; }

        public ELoadHeightPosition LoadHeightPosition { get => mLoadHeightPosition; set => mLoadHeightPosition = value; }

        public EEndsWithLateralRotationRestraints EndsWithLateralRotationRestraintsTop { get => mEndsWithLateralRotationRestraintsTop; set => mEndsWithLateralRotationRestraintsTop = value; }

        public EEndsWithLateralRotationRestraints EndsWithLateralRotationRestraintsBottom { get => mEndsWithLateralRotationRestraintsBottom; set => mEndsWithLateralRotationRestraintsBottom = value; }

        public EFrameType FrameTyper { get => mFrameTypex; set => mFrameTypex = value; }

        public EFrameType FrameTypet { get => mFrameTypey; set => mFrameTypey = value; }

        public EFrameShape FrameShaper { get => mFrameShapex; set => mFrameShapex = value; }

        public EFrameShape FrameShapet { get => mFrameShapey; set => mFrameShapey = value; }

        public EResidualStressCategory ResidualStressCategory { get => mResidualStressCategory; set => mResidualStressCategory = value; }

        public double? ktBending { get => mktBending; set => mktBending = value; }

        public double? UnbracedLengthBendingTop { get => mUnbracedLengthBendingTop; set => mUnbracedLengthBendingTop = value; }

        public double? UnbracedLengthBendingBot { get => mUnbracedLengthBendingBot; set => mUnbracedLengthBendingBot = value; }

        public abstract double Mo(ELocation Location, double LeBending);

        public double hs { get => mhs; set => mhs = value; }

        public bool FullLateralRestraint { get => mFullLateralRestraint; set => mFullLateralRestraint = value; }

        public EAnalysisType AnalysisType { get => mAnalysisType; set => mAnalysisType = value; }

        /// <summary>
        /// Torsional buckling length, which falls back to the member Length when it is not set.
        /// </summary>
        public double GetLz() { return mLz ?? Length; }

        /// <summary>
        /// Flexural-torsional buckling capacity from G, J, E, both second moments, Cw, area and Lz.
        /// </summary>
        public virtual double PhiNoz()
        {
            return mDesignCode.PhiNoz(GetMaterialG(), GetSectionJ(), GetMaterialE(), GetSectionIrrP(), GetSectionIttP(),
                                      GetSectionCw(), GetSectionArea(), GetLz());
        }

        /// <summary>
        /// This default and the combined-action methods that follow ignore their classification,
        /// slenderness and load-type arguments. The overrides in CMemberBuiltUpI use these
        /// arguments for compact symmetric sections.
        /// </summary>
        public virtual double? PhiMrx(double Msx, double N, double PhiNs, ESlendernessClassification Classification, double kf, double Lambda, double Lambdaey) { return mDesignCode.PhiMrx(Msx, N, PhiNs); }

        public virtual double? PhiMry(double Msy, double N, double PhiNs, ESlendernessClassification Classification) { return mDesignCode.PhiMry(Msy, N, PhiNs); }

        public virtual double BiaxialBendingSection(double Mx, double PhiMrx, double My, double PhiMry, double N, double PhiNs, double Gamma, double PhiMsx, double PhiMsy, ESlendernessClassification Classification) { return mDesignCode.BiaxialBendingSection(N, PhiNs, Mx, PhiMsx, My, PhiMsy); }

        public virtual double? PhiMiCompression(double Ms, double N, double PhiNc, double Betam, ESlendernessClassification Classification) { return mDesignCode.PhiMiCompression(Ms, N, PhiNc); }

        public virtual double? PhiMoxCompression(double Mbx, double N, double PhiNc, double Alphabc, double PhiNoz, double Mbxo, ESlendernessClassification Classification, double PhiMrx, ASSteelDesignLibrary.ETransverseLoad TransverseLoad)
        { return mDesignCode.PhiMoxCompression(Mbx, N, PhiNc); }

        public double? Lz { get => mLz; set => mLz = value; }

        /// <summary>
        /// Default stress ratios of 1.0 feed NonUniformShearStressDistributionFactorx and y unless
        /// a subclass overrides them.
        /// </summary>
        protected virtual double GetStressRatiox() { return 1.0; }
        protected virtual double GetStressRatioy() { return 1.0; }

        public abstract double FullLateralRestraintLengthLimit(ELocation Location, double Fy, double Zex, double BetamForRestraintLength);

        public abstract double? GetWebFy();

        public abstract double? GetFlangeFy();

        protected abstract double GetBfo(double WebFy);

        public abstract double? Vwy(double WebFy);

        public virtual bool IsLambdaWpyApplicable() { return true; }
        public virtual bool IsLambdaWpxApplicable() { return true; }

        public abstract double? Vwx(double FlangeFy);

        /// <summary>
        /// By default buckling shear capacity equals yield shear capacity; a subclass can override
        /// this.
        /// </summary>
        public virtual double? VwyBuckling(double WebFy) { return Vwy(WebFy); }

        public virtual double? VwxBuckling(double FlangeFy) { return Vwx(FlangeFy); }

        /// <summary>
        /// Caps the factored shear at Vu. With Vu 500, a factor of 1.2 gives 500 and a factor of
        /// 0.8 gives 400.
        /// </summary>
        public double Vv(double StressFactor, double Vu) { return Math.Min(StressFactor * Vu, Vu); }

        public abstract double? AlphaVStiffenedWeb(double WebFy);

        public abstract double? AlphaVUnstiffenedWebx(double FlangeFy);

        public abstract double? AlphaVUnstiffenedWeby(double WebFy);

        public double? NonUniformShearStressDistributionFactorx() { return mDesignCode.GetNonUniformShearStressDistributionFactor(GetStressRatiox()); }
        public double? NonUniformShearStressDistributionFactory() { return mDesignCode.GetNonUniformShearStressDistributionFactor(GetStressRatioy()); }

        public abstract double? AlphaD(double WebFy);

        public abstract double? AlphaF(double WebFy);

        public double? SpacingBetweenStiffeners { get => mSpacingBetweenStiffeners; set => mSpacingBetweenStiffeners = value; }
        /// <summary>
        /// True only when a spacing is set. Subclass methods that call
        /// SpacingBetweenStiffeners.Value, such as AlphaVStiffenedWeb and AlphaD, need this to be
        /// true.
        /// </summary>
        public bool HasStiffener { get => mSpacingBetweenStiffeners != null; }

        public abstract double ShearBucklingStiffenedWebCheck(double WebFy);

        public abstract double? LambdaWpy(double WebFy);

        public abstract double? LambdaWpx(double FlangeFy);

        public double Theta { get => mTheta; set => mTheta = value; }
    }
}
