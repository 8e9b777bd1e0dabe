/*
 * Computes the seismic checks for a beam-to-column joint from strengths already held by each
 * member's capacity object: the column-beam moment ratio, the panel-zone width and depth, the
 * minimum individual thickness, and whether continuity plates are needed. It extends the general
 * rigid-frame joint and hands it the bottom column as the joint's column, so the inherited
 * panel-zone shear strength and thickness checks use the bottom column's section, material and
 * force. Its four flange-force overrides replace the base force-based values with values taken
 * from each beam's probable maximum moment at the support face, and the inherited panel-zone shear
 * sums pick them up through virtual dispatch. Either beam and the top column may be null, but the
 * width and continuity-plate checks read the bottom column as an I-section.
 */
using System;
using System.Linq;
using MathExtensions;
using SteelCollection;
using AISCSteelDesign.AISC360_05.DesignCode;
using AISCSteelDesign.AISC341_05.DesignCode;

namespace AISCSteelDesign.AISC341_05
{
    internal class CAISC341RigidFrameJoint : CAISCRigidFrameJoint, IAISC341RigidFrameJoint
    {
        private readonly IAISC341DesignMember mBotColumn;
        private readonly IAISC341DesignMember mTopColumn;
        /// <summary>
        /// These hide the base beam fields with references to the same objects, typed as seismic
        /// members so that Capacities and DistanceToPlasticHinge can be read; the base class keeps
        /// its own references for its own calculations.
        /// </summary>
        private readonly new IAISC341DesignMember mBeam1;
        private readonly new IAISC341DesignMember mBeam2;
        /// <summary>
        /// Holds the enum's default value until it is set; PanelZoneWidth is non-zero only when
        /// this is eSMF.
        /// </summary>
        private EFrameType mFrameType;

        /// <summary>
        /// The base receives BotColumn as its only column; TopColumn is kept only here and is read
        /// only by ColumnBeamMomentRatio.
        /// </summary>
        public CAISC341RigidFrameJoint(AISCSteelDesign.AISC341_05.DesignCode.CDesignCode341_05 DesignCode, IAISC341DesignMember BotColumn, IAISC341DesignMember TopColumn, IAISC341DesignMember Beam1, IAISC341DesignMember Beam2)
            : base(DesignCode, BotColumn, Beam1, Beam2)
        {
            mBotColumn = BotColumn;
            mTopColumn = TopColumn;
            mBeam1 = Beam1;
            mBeam2 = Beam2;
        }

        public EFrameType FrameType
        {
            get { return mFrameType; }
            set { mFrameType = value; }
        }

