/*
 * Checks a concrete section's biaxial flexural strength against an interaction surface the
 * subclass builds. Section forces become interaction forces about the surface centroid for the
 * curve type. DesignRatio reduces the surface's capacity ratios to one scaled margin. DesignCheck
 * also evaluates each force's opposing-moment counterpart and passes both results, with axial
 * capacity bounds, to the subclass's GetAnalysis, merging the per-force analyses with
 * WithAnalysisIncorporated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BiaxialInteraction.Surface;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class FlexuralStrengthDesignFunction<ConcSect, ConcSectComp, ConcSectProp, ConcMat,
        RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat,
        SSD, SD, FD, SectAnalys, SectDesRuleAnalys, AnalysRes, ErrType, WarnType, ResName, SectForce,
        Crit, Crits, BarPos, SSCType, ShpType, RuleType> :
        IDesignFunction<ConcSect, RebSect, SectDesRuleAnalys, Crit, SectForce, SSCType>
        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        where ConcSectComp : IConcreteSectionComponent<ConcMat>
        where ConcSectProp : IConcreteSectionProperties
        where ConcMat : IConcreteMaterial<SSCType>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec,
            RebDesData, Crits, BarPos, SSCType>
        where RebSectComp : IRebarSectionComponent<RebSectComp, RebDesSpec, IndRebSect, BarPos, Crits>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos,
            SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where IndRebSect : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
        where SectAnalys : ICrossSectionAnalysis<SectAnalys, SectDesRuleAnalys, RuleType, ErrType, WarnType, Crits>,
            new()
        where SectDesRuleAnalys :
            ICrossSectionDesignRuleAnalysis<SectDesRuleAnalys, AnalysRes, ErrType, WarnType, Crit, Crits, ResName>,
            new()
        where SectForce : ICrossSectionForce<SectForce>
    {
        // Returns (maxRatio - 1)/0.001: a worst ratio of 1.002 gives 2 and a worst ratio of 0.9
        // gives -100, so positive values mean some force lies beyond the surface. With no forces
        // the maximum, and so the result, stays negative infinity.
        public double DesignRatio(ConcSect concreteSection, RebSect rebarSection,
            IList<SectForce> sectionForces)
        {
            var interactionSurface = InteractionSurface(concreteSection, rebarSection);
            var forces = BiaxialInteractionCalculations
                <ConcSect, ConcSectComp, ConcSectProp, ConcMat, SectForce,
                    RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat,
                    SSD, SD, FD, Crits, BarPos, SSCType, ShpType>
                .CreateForces(concreteSection, sectionForces.ToList(),
                    concreteSection.InteractionSurfaceCentroid(CurveType));
            var ratios = interactionSurface.CalculateRatios(forces.ToArray());
            double maxRatio = double.NegativeInfinity;
            for (int i = 0; i < ratios.Count(); ++i)
            {
                maxRatio = Math.Max(maxRatio, ratios[i]);
            }
            // Ratios are based on the values at which point they are unity, so
            // the basis is 1.0.
            const double basis = 1.0;
            return ((maxRatio - basis) / 0.001);
        }

        public abstract InteractionSurface InteractionSurface(ConcSect concreteSection, RebSect rebarSection);

        public SectDesRuleAnalys DesignCheck(ConcSect concreteSection,
            RebSect rebarSection, IList<SectForce> sectionForces, bool includeEquations)
        {
            var interactionSurface = InteractionSurface(concreteSection, rebarSection);
            var forces = BiaxialInteractionCalculations
                <ConcSect, ConcSectComp, ConcSectProp, ConcMat, SectForce,
                    RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat,
                    SSD, SD, FD, Crits, BarPos, SSCType, ShpType>
                .CreateForces(concreteSection, sectionForces.ToList(),
                    concreteSection.InteractionSurfaceCentroid(CurveType));
            // The opposing forces are built before the list is extended. After AddRange, the first
            // half of forces holds the originals and the second half their opposing-moment
            // counterparts in the same order. The pairing below needs exactly one counterpart per
            // force.
            var opposingMomentForces = BiaxialInteractionCalculations
                <ConcSect, ConcSectComp, ConcSectProp, ConcMat, SectForce,
                    RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat,
                    SSD, SD, FD, Crits, BarPos, SSCType, ShpType>
                .CreateOpposingMomentForces(forces);
            forces.AddRange(opposingMomentForces);
            var results = interactionSurface.Calculate(forces.ToArray());
            SectDesRuleAnalys analysis = new SectDesRuleAnalys();
            // Loops over the first half only and reads each opposing result at the same offset in
            // the second half. With 3 forces, results holds 6, so index 1 pairs with result 4.
            for (var index = 0; index < results.Count()/2; ++index)
            {
                var result = results[index];
                var opResult = results[results.Count()/2 + index];
                var force = forces[index];
                // The surface strengths are negated to give the minimum and maximum axial
                // capacity, and the name comes from the original section force at the same index.
                var ruleResult = GetAnalysis(
                    concreteSection,
                    -interactionSurface.CompressiveStrength,
                    -interactionSurface.TensileStrength,
                    force,
                    result, opResult, sectionForces[index].Name);
                analysis = analysis.WithAnalysisIncorporated(ruleResult);
            }
            return analysis;
        }
        // The subclass turns one force's result and its opposing-moment result into the rule
        // analysis for that force.
        protected abstract SectDesRuleAnalys GetAnalysis(
            ConcSect concreteSection, double minAxialCapacity, double maxAxialCapacity,
            ForceData criticalForce, ForceResult criticalForceResult, ForceResult opposingMomentCriticalForceResult,
            string forceName);

        public abstract Crit CriteriaType { get; }
        public abstract SSCType CurveType { get; }
    }
}
