/*
 * Abstract structural member combining a section, a material and a length. The constructor picks a
 * geometric helper by section shape and caches the cosine and sine of the section's AngleP. The
 * protected getters let derived design classes read section properties, material E and G, and
 * helper geometry through one object, and PrincipalToLocal rotates a pair of components by AngleP.
 */
using System;

using SteelSectionsLibrary;


namespace SteelDesignLibrary
{

    public abstract class CMember : IMemberDesignCriteria
    {

        /// <summary>
        /// Kept for the direct property getters below; geometry goes through the helper instead.
        /// </summary>
        private readonly ISection mSection;
        private readonly IMaterial mMaterial;
        private readonly double mLength;
        /// <summary>
        /// Chosen once by shape; shapes without a dedicated helper get the base class, whose every
        /// getter returns zero.
        /// </summary>
        private readonly CSectionGeometricDesignCalculations mSectionGeometricDesignCalculations;
        /// <summary>
        /// Cached so each PrincipalToLocal call needs no trigonometry.
        /// </summary>
        private readonly double mCosA;
        private readonly double mSinA;




        /// <summary>
        /// Each typed helper receives the section through an "as" cast, so if the object does not
        /// implement the interface for its reported shape the helper gets null rather than an
        /// exception here. BuiltUpH and BuiltUpI share one helper.
        /// </summary>
        private CSectionGeometricDesignCalculations CreateSectionGeometricDesignCalculations(ISection Section)
        {
            switch (Section.Shape)
            {

                case EShape.I:
                    return new CSectionIGeometricDesignCalculations(Section as ISectionI);

                case EShape.Box:
                    return new CSectionBoxGeometricDesignCalculations(Section as ISectionBox);

                case EShape.CH:
                    return new CSectionCHGeometricDesignCalculations(Section as ISectionCH);

                case EShape.L:
                    return new CSectionLGeometricDesignCalculations(Section as ISectionL);

                case EShape.T:
                    return new CSectionTGeometricDesignCalculations(Section as ISectionT);

                case EShape.BuiltUpH:
                case EShape.BuiltUpI:
                    return new CSectionBuiltUpIGeometricDesignCalculations(Section as ISectionBuiltUpI);


                case EShape.C:
                    return new CSectionCGeometricDesignCalculations(Section as ISectionC);

                case EShape.Z:
                    return new CSectionZGeometricDesignCalculations(Section as ISectionZ);

                case EShape.Custom:
                    return new CSectionCustomGeometricDesignCalculations(Section as ISectionCustom);

                case EShape.DoubleAngle:
                    return new CSectionDoubleAngleGeometricDesignCalculations(Section as ISectionDoubleAngle);

                case EShape.I2C:
                    return new CSectionI2CGeometricDesignCalculations(Section as ISectionI2C);

                // MC, MT and unlisted shapes fall back to the base helper, so flange, web and
                // thickness getters return 0 for them.
                case EShape.MC:
                case EShape.MT:
                    return new CSectionGeometricDesignCalculations(Section);

                case EShape.IWithChannelCap:
                    return new CSectionIWithChannelCapGeometricDesignCalculations(Section as ISectionIWithChannelCap);

                case EShape.IWithCoverPlates:
                    return new CSectionIWithCoverPlatesGeometricCalculations(Section as ISectionIWithCoverPlates);

                case EShape.IWeldedWithCoverPlates:
                    return new CSectionIWeldedWithCoverPlatesGeometricCalculations(Section as ISectionIWeldedWithCoverPlates);

                default:
                    return new CSectionGeometricDesignCalculations(Section);
            }
        }



        /// <summary>
        /// Material values are read on each call, so later edits to a mutable material such as
        /// CMaterial show up here.
        /// </summary>
        protected double GetMaterialE()
        {
            return mMaterial.E;
        }

        /// <summary>
        /// Returns the material's G, which for CMaterial is derived from E and Mu unless set
        /// explicitly.
        /// </summary>
        protected double GetMaterialG()
        {
            return mMaterial.G;
        }

        /// <summary>
        /// The geometric getters below forward to the helper, so their values depend on which
        /// helper the shape selected.
        /// </summary>
        protected double GetClearDepth()
        {
            return mSectionGeometricDesignCalculations.GetClearDistanceBetweenFlanges();
        }

        protected double GetDistanceBetweenFlangeCentroids()
        {
            return mSectionGeometricDesignCalculations.GetDistanceBetweenFlangeCentroids();
        }

