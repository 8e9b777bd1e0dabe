/*
 * Adapts the generic rebar section component to this design code. A component sits at a bar
 * position and is described in one of two ways: by a reinforced curve with single area values, or
 * by explicit bar locations with area lists. The constructors and factory overrides only forward
 * to the base, so the base can create components of this concrete type. The remaining members
 * re-expose base data through ICsaRebarSectionComponent.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using Bentley.Structural.ConcreteDesignCore;
    using Bentley.Structural.GeometryApi1;
    using System.Collections.Generic;

    //! CsaRebarSectionComponent implementation class.
    internal class CsaRebarSectionComponent
        : RebarSectionComponent
            <
                CsaRebarSectionComponent,
                IInternalCsaRebarDesignSpec, 
                CsaTempRebarDesignSpecData, 
                CsaIndividualRebarSection,
                CsaRebarMaterial,
                BarPosition,
                CsaCriteria,
                CsaCriterion,
                StressStrainCurveType
            >, 
        ICsaRebarSectionComponent
    {
        #region Constructors

        /// <summary>
        /// Curve form, with tension-development and raw areas each tagged with their criteria.
        /// Defaults: no minimum bar count, unlimited bar spacing, start and end bars not skipped,
        /// no fixed bar ratios, and designable false.
        /// </summary>
        public CsaRebarSectionComponent(
                    ICurve2D reinforcedGeometric, double AsDevTension, CsaCriteria criteriaDevTension,
                    double AsRaw, CsaCriteria criteriaRaw, CsaIndividualRebarSection rebarType,
                    BarPosition barPosition, IInternalCsaRebarDesignSpec designSpec,
                    int minNumBars = 0, double maxAllowableBarSpacing = double.PositiveInfinity,
                    bool skipStartBar = false,
                    bool skipEndBar = false,
                    IEnumerable<double> fixedBarLocationRatios = null, bool designable = false)
            : base(reinforcedGeometric, AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, rebarType, 
                barPosition, designSpec, minNumBars, maxAllowableBarSpacing, 
                skipStartBar, skipEndBar, fixedBarLocationRatios, designable)
        {
        }

        /// <summary>
        /// Location form, which takes bar locations and area lists instead of a curve. It has no
        /// spacing, skip or designable arguments.
        /// </summary>
        public CsaRebarSectionComponent(IEnumerable<IPoint2D> barLocations, IEnumerable<double> AsDev, 
                                CsaCriteria criteriaDevTension,
                                IEnumerable<double> AsRaw, CsaCriteria criteriaRaw, CsaIndividualRebarSection rebarType, 
                                BarPosition barPosition, IInternalCsaRebarDesignSpec designSpec)
            : base(barLocations, AsDev, criteriaDevTension, AsRaw, criteriaRaw, rebarType, barPosition, designSpec)
        {
        }

        /// <summary>
        /// default constructor. required for serialization. do not use in general
        /// </summary>
        public CsaRebarSectionComponent()
        {
        }

        #endregion

        #region IRebarSectionComponent interface overrides

        /// <summary>
        /// Factory for the curve form. designable is not forwarded, so components made here take
        /// the constructor default of false.
        /// </summary>
        public override CsaRebarSectionComponent NewRebarSectionComponent(ICurve2D reinforcedGeometric, double AsDevTension, CsaCriteria criteriaDevTension, 
            double AsRaw, CsaCriteria criteriaRaw, CsaIndividualRebarSection rebarType, BarPosition barPosition,
            IInternalCsaRebarDesignSpec designSpec,
            int minNumBars, double maxAllowableSpacing, 
            bool skipStartBar, bool skipEndBar, IEnumerable<double> fixedBarLocationRatios)
        {
            return new CsaRebarSectionComponent(reinforcedGeometric, AsDevTension, criteriaDevTension,
                AsRaw, criteriaRaw, rebarType, barPosition, designSpec, minNumBars, maxAllowableSpacing,
                skipStartBar, skipEndBar, fixedBarLocationRatios);
        }

        /// <summary>
        /// Factory for the location form, which forwards every argument unchanged.
        /// </summary>
        public override CsaRebarSectionComponent NewRebarSectionComponent(IEnumerable<IPoint2D> barLocations, 
                                IEnumerable<double> AsDev, CsaCriteria criteriaDevTension, 
                                IEnumerable<double> AsRaw, CsaCriteria criteriaRaw, CsaIndividualRebarSection rebarType, 
                                BarPosition barPosition, IInternalCsaRebarDesignSpec designSpec)
        {
            return new CsaRebarSectionComponent(barLocations, AsDev, criteriaDevTension, AsRaw, criteriaRaw, rebarType, barPosition, designSpec);
        }

        /// <summary>
        /// Get As (for given development type: tension or compression) at given location
        /// </summary>
        public double AsAtLocation(int index, DevelopmentType development)
        {
            // Forwards the index and the development type to the base overload.
            return base.AsAtLocation(index, SC.Cast(development));
        }
        #endregion

        /// <summary>
        /// Interface view of the base RebarType.
        /// </summary>
        public ICsaIndividualRebarSection IndividualRebarSection { get { return RebarType; } }
        /// <summary>
        /// Interface view of the base tension-development criteria; CriteriaRaw below does the same
        /// for the raw criteria.
        /// </summary>
        public ICsaCriteria CriteriaDevTension { get { return base.CriteriaDevTension; } }
        public ICsaCriteria CriteriaRaw { get { return base.CriteriaRaw; } }

    }
}
