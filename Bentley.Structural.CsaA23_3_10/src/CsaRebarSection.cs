/*
 * Adapts the generic rebar section to this design code. It supplies the factory methods the base
 * uses to create sections of this concrete type, and exposes base data through ICsaRebarSection.
 * It can combine itself with another section by addition or by incorporation, both through the
 * base CombineRebar. A section built from longitudinal bars alone has no transverse rebar, empty
 * density and type lists, and unlimited shear spacing.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using Bentley.Structural.ConcreteDesignCore;
    using System.Collections.Generic;
    using System.Linq;

    //! CsaRebarSection implementation class.
    internal class CsaRebarSection
        : RebarSection
            <
                CsaRebarSection, CsaRebarSectionComponent, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData,
                IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaIndividualRebarSection, CsaRebarMaterial,
                CsaCriterion, CsaCriteria, BarPosition, StressStrainCurveType
            >,
        ICsaRebarSection
    {
        #region Constructors

        /// <summary>
        /// Default constructor (required by serialization)
        /// </summary>
        public CsaRebarSection() //required for serialization
        {
        }

        //! This is needed by the deserializer.
        public CsaRebarSection(IEnumerable<CsaRebarSectionComponent> longitudinalRebar, CsaIndividualRebarSection transverseRebarMaterialX, CsaIndividualRebarSection transverseRebarMaterialY,
                            IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY, double shearMaxSpacingX, double shearMaxSpacingY,
                            IEnumerable<int> transverseTypeX, IEnumerable<int> transverseTypeY)
            : base(longitudinalRebar, transverseRebarMaterialX, transverseRebarMaterialY,
                AsvDensityX, AsvDensityY, shearMaxSpacingX, shearMaxSpacingY,
                transverseTypeX, transverseTypeY)
        {
        }

        /// <summary>
        /// Longitudinal-only form: transverse rebar is null in X and Y, the Asv density and type
        /// lists are empty, and both maximum shear spacings are positive infinity.
        /// </summary>
        public CsaRebarSection(List<CsaRebarSectionComponent> longitudinalRebar)
            : base(longitudinalRebar,
                null, null, new List<double>(), new List<double>(), double.PositiveInfinity, double.PositiveInfinity, new List<int>(), new List<int>())
        {
        }
        #endregion

        #region internal overrides
        /// <summary>
        /// Factory override that forwards every argument unchanged to the full constructor.
        /// </summary>
        public override CsaRebarSection NewRebarSection(List<CsaRebarSectionComponent> longitudinalRebar, CsaIndividualRebarSection transverseRebarMaterialX, CsaIndividualRebarSection transverseRebarMaterialY,
                            IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY, double shearMaxSpacingX, double shearMaxSpacingY,
                            IEnumerable<int> transverseTypeX, IEnumerable<int> transverseTypeY)
        {
            return new CsaRebarSection(longitudinalRebar, transverseRebarMaterialX, transverseRebarMaterialY,
                        AsvDensityX, AsvDensityY, shearMaxSpacingX, shearMaxSpacingY, transverseTypeX, transverseTypeY);
        }

        /// <summary>
        /// Factory for the longitudinal-only case, which picks up the transverse defaults of the
        /// one-argument constructor.
        /// </summary>
        public override CsaRebarSection NewRebarSection(List<CsaRebarSectionComponent> longitudinalRebar)
        {
            return new CsaRebarSection(longitudinalRebar);
        }
        #endregion

        #region ICsaRebarSection interface overrides

        /// <summary> Merge two reinforcements</summary>
        public  ICsaRebarSection WithOtherRebarAdded(ICsaRebarSection otherRebarSection)
        {
            // Addition and incorporation differ only in the combination type passed to
            // CombineRebar. The other section must be a CsaRebarSection, or the cast throws
            // InvalidCastException.
            return CombineRebar(this, (CsaRebarSection)otherRebarSection, SC.Cast(RebarCombinationType.Addition));
        }

        /// <summary>
        /// Interface form of incorporation, with the same cast rule as addition.
        /// </summary>
        public ICsaRebarSection WithOtherRebarIncorporated(ICsaRebarSection otherRebarSection)
        {
            return CombineRebar(this, (CsaRebarSection)otherRebarSection, SC.Cast(RebarCombinationType.Incorporation));
        }

        /// <summary>
        /// Typed overload, so no cast is needed on the other section.
        /// </summary>
        public override CsaRebarSection WithOtherRebarAdded(CsaRebarSection otherRebarSection)
        {
            return CombineRebar(this, otherRebarSection, SC.Cast(RebarCombinationType.Addition));
        }

        public override CsaRebarSection WithOtherRebarIncorporated(CsaRebarSection otherRebarSection)
        {
            return CombineRebar(this, (CsaRebarSection)otherRebarSection, SC.Cast(RebarCombinationType.Incorporation));
        }

        /// <summary>
        /// Hides the base member so that interface callers see the component interface type.
        /// </summary>
        public new IReadOnlyList<ICsaRebarSectionComponent> LongitudinalBars{get {return base.LongitudinalBars;}}

        public new IReadOnlyList<ICsaRebarSectionComponent> RebarAtPosition(BarPosition barPosition)
        {
            return SC.Cast(base.RebarAtPosition(barPosition));
        }

        /// <summary>
        /// Each read calls ToList on the base values, so every access builds a fresh list.
        /// </summary>
        public IReadOnlyList<TransverseRebarType> TransverseBarTypeX { get { return SC.Cast(base.TransverseBarTypeX.ToList()); } }

        public IReadOnlyList<TransverseRebarType> TransverseBarTypeY { get { return SC.Cast(base.TransverseBarTypeY.ToList()); } }

        /// <summary>
        /// True only when transverse rebar exists and at least one X or Y entry is Spiral. Without
        /// transverse rebar it returns false without reading the type lists. X is scanned first,
        /// and Y only when X holds no spiral.
        /// </summary>
        public bool HasTransverseSpiralReinforcement
        {
            get
            {
                if (!HasTransverseRebar)
                {
                    return false;
                }

                for (int tranverseRebarIndex = 0; tranverseRebarIndex < this.TransverseBarTypeX.Count; ++tranverseRebarIndex)
                {
                    if (this.TransverseBarTypeX[tranverseRebarIndex] == TransverseRebarType.Spiral)
                    {
                        return true; // spiral(s) found in x direction
                    }
                }

                for (int tranverseRebarIndex = 0; tranverseRebarIndex < this.TransverseBarTypeY.Count; ++tranverseRebarIndex)
                {
                    if (this.TransverseBarTypeY[tranverseRebarIndex] == TransverseRebarType.Spiral)
                    {
                        return true; // spiral(s) found in y direction
                    }
                }
                return false;
            }
        }
        #endregion
    }
}