        public override double Beam1PufTop
        {
            get
            {
                // Flange force is the positive probable moment at the support face divided by beam
                // depth and by cos(slope); for example, Mfr 6000, d 24 and slope 0 give 250.
                // Unlike the base, no axial term is added, and the beam's assigned force is not
                // needed.
                if (mBeam1 != null && mBeam1.Section is ISteelISection)
                    return mBeam1.Capacities.IntermediateResults.PositiveProbableMaximumMomentAtFaceOfSupportMfr / GetISection(mBeam1).d / Math.Cos(this.Beam1SlopeAngleRad);
                return 0.0;
            }
        }
        public override double Beam1PufBot
        {
            get
            {
                // The bottom flange value is the negative of the top, so the pair forms a couple.
                if (mBeam1 != null && mBeam1.Section is ISteelISection)
                    return -mBeam1.Capacities.IntermediateResults.PositiveProbableMaximumMomentAtFaceOfSupportMfr / GetISection(mBeam1).d / Math.Cos(this.Beam1SlopeAngleRad);
                return 0.0;
            }
        }
        public override double Beam2PufTop
        {
            get
            {
                // Beam 2 uses the negative probable moment with the opposite sign pattern: the top
                // is negated and the bottom is not.
                if (mBeam2 != null && mBeam2.Section is ISteelISection)
                    return -mBeam2.Capacities.IntermediateResults.NegativeProbableMaximumMomentAtFaceOfSupportMfr / GetISection(mBeam2).d / Math.Cos(this.Beam2SlopeAngleRad);
                return 0.0;
            }
        }
        public override double Beam2PufBot
        {
            get
            {
                if (mBeam2 != null && mBeam2.Section is ISteelISection)
                    return mBeam2.Capacities.IntermediateResults.NegativeProbableMaximumMomentAtFaceOfSupportMfr / GetISection(mBeam2).d / Math.Cos(this.Beam2SlopeAngleRad);
                return 0.0;
            }
        }   
        public double PanelZoneWidth
        {
            get
            {
                // This is the clear width between the column flanges, d − 2tf, and applies only to
                // SMF; for other frame types it is zero, which leaves K3-6 depending on depth
                // alone.
                if (FrameType == EFrameType.eSMF)
                    return GetISection(mBotColumn).d - 2.0 * GetISection(mBotColumn).tf;
                else
                    return 0.0;
            }
        }
        public double PanelZoneDepth
        {
            get
            {
                double iDepth = 0.0;
                if (mBeam1 != null)
                {
                    // Both beams count for every frame type; a beam that is not an I-section
                    // contributes no depth.
                    iDepth = Math.Max(iDepth, mBeam1 != null && GetISection(mBeam1) != null ? GetISection(mBeam1).d - 2.0 * GetISection(mBeam1).tf : 0.0);
                }
                iDepth = Math.Max(iDepth, mBeam2 != null && GetISection(mBeam2) != null ? GetISection(mBeam2).d - 2.0 * GetISection(mBeam2).tf : 0.0);
                return iDepth;
            }
        }
        /// <summary>
        /// equation K3-6
        /// </summary>
        public double MinimumIndividualRequiredThickness
        {
            get
            {
                // For example, a column with d 14 and tf 1 gives a width of 12, and a deeper beam
                // with d 24 and tf 1 gives a depth of 22; then (12 + 22) / 90 = 0.378.
                return (this.PanelZoneWidth + this.PanelZoneDepth) / (90.0);
            }
        }
        public double Beam1AdditionalMomentDueToShearAmplification
        {
            get
            {
                if (mBeam1 == null)
                    return 0.0;
                // The moment added at the column is the hinge distance times the mean of the
                // positive hinge shear and the magnitude of the negative one; for example, 20 ×
                // (100 + |−80|) / 2 = 1800. A missing beam contributes zero.
                return mBeam1.DistanceToPlasticHinge * (mBeam1.Capacities.IntermediateResults.PositiveExpectedShearAtPlasticHingeVpt + Math.Abs(mBeam1.Capacities.IntermediateResults.NegativeExpectedShearAtPlasticHingeVpt)) / 2.0;
            }
        }
        public double Beam2AdditionalMomentDueToShearAmplification
        {
            get
            {
                if (mBeam2 == null)
                    return 0.0;
                return mBeam2.DistanceToPlasticHinge * (mBeam2.Capacities.IntermediateResults.PositiveExpectedShearAtPlasticHingeVpt + Math.Abs(mBeam2.Capacities.IntermediateResults.NegativeExpectedShearAtPlasticHingeVpt)) / 2.0;
            }
        }
        /// <summary>
        /// the beam 1 and 2 results are per flange, while the column results are for the entire member, take care to keep these comparable
        /// </summary>
        public double ColumnBeamMomentRatio
        {
            get
            {
                // Sums the axial-reduced flexural strength of both columns; a missing column adds
                // zero.
                double iMpc1 = mBotColumn != null ? mBotColumn.Capacities.IntermediateResults.NominalFlexuralStrengthWithAReductionForAxialForceMpc : 0.0;
                iMpc1 += mTopColumn != null ? mTopColumn.Capacities.IntermediateResults.NominalFlexuralStrengthWithAReductionForAxialForceMpc : 0.0;
                
                double iMpb1 = mBeam1 != null ? mBeam1.Capacities.IntermediateResults.RequiredPlasticFlexuralStrengthForConnectionsMpb + this.Beam1AdditionalMomentDueToShearAmplification : 0.0;
                iMpb1 += mBeam2 != null ? mBeam2.Capacities.IntermediateResults.RequiredPlasticFlexuralStrengthForConnectionsMpb + this.Beam2AdditionalMomentDueToShearAmplification : 0.0;

                // The denominator is floored at MathEx.ZERO so that a zero beam sum does not
                // divide by zero.
                return iMpc1 / Math.Max(iMpb1, MathEx.ZERO);
            }
        }
        public bool RequireContinuityPlates
        {
            get
            {
                // Plates are required by default and are dropped only when the column flange
                // exceeds both limits below.
                bool iUseStiffener = true;
                double iTf = 0.0;
                double iBf = 0.0;
                double iFy = 0.0;
                double iRy = 0.0;
                if (mBeam1 != null && mBeam1.Section is ISteelISection)
                {
                    iTf = GetISection(mBeam1).tf;
                    iBf = GetISection(mBeam1).bf;
                    iFy = mBeam1.Material.Fy;
                    iRy = mBeam1.Material.Ry;
                }
                // The beam with the larger tf·bf·Fy·Ry governs; with no I-section beam all four
                // values stay zero.
                if (mBeam2 != null && mBeam2.Section is ISteelISection)
                {
                    if (GetISection(mBeam2).tf * GetISection(mBeam2).bf * mBeam2.Material.Fy * mBeam2.Material.Ry > iTf * iBf * iFy * iRy)
                    {
                        iTf = GetISection(mBeam2).tf;
                        iBf = GetISection(mBeam2).bf;
                        iFy = mBeam2.Material.Fy;
                        iRy = mBeam2.Material.Ry;
                    }
                }
                // For example, with bf 8 and tf 0.75, and equal Fy·Ry for beam and column,
                // 0.4·√(1.8·8·0.75) = 1.31 and bf/6 = 1.33, so the column tf must exceed 1.33 to
                // omit plates. With no I-section beam both limits are zero.
                if (GetISection(mBotColumn).tf > 0.4 * Math.Sqrt(1.8 * iBf * iTf * iFy * iRy / mBotColumn.Material.Fy / mBotColumn.Material.Ry) && GetISection(mBotColumn).tf > iBf / 6.0)
                {
                    iUseStiffener = false;
                }
                return iUseStiffener;
            }
        }
    }
}
