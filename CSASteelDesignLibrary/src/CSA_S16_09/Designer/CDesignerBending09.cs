/*
 * Works out the factored bending resistances of one member under one set of forces by running four
 * steps in a fixed order: classify the section, find the cross-section capacities about both axes,
 * find the lateral-torsional buckling capacity, then find a corrected resistance when the web is
 * class 4. Each step stores its intermediate results and capacities in private fields, and later
 * steps read them back through small getter delegates handed to the result calculator. Many
 * getters dereference fields with .Value, so a step run out of order would read unset fields.
 * AssignResults then copies every field into a results object, and the public properties feed the
 * combined-force checks.
 */
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using MathExtensions;
using SteelDesignLibrary;
using System;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
    /// <summary>
    /// Serves as the bending part of a combined-force design. The properties at the end give the
    /// cross-section capacities, the governing capacity and the classification to that design.
    /// </summary>
    internal class CDesignerBending09 : CDesigner<CMember09, IMemberDesignResults09>, IBendingCapacitiesForCombinedForces09
    {
        private readonly IForce mForce;            // Aan obsever die krag op die lid, maar ons mag nie dit wysig nie.
        private readonly IDesignCode09 mDesignCode;
        private readonly IResultCalculator mResultCalculator;

        // Eindresultate
        private ICapacity mMrLaterallySupportedr;
        /// <summary>
        /// The r fields pair with Mr and Mserr, whose yield warning names the major axis. The t
        /// fields pair with Mt and Msert, whose warning names the minor axis.
        /// </summary>
        private ICapacity mMrLaterallySupportedt;
        private ICapacity mMrLaterallyUnsupported;
        /// <summary>
        /// This stays null unless CalculateModifiedMomentResistance finds a class 4 web.
        /// </summary>
        private ICapacity mMrCorrected;

        // Intermediate results:
        private IIntermediateResult mPhiCy;
        private IFlexuralCompressionClass mFlangeClassification;
        private IFlexuralCompressionClass mWebClassification;
        private IFlexuralCompressionClass mSectionClassification;
        private IIntermediateResult mMyr;
        /// <summary>
        /// This holds the effective yield moment when the flange is class 4 and the plain yield
        /// moment otherwise. The getters that read it depend on which branch filled it.
        /// </summary>
        private IIntermediateResult mMyer;
        private IIntermediateResult mMyet;
        private IIntermediateResult mMpr;
        private IIntermediateResult mMpt;
        private IIntermediateResult mSer;
        private IIntermediateResult mSet;
        private IIntermediateResult mLbTop;
        private IIntermediateResult mLbBot;
        private IIntermediateResult mCompressionFlangeInertia;
        private IIntermediateResult mOmega2;
        private IIntermediateResult mOmega3;
        private IIntermediateResult mBetax;
        private IIntermediateResult mMu;
        private IIntermediateResult mrt;
        private IIntermediateResult mLu;
        private IIntermediateResult mLyr;

        /// <summary>
        /// The same force object goes to the base designer and is also kept here, so that the
        /// getters can read the moments, the omega overrides and the axial compression.
        /// </summary>
        public CDesignerBending09(IDesignCode09 DesignCode, IResultCalculator ResultCalculator, CMember09 Member, IForce Force)
            : base(Member, Force)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
            mForce = Force;
        }

        /// <summary>
        /// Call this after Design. Every slot at Index is overwritten, and fields whose branch was
        /// skipped write null into the results.
        /// </summary>
        public override void AssignResults(IMemberDesignResults09 Results, int Index)
        {
            Results.BendingIntermediateResults.WebClassification[Index] = mWebClassification;
            Results.BendingIntermediateResults.FlangeClassification[Index] = mFlangeClassification;
            Results.BendingIntermediateResults.SectionClassification[Index] = mSectionClassification;
            Results.BendingIntermediateResults.LbTop[Index] = mLbTop;
            Results.BendingIntermediateResults.LbBot[Index] = mLbBot;
            Results.BendingIntermediateResults.betax[Index] = mBetax;
            Results.BendingIntermediateResults.omega2[Index] = mOmega2;
            Results.BendingIntermediateResults.omega3[Index] = mOmega3;
            Results.BendingIntermediateResults.Lu[Index] = mLu;
            Results.BendingIntermediateResults.Lyr[Index] = mLyr;
            Results.BendingIntermediateResults.Myr[Index] = mMyr;
            Results.BendingIntermediateResults.Mu[Index] = mMu;
            Results.BendingIntermediateResults.rt[Index] = mrt;
            Results.BendingIntermediateResults.Ser[Index] = mSer;
            Results.BendingIntermediateResults.Set[Index] = mSet;
            Results.BendingIntermediateResults.Myer[Index] = mMyer;
            Results.BendingIntermediateResults.Myet[Index] = mMyet;
            Results.BendingIntermediateResults.Mpr[Index] = mMpr;
            Results.BendingIntermediateResults.Mpt[Index] = mMpt;
            Results.BendingIntermediateResults.Itc[Index] = mCompressionFlangeInertia;
            Results.BendingCapacities.MrLaterallySupportedr[Index] = mMrLaterallySupportedr;
            Results.BendingCapacities.MrLaterallySupportedt[Index] = mMrLaterallySupportedt;
            Results.BendingCapacities.MrLaterallyUnsupported[Index] = mMrLaterallyUnsupported;
            Results.BendingCapacities.MrCorrected[Index] = mMrCorrected;
        }

        /// <summary>
        /// The order matters. Classification picks the capacity branches, and the supported step
        /// fills mMpr or mMyer. The unsupported step reads those values, and the correction reads
        /// both capacities through GetCriticalMomentResistance.
        /// </summary>
        public override void Design()
        {
            CalculateClassification();
            CalculateLaterallySupportedCapacities();
            CalculateLaterallyUnsupportedCapacities();
            CalculateModifiedMomentResistance();
        }
        private double? GetPhiCy() => GetMember().PhiCy();
        private double? GetMYieldr() => GetMember().MYieldingr(GetElementInCompressionr());
        private double? GetMYieldt() => GetMember().MYieldingt(GetElementInCompressiont());


        /// <summary>
        /// This reads mMyer, so it is only valid after GetMYieldr has stored the yield moment in
        /// the non-class-4-flange branch.
        /// </summary>
        private double? GetMrYieldr() => mDesignCode.FactoredYieldMomentResistance(mMyer.Value);
        private double? GetMrYieldt() => mDesignCode.FactoredYieldMomentResistance(mMyet.Value);

        private double? GetMpr() => GetMember().Mpr();
        private double? GetMpt() => GetMember().Mpt();
        private double? GetMrPlasticr() => mDesignCode.FactoredPlasticMomentResistance(mMpr.Value);
        private double? GetMrPlastict() => mDesignCode.FactoredPlasticMomentResistance(mMpt.Value);

        private double? GetSer() => GetMember().EffectiveSectionModulusr(GetElementInCompressionr());
        private double? GetSet() => GetMember().EffectiveSectionModulust(GetElementInCompressiont());

        private double? GetMyer() => GetMember().Mye(mSer.Value);
        private double? GetMyet() => GetMember().Mye(mSet.Value);


        /// <summary>
        /// These read the effective yield moments, so GetMyer and GetMyet must have run first. That
        /// in turn needs mSer and mSet.
        /// </summary>
        private double? GetMrEffectiveYieldr() => mDesignCode.FactoredEffectiveYieldMomentResistance(mMyer.Value);
        private double? GetMrEffectiveYieldt() => mDesignCode.FactoredEffectiveYieldMomentResistance(mMyet.Value);

        private double? GetLbTop() => GetMember().LbTop;
        private double? GetLbBot() => GetMember().LbBot;

        /// <summary>
        /// An omega2 supplied on the force takes precedence. The design code computes it from the
        /// moment distribution only when the supplied value is null.
        /// </summary>
        private double? GetOmega2() => mForce.omega2 ?? mDesignCode.Omega2(mForce.Mmax, mForce.Ma, mForce.Mb, mForce.Mc, mForce.M1r, mForce.M2r);

        private double? GetCompressionFlangeInertia() => GetMember().CompressionFlangeInertia(GetElementInCompressionr());

        /// <summary>
        /// As with omega2, a supplied omega3 wins. Otherwise it is derived from mOmega2, which must
        /// already be set, and from the compression flange inertia, which may be null.
        /// </summary>
        private double? GetOmega3() => mForce.omega3 ?? GetMember().omega3(mForce.IsSingleCurvature, mOmega2.Value, IntermediateResultToNullable(mCompressionFlangeInertia));

        private double? GetBetax() => GetMember().betax(GetElementInCompressionr(), IntermediateResultToNullable(mCompressionFlangeInertia));
        private double? GetMyr() => GetMember().Myr();
        private double? Getrt() => GetMember().rt(IntermediateResultToNullable(mCompressionFlangeInertia), GetElementInCompressionr());
        /// <summary>
        /// This needs mrt, which is computed only when the compression flange inertia result
        /// exists.
        /// </summary>
        private double? GetLu() => GetMember().Lu(mrt.Value);
        private double? GetLyr() => GetMember().Lyr(mMyr.Value, mOmega3.Value, mBetax.Value);

        private double? GetMuDoublySymmetricSections() => GetMember().MuDoublySymmetricSections(GetElementInCompressionr(), mOmega2.Value);
        private double? GetMuSinglySymmetricSections() => GetMember().MuSinglySymmetricSections(GetElementInCompressionr(), mOmega3.Value, mBetax.Value);

        /// <summary>
        /// Class 1 and 2 sections use the plastic moment mMpr, and class 3 and 4 sections use
        /// mMyer. Both of these were filled by the supported-capacity step for the matching class.
        /// Any other class returns null, so no capacity value is produced.
        /// </summary>
        private double? GetMrDoublySymmetricSections()
        {
            switch (mSectionClassification.SectionClass)
            {
                case ESectionClass.Class1:
                case ESectionClass.Class2:
                    return mDesignCode.MrForDoubleSymmetricClass1and2Sections(mMu.Value, mMpr.Value);
                case ESectionClass.Class3:
                case ESectionClass.Class4:
                    return mDesignCode.MrForDoubleSymmetricClass3and4Sections(mMu.Value, mMyer.Value);
                default:
                    return null;
            }
        }

        /// <summary>
        /// mMpr is read with .Value here. For class 3 and 4 sections it is filled just before this
        /// call in the unsupported step. mLu, mLyr and mMyer can be null and are passed as null.
        /// </summary>
        private double? GetMrSinglySymmetricSections() => GetMember().MrSinglySymmetricSections(GetElementInCompressionr(), mMpr.Value, mMu.Value, mMyr.Value, IntermediateResultToNullable(mLu), IntermediateResultToNullable(mLyr), IntermediateResultToNullable(mMyer));

        /// <summary>
        /// Combines the major-axis cross-section capacity with the buckling capacity and returns
        /// the governing value that CCriticalCapacity picks.
        /// </summary>
        private double? GetCriticalMomentResistance()
        {
            CCriticalCapacity CriticalCapacity = new CCriticalCapacity();
            CriticalCapacity.Add(mMrLaterallySupportedr);
            CriticalCapacity.Add(mMrLaterallyUnsupported);
            return CriticalCapacity.CriticalCapacity.Value;
        }
        /// <summary>
        /// mSer is non-null only when a class 4 flange sent the supported step into the
        /// effective-modulus branch. Otherwise the member receives null for it.
        /// </summary>
        private double? GetModifiedMomentResistance() => GetMember().CorrectedThinWebMomentResistance(GetElementInCompressionr(), GetCriticalMomentResistance().Value, mForce.Mr, mForce.PsCompression, mPhiCy.Value, IntermediateResultToNullable(mSer));

        /// <summary>
        /// InitializeFlexuralCompressionClass must run before the three queries. The section and
        /// web classes depend on the axial compression PsCompression and on phi times Cy, while the
        /// flange class depends only on the element in compression.
        /// </summary>
        private void CalculateClassification()
        {
            mPhiCy = mResultCalculator.CalculateIntermediateResult(GetPhiCy);

            GetMember().InitializeFlexuralCompressionClass();
            mSectionClassification = GetMember().GetSectionFlexuralCompressionClass(mForce.PsCompression, mPhiCy.Value, GetElementInCompressionr());
            mFlangeClassification = GetMember().GetFlangeFlexuralCompressionClass(GetElementInCompressionr());
            mWebClassification = GetMember().GetWebFlexuralCompressionClass(mForce.PsCompression, mPhiCy.Value, GetElementInCompressionr());
        }

        private void CalculateLaterallySupportedCapacities()
        {
            // There is no default case. A section class outside 1 to 4 leaves both supported
            // capacities null.
            switch (mSectionClassification.SectionClass)
            {
                case ESectionClass.Class1:
                case ESectionClass.Class2:
                    mMpr = mResultCalculator.CalculateIntermediateResult(GetMpr);
                    mMpt = mResultCalculator.CalculateIntermediateResult(GetMpt);
                    mMrLaterallySupportedr = mResultCalculator.CalculateCapacity(GetMrPlasticr, mForce.Mr);
                    mMrLaterallySupportedt = mResultCalculator.CalculateCapacity(GetMrPlastict, mForce.Mt);
                    // Service-load yield checks are made only for class 1 and 2 sections, because
                    // only this branch calls them.
                    CalculateServiceWarnings();
                    break;
                case ESectionClass.Class3:
                case ESectionClass.Class4:
                    // A class 4 flange switches to effective section moduli, and the yield moments
                    // and capacities are then based on those moduli.
                    if (mFlangeClassification.SectionClass == ESectionClass.Class4)
                    {
                        mSer = mResultCalculator.CalculateIntermediateResult(GetSer, true);
                        mSet = mResultCalculator.CalculateIntermediateResult(GetSet, true);
                        mMyer = mResultCalculator.CalculateIntermediateResult(GetMyer);
                        mMyet = mResultCalculator.CalculateIntermediateResult(GetMyet);
                        mMrLaterallySupportedr = mResultCalculator.CalculateCapacity(GetMrEffectiveYieldr, mForce.Mr);
                        mMrLaterallySupportedt = mResultCalculator.CalculateCapacity(GetMrEffectiveYieldt, mForce.Mt);
                    }
                    else
                    {
                        mMyer = mResultCalculator.CalculateIntermediateResult(GetMYieldr);
                        mMyet = mResultCalculator.CalculateIntermediateResult(GetMYieldt);
                        mMrLaterallySupportedr = mResultCalculator.CalculateCapacity(GetMrYieldr, mForce.Mr);
                        mMrLaterallySupportedt = mResultCalculator.CalculateCapacity(GetMrYieldt, mForce.Mt);
                    }
                    break;
            }
        }

        /// <summary>
        /// Compares the magnitude of each service moment with the yield moment about the same axis.
        /// For example, Mserr = -120 and a yield moment of 100 give 120, which IsGreaterThan 100,
        /// so the major-axis warning is added. A null service moment skips that axis entirely.
        /// </summary>
        private void CalculateServiceWarnings()
        {
            if (GetMember().YieldAtServiceLoadApply())
            {
                if (mForce.Mserr != null)
                {
                    // This fills mMyer for a class 1 or 2 section only in this case. Otherwise
                    // mMyer stays null and reaches GetMrSinglySymmetricSections as null.
                    mMyer = mResultCalculator.CalculateIntermediateResult(GetMYieldr);
                    if (Math.Abs(mForce.Mserr.Value).IsGreaterThan(mMyer.Value)) Warnings.Add(WarningsConstants09.WNG_SECTION_YIELD_UNDER_SERVICE_LOAD_ABOUT_MAJOR_AXIS);
                }
                if (mForce.Msert != null)
                {
                    mMyet = mResultCalculator.CalculateIntermediateResult(GetMYieldt);
                    if (Math.Abs(mForce.Msert.Value).IsGreaterThan(mMyet.Value)) Warnings.Add(WarningsConstants09.WNG_SECTION_YIELD_UNDER_SERVICE_LOAD_ABOUT_MINOR_AXIS);
                }
            }
        }

        private void CalculateLaterallyUnsupportedCapacities()
        {
            // A continuously restrained member, or one where lateral-torsional buckling does not
            // apply, returns here. All buckling fields stay null, and the governing capacity then
            // comes from the cross-section alone.
            if (GetMember().ContinuousLateralTorsionalRestraint || !GetMember().LateralTorsionalBucklingApply()) return;

            mOmega2 = mResultCalculator.CalculateIntermediateResult(GetOmega2);
            mLbTop = mResultCalculator.CalculateIntermediateResult(GetLbTop);
            mLbBot = mResultCalculator.CalculateIntermediateResult(GetLbBot);

            switch (GetMember().GetSectionSymmetry())
            {
                case ESymmetry.DoublySymmetric:
                    // Doubly symmetric sections need only omega2 and Mu. The inertia, omega3,
                    // betax and length terms remain null.
                    mMu = mResultCalculator.CalculateIntermediateResult(GetMuDoublySymmetricSections);
                    mMrLaterallyUnsupported = mResultCalculator.CalculateCapacity(GetMrDoublySymmetricSections, mForce.Mr);
                    break;

                case ESymmetry.SinglySymmetric:
                // Singly symmetric and unsymmetric sections share one path, which builds omega3,
                // betax and Myr before Mu because the Mu getter reads all three.
                case ESymmetry.UnSymmetric:
                    mCompressionFlangeInertia = mResultCalculator.CalculateIntermediateResult(GetCompressionFlangeInertia);
                    mOmega3 = mResultCalculator.CalculateIntermediateResult(GetOmega3);
                    mBetax = mResultCalculator.CalculateIntermediateResult(GetBetax);
                    mMyr = mResultCalculator.CalculateIntermediateResult(GetMyr);
                    mMu = mResultCalculator.CalculateIntermediateResult(GetMuSinglySymmetricSections);

                    // rt, Lu and Lyr all depend on the compression flange inertia. They are
                    // skipped when that result is null and then reach the resistance calculation
                    // as null.
                    if (mCompressionFlangeInertia != null)
                    {
                        mrt = mResultCalculator.CalculateIntermediateResult(Getrt);
                        mLu = mResultCalculator.CalculateIntermediateResult(GetLu);
                        mLyr = mResultCalculator.CalculateIntermediateResult(GetLyr);
                    }

                    // Class 1 and 2 sections already have mMpr from the supported step. Class 3
                    // and 4 sections lack it, yet GetMrSinglySymmetricSections dereferences it, so
                    // it is computed here.
                    switch (mSectionClassification.SectionClass)
                    {
                        case ESectionClass.Class3:
                        case ESectionClass.Class4:
                            mMpr = mResultCalculator.CalculateIntermediateResult(GetMpr);
                            break;
                    }

                    mMrLaterallyUnsupported = mResultCalculator.CalculateCapacity(GetMrSinglySymmetricSections, mForce.Mr);
                    break;
            }
        }

        private void CalculateModifiedMomentResistance()
        {
            // The null check covers a classification that was never produced. Only a class 4 web
            // leads to a corrected resistance.
            if (mWebClassification == null) return;
            if (mWebClassification.SectionClass != ESectionClass.Class4) return;
            mMrCorrected = mResultCalculator.CalculateCapacity(GetModifiedMomentResistance, mForce.Mr);
        }
        /// <summary>
        /// These give the cross-section capacities about each axis, or null if the section class
        /// matched no branch.
        /// </summary>
        public ICapacity MrxCrossSection => mMrLaterallySupportedr;
        public ICapacity MryCrossSection => mMrLaterallySupportedt;

        /// <summary>
        /// Each read builds a new CCriticalCapacity from the major-axis cross-section capacity and
        /// the buckling capacity, and returns the governing ICapacity rather than its value.
        /// </summary>
        public ICapacity MrLateralTorsionalBuckling
        {
            get
            {
                CCriticalCapacity CriticalCapacity = new CCriticalCapacity();
                CriticalCapacity.Add(mMrLaterallySupportedr);
                CriticalCapacity.Add(mMrLaterallyUnsupported);
                return CriticalCapacity.CriticalCapacity;
            }
        }

        /// <summary>
        /// This returns the same combination as MrLateralTorsionalBuckling, built afresh on every
        /// read.
        /// </summary>
        public ICapacity MrrCriticalCapacity
        {
            get
            {
                CCriticalCapacity CriticalCapacity = new CCriticalCapacity();
                CriticalCapacity.Add(mMrLaterallySupportedr);
                CriticalCapacity.Add(mMrLaterallyUnsupported);
                return CriticalCapacity.CriticalCapacity;
            }
        }

        public IFlexuralCompressionClass FlexuralCompressionClass => mSectionClassification;

        /// <summary>
        /// This is non-null only when a class 3 or 4 section has a class 4 flange.
        /// </summary>
        public IIntermediateResult Ser => mSer;
    }
}
