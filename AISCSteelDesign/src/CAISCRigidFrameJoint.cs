/*
 * Computes panel-zone checks for a rigid beam-to-column joint: the flange forces delivered by up
 * to two beams, the panel-zone shear demand at the top and bottom flanges, and the column's
 * panel-zone shear strength and minimum web thickness. Flange forces come from the beam end moment
 * over depth plus half the axial force. Their top and bottom sums across both beams, less the
 * story shear taken from the column shears, give the demand. Strength and minimum thickness apply
 * the same formula in opposite directions, branching on PanelZoneDeformation and on the bottom
 * column's axial force relative to its factored yield. The flange-force properties are virtual, so
 * a derived joint can supply different flange forces while the demand sums stay unchanged.
 * BottomColumnForce must be set before any strength or thickness is read.
 */
using System;
using System.Linq;
using MathExtensions;
using SteelCollection;
using AISCSteelDesign.AISC360_05.DesignCode;
using AISCSteelDesign.AISC341_05;

namespace AISCSteelDesign
{
    internal class CAISCRigidFrameJoint : IAISCRigidFrameJoint
    {
        protected CDesignCode360_05 mDesignCode;
        protected IAISCDesignMember mColumn;
        protected IAISCDesignMember mBeam1;
        protected IAISCDesignMember mBeam2;
        protected bool mPanelZoneDeformation;   // false is applicable when panel zone deformation is not included in the storey drifts
        protected IForce mTopColumnForce;
        protected IForce mBeam1Force;
        protected IForce mBeam2Force;
        protected IForce mBottomColumnForce;
        protected double mBeam1SlopeAngleRad;   // for positive Beam 1 moments (assuming Beam 1 is on the right of the panel zone)
        protected double mBeam2SlopeAngleRad;   // for negative Beam 2 moments (assuming Beam 2 is on the left of the panel zone)
        /// <summary>
        /// This is added to the column web thickness only in PanelZoneShearStrengthWithDoubler.
        /// </summary>
        protected double mDoublerThickness;

        public CAISCRigidFrameJoint(CDesignCode360_05 DesignCode, IAISCDesignMember Column, IAISCDesignMember Beam1, IAISCDesignMember Beam2)
        {
            mDesignCode = DesignCode;
            mColumn = Column;
            mBeam1 = Beam1;
            mBeam2 = Beam2;
        }

        /// <summary>
        /// Returns null for non-I sections, so every caller that dereferences the result without a
        /// type check needs an I-section member.
        /// </summary>
        protected ISteelISection GetISection(IAISCDesignMember Member)
        {
            if (Member.Section is ISteelISection)
                return (ISteelISection)Member.Section;
            return null;
        }

        /// <summary>
        /// Returns the depth of the deeper I-section beam, or zero if neither beam is an I-section;
        /// mBeam1 must be non-null because it is read without a check.
        /// </summary>
        private double BeamDepth()
        {
            double iMaxDepth = 0.0;
            if (mBeam1.Section is ISteelISection)
                iMaxDepth = GetISection(mBeam1).d;
            if (mBeam2 != null && mBeam2.Section is ISteelISection)
                iMaxDepth = Math.Max(GetISection(mBeam2).d, iMaxDepth);
            return iMaxDepth;
        }

        public bool PanelZoneDeformation
        {
            get { return mPanelZoneDeformation; }
            set { mPanelZoneDeformation = value; }
        }
        public IForce TopColumnForce
        {
            get { return mTopColumnForce; }
            set { mTopColumnForce = value; }
        }
        public IForce Beam1Force
        {
            get { return mBeam1Force; }
            set { mBeam1Force = value; }
        }   
        public IForce Beam2Force
        {
            get { return mBeam2Force; }
            set { mBeam2Force = value; }
        }
        public IForce BottomColumnForce
        {
            get { return mBottomColumnForce; }
            set { mBottomColumnForce = value; }
        }
        public double Beam1SlopeAngleRad
        {
            get { return mBeam1SlopeAngleRad; }
            set { mBeam1SlopeAngleRad = value; }
        }
        public double Beam2SlopeAngleRad
        {
            get { return mBeam2SlopeAngleRad; }
            set { mBeam2SlopeAngleRad = value; }
        }
        public double DoublerThickness
        {
            get { return mDoublerThickness; }
            set { mDoublerThickness = value; }
        }

