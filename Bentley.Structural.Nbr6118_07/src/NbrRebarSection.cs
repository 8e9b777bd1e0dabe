/*
 * Ties the generic RebarSection base to the Nbr types and exposes it through INbrRebarSection. The
 * constructors pass their arguments to the base, and the NewRebarSection overrides give the base a
 * way to create further Nbr instances. The combining methods hand both sections to CombineRebar
 * with either the Addition or the Incorporation mode. Several members re-expose base data under
 * interface types by passing it through SC.Cast.
 */
namespace Bentley.Structural.Nbr6118_07
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Bentley.Structural.Units;
    using Bentley.Structural.ConcreteDesignCore;
    using Bentley.Structural.GeometryApi1;
    
    internal class NbrRebarSection
        : RebarSection
        <
            NbrRebarSection,
            NbrRebarSectionComponent,
            NbrCrossSectionDesignSpec,
            NbrTempCrossSectionDesignSpecData,
            IInternalNbrRebarDesignSpec,
            NbrTempRebarDesignSpecData,
            NbrIndividualRebarSection,
            NbrRebarMaterial,
            NbrCriterion,
            NbrCriteria,
            BarPosition,
            StressStrainCurveType
        >, INbrRebarSection
    {
        /// <summary>
        /// Parameterless constructor that defers all setup to the base.
        /// </summary>
        public NbrRebarSection() : base() { }

        public NbrRebarSection(IEnumerable<NbrRebarSectionComponent> longitudinalRebar, NbrIndividualRebarSection transverseRebarMaterialX, NbrIndividualRebarSection transverseRebarMaterialY, IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY, double shearMaxSpacingX, double shearMaxSpacingY, IEnumerable<int> transverseTypeX, IEnumerable<int> transverseTypeY)
            : base(longitudinalRebar, transverseRebarMaterialX, transverseRebarMaterialY, AsvDensityX, AsvDensityY, shearMaxSpacingX, shearMaxSpacingY, transverseTypeX, transverseTypeY) { }

        /// <summary>
        /// Builds a section with longitudinal bars only. Both transverse bar materials are null,
        /// the density and type lists are empty, and both maximum shear spacings are positive
        /// infinity.
        /// </summary>
        public NbrRebarSection(List<NbrRebarSectionComponent> longitudinalRebar)
            : base(longitudinalRebar, null, null, new List<double>(), new List<double>(), Double.PositiveInfinity, Double.PositiveInfinity, new List<int>(), new List<int>()) { }

        /// <summary>
        /// Copies each sequence with ToList before construction, so the new section does not hold
        /// the caller's enumerables.
        /// </summary>
        public override NbrRebarSection NewRebarSection(List<NbrRebarSectionComponent> longitudinalRebar, NbrIndividualRebarSection transverseRebarMaterialX, NbrIndividualRebarSection transverseRebarMaterialY, IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY, double shearMaxSpacingX, double shearMaxSpacingY, IEnumerable<int> transverseTypeX, IEnumerable<int> transverseTypeY)
        {
            return new NbrRebarSection(longitudinalRebar, transverseRebarMaterialX, transverseRebarMaterialY, AsvDensityX.ToList(), AsvDensityY.ToList(), shearMaxSpacingX, shearMaxSpacingY, transverseTypeX.ToList(), transverseTypeY.ToList());
        }

        public override NbrRebarSection NewRebarSection(List<NbrRebarSectionComponent> longitudinalRebar)
        {
            return new NbrRebarSection(longitudinalRebar);
        }

        /// <summary>
        /// The interface overloads pass the other section through SC.Cast and then follow the same
        /// path as the typed overloads below. Addition and Incorporation differ only in the mode
        /// handed to CombineRebar.
        /// </summary>
        public INbrRebarSection WithOtherRebarAdded(INbrRebarSection otherRebarSection)
        {
            return CombineRebar(this, SC.Cast(otherRebarSection), SC.Cast(RebarCombinationType.Addition));
        }

        public INbrRebarSection WithOtherRebarIncorporated(INbrRebarSection otherRebarSection)
        {
            return CombineRebar(this, SC.Cast(otherRebarSection), SC.Cast(RebarCombinationType.Incorporation));
        }

        public override NbrRebarSection WithOtherRebarAdded(NbrRebarSection otherRebarSection)
        {
            return CombineRebar(this, otherRebarSection, SC.Cast(RebarCombinationType.Addition));
        }

        public override NbrRebarSection WithOtherRebarIncorporated(NbrRebarSection otherRebarSection)
        {
            return CombineRebar(this, otherRebarSection, SC.Cast(RebarCombinationType.Incorporation));
        }

        /// <summary>
        /// Hides the base property to expose the same bars as the interface component type.
        /// </summary>
        public new IReadOnlyList<INbrRebarSectionComponent> LongitudinalBars { get { return base.LongitudinalBars; } }

        public IReadOnlyList<INbrRebarSectionComponent> RebarAtPosition(BarPosition barPosition)
        {
            return SC.Cast(base.RebarAtPosition(barPosition));
        }

        /// <summary>
        /// Each read copies the base sequence with ToList before passing it through SC.Cast, so
        /// every get builds a new list.
        /// </summary>
        public IReadOnlyList<TransverseRebarType> TransverseBarTypeX
        {
            get
            {
                return SC.Cast(base.TransverseBarTypeX.ToList());
            }
        }

        public IReadOnlyList<TransverseRebarType> TransverseBarTypeY
        {
            get
            {
                return SC.Cast(base.TransverseBarTypeY.ToList());
            }
        }
    }
}
