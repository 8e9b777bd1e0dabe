/*
 * Checks a reinforced concrete section's ductility by taking, for each applied force, the ratio of
 * neutral-axis depth to effective depth at the strain state the interaction surface gives for that
 * force. Section forces become interaction forces about the surface centroid for the chosen curve
 * type. They are run through the interaction surface the subclass builds, and each result's
 * horizontal projected point feeds NeutralAxisDepthRatio. DesignRatio reduces the ratios to one
 * scaled margin against the subclass's limit, while DesignCheck hands each ratio to the subclass's
 * GetAnalysis and merges the outcomes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BiaxialInteraction;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Surface;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class DuctilityDesignFunction<ConcSect, ConcSectComp, ConcSectProp, ConcMat,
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
        // Returns the largest scaled margin over all forces: each ratio r becomes (r -
        // 0.995·limit)/0.001, so with limit 0.4 a ratio of 0.4 gives (0.4 - 0.398)/0.001 = 2 and a
        // ratio of 0.3 gives -98. With no forces the result stays negative infinity, and a force
        // with no horizontal projected point makes it positive infinity.
        public double DesignRatio(ConcSect concreteSection, RebSect rebarSection,
            IList<SectForce> sectionForces)
        {
            var interactionSurface = InteractionSurface(concreteSection, rebarSection);
            // Only use the positive moments the interaction doesn't care.
            var forces = BiaxialInteractionCalculations
                <ConcSect, ConcSectComp, ConcSectProp, ConcMat, SectForce,
                    RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat,
                    SSD, SD, FD, Crits, BarPos, SSCType, ShpType>
                .CreateForces(concreteSection, sectionForces.ToList(),
                    concreteSection.InteractionSurfaceCentroid(CurveType));

            // The code takes results[i] to belong to forces[i], so the surface must return results
            // in force order.
            var results = interactionSurface.Calculate(forces.ToArray());
            double maxRatio = double.NegativeInfinity;
            for (var i = 0; i < results.Count(); ++i)
            {
                var result = results[i];
                var horizontalForceLimit = result.HorizontalProjectedPoint;
                double neutralAxisDepth;
                double effectiveDepth;
                var ratio = NeutralAxisDepthRatio(concreteSection, rebarSection,
                    forces[i], horizontalForceLimit,
                    out neutralAxisDepth, out effectiveDepth);
                var adjusted = ((ratio - 0.995*NeutralAxisDepthRatioLimit)/0.001);
                maxRatio = Math.Max(maxRatio, adjusted);
            }
            return maxRatio;
        }

        // Builds a strain plane from the surface limit for one force and lets BendingInfo derive
        // the neutral-axis and effective depths. Both out values stay 0 on the early returns,
        // except for the null-limit case, which sets them to infinity.
        protected double NeutralAxisDepthRatio(ConcSect concreteSection, RebSect rebarSection,
            ForceData force, ForceLimit horizontalForceLimit,
            out double neutralAxisDepth, out double effectiveDepth)
        {
            neutralAxisDepth = 0.0;
            effectiveDepth = 0.0;

            // A moment that is zero within the section's small-moment tolerance gives no bending,
            // so the ratio is 0.
            if (force.Mu.ToleranceEquals(0.0,
                BiaxialInteractionCalculations
                    <ConcSect, ConcSectComp, ConcSectProp, ConcMat, SectForce, RebSect, RebSectComp, SectDesSpec,
                        SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat, SSD, SD, FD, Crits, BarPos, SSCType,
                        ShpType>
                    .SmallMomentTolerance(concreteSection, force)))
            {
                return 0;
            }
            // This will be the case when the data is simply pure-axial, and theta is infinite...
            // therefore a neutral axis depth ratio would also be infinite.
            if (horizontalForceLimit == null)
            {
                neutralAxisDepth = double.PositiveInfinity;
                effectiveDepth = double.PositiveInfinity;
                return double.PositiveInfinity;
            }
            var strainDistribution = horizontalForceLimit.StrainDistribution;
            // dt is the negated compression strain limit, and magnitude is -dt over the
            // neutral-axis depth. A limit of -0.003 and a depth of 100 give dt 0.003 and magnitude
            // -0.00003. A zero depth leaves magnitude at 0 instead of dividing by zero.
            var dt = -strainDistribution.CompressionStrainLimit;

            double magnitude = 0.0;
            if (strainDistribution.NeutralAxisDepth != 0.0)
            {
                magnitude = -dt/strainDistribution.NeutralAxisDepth;
            }
            // Theta is the limit angle converted from degrees to radians and negated. The shape is
            // rotated by -theta, so its bounding-box maximum is found in the rotated frame, and
            // that point is then rotated by theta back into section coordinates.
            var theta = -horizontalForceLimit.Theta*Math.PI/180.0;
            // Keeps things positive.
            IShape2D shape = concreteSection.SectionShape.Rotated(-theta);
            var minMax = shape.BoundingBox();
            var topMostPoint = minMax.MaxPoint;
            topMostPoint = topMostPoint.Rotated(theta);
            // For a limit angle of 90 degrees, theta is -π/2, so alpha is about 0 and beta is
            // -magnitude.
            var alpha = magnitude*Math.Cos(theta);
            var beta = magnitude*Math.Sin(theta);

            var strain = new CrossSectionStrain(topMostPoint, dt, alpha, beta);

            IBendingInfo info = new BendingInfo
                <ConcSect, ConcSectComp, ConcSectProp,
                    RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat,
                    SectForce, SSD, SD, FD, Crits, BarPos, SSCType, ShpType>(
                    concreteSection, rebarSection, strain, CurveType);
            // A zero effective depth would divide by zero, so the ratio is reported as infinite.
            if (info.EffectiveDepth == 0.0)
            {
                return double.PositiveInfinity;
            }
            neutralAxisDepth = info.NeutralAxisDepth;
            effectiveDepth = info.EffectiveDepth;
            return info.NeutralAxisDepth/info.EffectiveDepth;
        }

        // Uses the same forces and surface results as DesignRatio, then folds each force's rule
        // analysis into one result, starting from a new analysis. sectionForces[i] is paired with
        // results[i], so the created forces must keep the input order and count.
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
            var results = interactionSurface.Calculate(forces.ToArray());

            SectDesRuleAnalys analysis = new SectDesRuleAnalys();
            for (var i = 0; i < results.Count(); ++i)
            {
                var result = results[i];
                var limit = result.HorizontalProjectedPoint;
                double neutralAxisDepth;
                double effectiveDepth;
                var depthRatio = NeutralAxisDepthRatio(concreteSection, rebarSection,
                    forces[i], limit,
                    out neutralAxisDepth, out effectiveDepth);
                var ruleResult = GetAnalysis(
                    depthRatio, neutralAxisDepth,
                    effectiveDepth, NeutralAxisDepthRatioLimit, CriteriaType, sectionForces[i], includeEquations);
                analysis = analysis.WithAnalysisIncorporated(ruleResult);
            }
            return analysis;
        }

        // Called once on every DesignRatio or DesignCheck call, so the surface is rebuilt each
        // time.
        public abstract InteractionSurface InteractionSurface(ConcSect concreteSection, RebSect rebarSection);

        protected abstract SectDesRuleAnalys GetAnalysis(
            double neutralAxisDepthRatio,
            double neutralAxisDepth, double effectiveDepth, double neutralAxisDepthRatioLimit,
            Crit criterion, SectForce force, bool includeEquations);

        public abstract Crit CriteriaType { get; }
        public abstract SSCType CurveType { get; }
        // Upper bound on neutral-axis depth over effective depth; GetAnalysis receives it as
        // given, and DesignRatio scales it by 0.995.
        public abstract double NeutralAxisDepthRatioLimit { get; }
    }
}