        public double StoryShear
        {
            get
            {
                // Signs are ignored. For example, a bottom column shear of 50 and a top shear of
                // 30 give 20; a missing force counts as zero.
                return Math.Abs(mBottomColumnForce == null ? 0.0 : mBottomColumnForce.Vt) - Math.Abs(mTopColumnForce == null ? 0.0 : mTopColumnForce.Vt);
            }
        }

        private double PanelZoneShear(double PanelZoneThickness)
        {
            // The base strength is 0.6·Fy·dc·t passed through the code's PhiOmega factor, before
            // any flange or axial adjustment; Pc below is Fy·A through PhiPc.
            double iPanelZoneShear = mDesignCode.ApplyFactor(mDesignCode.PhiOmega, 0.6 * mColumn.Material.Fy * GetISection(mColumn).d * PanelZoneThickness);
            double iColumnYieldStress = mDesignCode.ApplyFactor(mDesignCode.PhiPc, mColumn.Material.Fy * mColumn.Section.Area);
            // With deformation, the term 1 + 3·bcf·tcf²/(db·dc·t) is applied and the axial factor
            // 1.9 − 1.2·Pr/Pc applies beyond 0.75·Pc. Without it, the factor is 1.4 − Pr/Pc beyond
            // 0.4·Pc; for example, Pr/Pc = 0.5 gives 0.9.
            if (PanelZoneDeformation)
            {
                iPanelZoneShear *= 1.0 + (3.0 * GetISection(mColumn).bf * MathExtensions.MathEx.Sqr(GetISection(mColumn).tf)) / (BeamDepth() * GetISection(mColumn).d * PanelZoneThickness);
                if (Math.Abs(this.BottomColumnForce.Ps) > 0.75 * iColumnYieldStress + MathEx.ZERO)
                {
                    iPanelZoneShear *= 1.9 - (1.2 * Math.Abs(this.BottomColumnForce.Ps) / iColumnYieldStress);
                }
            }
            else if (Math.Abs(this.BottomColumnForce.Ps) > 0.4 * iColumnYieldStress + MathEx.ZERO)
                iPanelZoneShear *= 1.4 - (Math.Abs(this.BottomColumnForce.Ps) / iColumnYieldStress);
            return iPanelZoneShear;
        }
        /// <summary>
        /// this is mainly interesting for existing frames
        /// </summary>
        public double PanelZoneShearStrength
        {
            get
            {
                // Uses the column web alone.
                return PanelZoneShear(GetISection(mColumn).tw);
            }
        }
        /// <summary>
        /// this is mainly interesting for existing frames
        /// </summary>
        public double PanelZoneShearStrengthWithDoubler
        {
            get
            {
                return PanelZoneShear(GetISection(mColumn).tw + this.DoublerThickness);
            }
        }
        public double PanelZoneMinimumThickness
        {
            get
            {
                double iThickness = 0.0;
                // Inverts PanelZoneShear using the larger of the top and bottom demands. Because
                // the deformed strength equals F·a·(t + K), with K = 3·bcf·tcf²/(db·dc), dividing
                // by a and then subtracting K recovers t exactly. The result can be zero or
                // negative when the flange term alone covers the demand.
                iThickness = Math.Max(this.PanelZoneShearBot, this.PanelZoneShearTop) / mDesignCode.ApplyFactor(mDesignCode.PhiOmega, 0.6 * mColumn.Material.Fy * GetISection(mColumn).d);
                double iColumnYieldStress = mDesignCode.ApplyFactor(mDesignCode.PhiPc, mColumn.Material.Fy * mColumn.Section.Area);
                if (this.PanelZoneDeformation)
                {
                    if (Math.Abs(this.BottomColumnForce.Ps) > 0.75 * iColumnYieldStress + MathEx.ZERO)
                    {
                        // The axial factor is floored at MathEx.ZERO so the divisor stays positive
                        // when Pr/Pc is large.
                        iThickness /= Math.Max(1.9 - (1.2 * Math.Abs(this.BottomColumnForce.Ps) / iColumnYieldStress), MathEx.ZERO);
                    }
                    iThickness -= 3.0 * GetISection(mColumn).bf * MathEx.Sqr(GetISection(mColumn).tf) / (BeamDepth() * GetISection(mColumn).d);
                }
                else if (Math.Abs(this.BottomColumnForce.Ps) > 0.4 * iColumnYieldStress + MathEx.ZERO)
                    iThickness /= Math.Max(1.4 - (Math.Abs(this.BottomColumnForce.Ps) / iColumnYieldStress), MathEx.ZERO);
                return iThickness;
            }
        }
        /// <summary>
        /// simple calculation per AISC 341 for a scoped beam reduced section
        /// </summary>
        public virtual double Beam1PufTop
        {
            get
            {
                // The top flange gets −Mr/d/cos(slope) and the bottom gets +Mr/d/cos(slope), each
                // plus half the axial force. For example, Mr 2400, d 24, slope 0 and Ps 20 give a
                // top value of −90 and a bottom value of 110. The result is zero when the beam,
                // its force or its I-section is missing.
                if (mBeam1 != null && mBeam1Force != null && mBeam1.Section is ISteelISection)
                    return (-mBeam1Force.Mr / GetISection(mBeam1).d / Math.Cos(this.Beam1SlopeAngleRad)) + mBeam1Force.Ps / 2.0;
                return 0.0;
            }
        }
        public virtual double Beam1PufBot
        {
            get
            {
                if (mBeam1 != null && mBeam1Force != null && mBeam1.Section is ISteelISection)
                    return (mBeam1Force.Mr / GetISection(mBeam1).d / Math.Cos(this.Beam1SlopeAngleRad)) + mBeam1Force.Ps / 2.0;
                return 0.0;
            }
        }
        public virtual double Beam2PufTop
        {
            get
            {
                if (mBeam2 != null && mBeam2Force != null && mBeam2.Section is ISteelISection)
                    return (-mBeam2Force.Mr / GetISection(mBeam2).d / Math.Cos(this.Beam2SlopeAngleRad)) + mBeam2Force.Ps / 2.0;
                return 0.0;
            }
        }
        public virtual double Beam2PufBot
        {
            get
            {
                if (mBeam2 != null && mBeam2Force != null && mBeam2.Section is ISteelISection)
                    return (mBeam2Force.Mr / GetISection(mBeam2).d / Math.Cos(this.Beam2SlopeAngleRad)) + mBeam2Force.Ps / 2.0;
                return 0.0;
            }
        }
        public double PanelZoneShearTop
        {
            get
            {
                // These virtual calls reach the derived overrides when present. For example, top
                // flange forces of −90 and −150 with a story shear of 20 give |−240| − 20 = 220.
                return Math.Abs(this.Beam1PufTop + this.Beam2PufTop) - this.StoryShear;
            }
        }
        public double PanelZoneShearBot
        {
            get
            {
                return Math.Abs(this.Beam1PufBot + this.Beam2PufBot) - this.StoryShear;
            }
        }
        public double Beam1Puf
        {
            get
            {
                // Takes the larger signed value, not the larger magnitude; with a top of −90 and a
                // bottom of 110 it returns 110.
                return Math.Max(this.Beam1PufBot, this.Beam1PufTop);
            }
        }
        public double Beam2Puf
        {
            get
            {
                return Math.Max(this.Beam2PufBot, this.Beam2PufTop);
            }
        }
    }
}