        protected double GetAverageFlangeThickness()
        {
            return mSectionGeometricDesignCalculations.GetAverageFlangeThickness();
        }

        protected double GetMaxSectionThickness()
        {
            return mSectionGeometricDesignCalculations.GetMaxSectionThickness();
        }

        protected int GetNumberOfWebs()
        {
            return mSectionGeometricDesignCalculations.GetNumberOfWebs();
        }

        protected int GetNumberOfFlanges()
        {
            return mSectionGeometricDesignCalculations.GetNumberOfFlanges();
        }

        protected double GetClearDistanceBetweenWebs()
        {
            return mSectionGeometricDesignCalculations.GetClearDistanceBetweenWebs();
        }

        protected double GetMaxWebThickness()
        {
            return mSectionGeometricDesignCalculations.GetMaxWebThickness();
        }

        protected double GetMinFlangeThickness()
        {
            return mSectionGeometricDesignCalculations.GetMinFlangeThickness();
        }



        /// <summary>
        /// Virtual so a derived member can replace the section's Awt value.
        /// </summary>
        protected virtual double GetSectionAwt()
        {
            return mSection.Awt;
        }

        protected double GetSectionAwr()
        {
            return mSection.Awr;
        }

        protected double GetSectionArea()
        {
            return mSection.Area;
        }

        /// <summary>
        /// The Z and S letters are swapped between these getters and the section properties: each
        /// GetSectionZ getter returns an S property and each GetSectionS getter a Z property, so
        /// callers get the property named inside the body.
        /// </summary>
        protected double GetSectionZrrPPos()
        {
            return mSection.SrrPPos;
        }

        protected double GetSectionZrrPNeg()
        {
            return mSection.SrrPNeg;
        }

        protected double GetSectionZttPPos()
        {
            return mSection.SttPPos;
        }

        protected double GetSectionZttPNeg()
        {
            return mSection.SttPNeg;
        }

        protected double GetSectionSrrP()
        {
            return mSection.ZrrP;
        }

        protected double GetSectionSttP()
        {
            return mSection.ZttP;
        }

        /// <summary>
        /// Virtual, like GetSectionAwt, so a derived member can replace the section's RrrP.
        /// </summary>
        protected virtual double GetSectionRrrP()
        {
            return mSection.RrrP;
        }

        protected double GetSectionRttP()
        {
            return mSection.RttP;
        }

        protected double GetSectionIrrP()
        {
            return mSection.IrrP;
        }

        protected double GetSectionIttP()
        {
            return mSection.IttP;
        }

        protected double GetSectionJ()
        {
            return mSection.J;
        }

        protected double GetSectionCw()
        {
            return mSection.Cw;
        }

        protected double GetSectionRgc()
        {
            return mSection.Rgc;
        }

        protected double GetSectionTgc()
        {
            return mSection.Tgc;
        }

        protected double GetSectionTorMod()
        {
            return mSection.Tormod;
        }

        protected double GetSectionRsc()
        {
            return mSection.Rsc;
        }

        protected double GetSectionRscP()
        {
            return mSection.RscP;
        }

        protected double GetSectionTsc()
        {
            return mSection.Tsc;
        }

        protected double GetSectionTscP()
        {
            return mSection.TscP;
        }

        protected double GetSectionRrr()
        {
            return mSection.Rrr;
        }

        protected double GetSectionRtt()
        {
            return mSection.Rtt;
        }




        /// <summary>
        /// The helper is created before the angle is read, and both dereference Section, so a null
        /// section throws here. AngleP is passed to Math.Cos and Math.Sin, so it must be in
        /// radians.
        /// </summary>
        public CMember(ISection Section, IMaterial Material, double Length)
        {

            mSection = Section;
            mMaterial = Material;
            mLength = Length;
            mSectionGeometricDesignCalculations= CreateSectionGeometricDesignCalculations(Section);
            mCosA = Math.Cos(Section.AngleP);
            mSinA = Math.Sin(Section.AngleP);
        }




        public double Length
        {

            get { return mLength; }
        }


        /// <summary>
        /// Rotates (R, T) counterclockwise by AngleP; e.g. AngleP = π/2, R = 1, T = 0 gives RP ≈ 0
        /// and TP = 1, and AngleP = 0 returns the inputs unchanged.
        /// </summary>
        public void PrincipalToLocal(double R, double T, out double RP, out double TP)
        {
            RP = R * mCosA - T * mSinA;
            TP = R * mSinA + T * mCosA;

        }

    }
}
