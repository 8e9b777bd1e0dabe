/*
 * Adds NBR-specific static helpers on top of the generic DesignerHelper base. StrengthDesign and
 * StrengthCheck both choose an ultimate-limit-state stress-strain curve from the first force's
 * loading type and build an NbrFlexuralStrengthDesignFunction for the given criterion. They then
 * hand off to the base's GenericDesign or GenericCheck. The bending helpers derive their answers
 * from the base's gross equilibrium strain and gross concrete stress. The remaining methods are
 * range warnings and small geometry or member-type tests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
{
    [Category("NBR_6118_07")]
    [Serializable]
    internal class NbrDesignerHelper :
        DesignerHelper<NbrIndividualRebarDesign, NbrIndividualRebarGroup, NbrIndividualRebarGeometry, NbrTransverseRebarZone,
            IInternalNbrFrameDesigner, NbrFrameDesign, NbrSpanDesign, NbrSpanDesignSpec, NbrTempSpanDesignSpecData,
            NbrFrameAnalysis, NbrSpanAnalysis, NbrFrameForceSet, NbrFrameForce, NbrFrame, NbrSpan, NbrSpanSegment,
            NbrFrameDesignSpec, NbrTempFrameDesignSpecData, NbrCrossSectionDesigner, NbrCrossSectionDesign,
            NbrCrossSectionAnalysis, NbrCrossSectionDesignRuleAnalysis, NbrCrossSectionForceSet, NbrCrossSectionForce,
            NbrConcreteSection, NbrConcreteSectionComponent, NbrConcreteSectionProperties, NbrConcreteMaterial,
            NbrRebarSection, NbrRebarSectionComponent, NbrIndividualRebarSection, NbrRebarMaterial,
            NbrCrossSectionDesignSpec, NbrTempCrossSectionDesignSpecData, IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData,
            INbrDesignFunction, NbrCode, NbrBendingInfo, NbrError, NbrWarning, NbrCriterion, NbrCriteria, BarPosition, NbrSpanSegmentData,
            NbrSpanData, NbrFrameData, NbrAnalysisResult, NbrResultName, StressStrainCurveType, DesignRule, NbrShapeType, HookType>
    {
        #region strength design stuff

        
        public static NbrCrossSectionDesign StrengthDesign(NbrConcreteSection concreteSection,
                                                           NbrRebarSection fixedRebar,
                                                           NbrCrossSectionDesign workingDesign,
                                                           IList<NbrCrossSectionForce> forces,
                                                           NbrCrossSectionDesignSpec designSpec,
                                                           NbrTempCrossSectionDesignSpecData designData,
                                                           NbrCriterion criterion = NbrCriterion.c17_2_2)
        {
            // The loading type comes from the first force only, and the other forces are not
            // inspected. An empty list falls back to Transient.
            LoadingType loadingType;
            if (forces.Count == 0)
                loadingType = LoadingType.Transient;
            else
            {
                loadingType = forces[0].LoadingType;
            }
            StressStrainCurveType sscType;
            // Any loading type not listed is treated as transient.
            switch (loadingType)
            {
                case LoadingType.Persistent:
                    sscType = StressStrainCurveType.ULSWithPersistentActions;
                    break;
                case LoadingType.Transient:
                    sscType = StressStrainCurveType.ULSWithTransientActions;
                    break;
                case LoadingType.Accidental:
                    sscType = StressStrainCurveType.ULSWithAccidentalActions;
                    break;
                default:
                    sscType = StressStrainCurveType.ULSWithTransientActions;
                    break;
            }
            var designFunction = new NbrFlexuralStrengthDesignFunction(sscType, criterion);
            NbrRebarSection combinedRebar;
            // Merging the working design's rebar with the fixed rebar lets GenericDesign start
            // from both. With no working design, it starts from the fixed rebar alone.
            if (workingDesign != null)
            {
                combinedRebar = (NbrRebarSection)workingDesign.Rebar.WithOtherRebarAdded(fixedRebar);
            }
            else
            {
                combinedRebar = fixedRebar;
            }
            NbrRebarSection rebarSection;
            IList<NbrError> errors;
            IList<NbrWarning> warnings;
            // GenericDesign returns the designed rebar, errors and warnings through out
            // parameters, and these are packed into the result below.
            GenericDesign(concreteSection,
                          combinedRebar,
                          forces,
                          designSpec,
                          designData,
                          designFunction,
                          out rebarSection,
                          out errors,
                          out warnings);
            return new NbrCrossSectionDesign(rebarSection, errors, warnings);
        }

        #endregion

        #region strength check stuff

        public static NbrCrossSectionDesignRuleAnalysis StrengthCheck(NbrConcreteSection concreteSection,
                                                                      NbrRebarSection rebar,
                                                                      IList<NbrCrossSectionForce> forces,
                                                                      bool includeEquations,
                                                                      NbrCriterion criterion =
                                                                          NbrCriterion.c17_2_2)
        {
            // Uses the same loading-type-to-curve mapping as StrengthDesign. An empty force list,
            // or a type that matches no branch, keeps the transient curve.
            var loadingType = LoadingType.Transient;

            if (forces.Count > 0)
                loadingType = forces[0].LoadingType;

            StressStrainCurveType sscType = StressStrainCurveType.ULSWithTransientActions;

            if (loadingType == LoadingType.Transient)
                sscType = StressStrainCurveType.ULSWithTransientActions;
            else if (loadingType == LoadingType.Persistent)
                sscType = StressStrainCurveType.ULSWithPersistentActions;
            else if (loadingType == LoadingType.Accidental)
                sscType = StressStrainCurveType.ULSWithAccidentalActions;

            var designFunction = new NbrFlexuralStrengthDesignFunction(sscType, criterion);
            // includeEquations is passed straight through to GenericCheck.
            return GenericCheck(concreteSection, rebar, forces, designFunction, includeEquations);
        }


        #endregion

        #region general warnings

        public static NbrCrossSectionDesignRuleAnalysis CheckGeneralWarnings(NbrConcreteSection concreteSection,
                                                                             NbrRebarSection rebar)
        {
            var analysis = new NbrCrossSectionDesignRuleAnalysis();
            // Both the maximum and the minimum are tested, so the warning is raised when either
            // extreme falls outside 25 to 50 MPa.
            if (concreteSection.SectionProperties.FcMax > 50 * NbrUnits.MPa ||
                concreteSection.SectionProperties.FcMin < 25 * NbrUnits.MPa)
                analysis.AddWarning(NbrWarning.ConcreteStrengthOutsideAllowedRange);
            // The allowed density range is 2000 to 2800 kg/m³.
            if (concreteSection.SectionProperties.WcMax > 2800 * NbrUnits.KilogramPerCubicMeter ||
                concreteSection.SectionProperties.WcMin < 2000 * NbrUnits.KilogramPerCubicMeter)
                analysis.AddWarning(NbrWarning.ConcreteDensityOutsideAllowedRange);
            // The allowed steel yield strength range is 250 to 600 MPa.
            if (rebar.MaxFy() > 600 * NbrUnits.MPa || rebar.MinFy() < 250 * NbrUnits.MPa)
                analysis.AddWarning(NbrWarning.SteelStrengthOutsideAllowedRange);
            return analysis;
        }

        #endregion

        #region common shear and flexure stuff

        public static bool HasSignificantBending(NbrConcreteSection concreteSection, NbrCrossSectionForce force,
                                                 bool aboutXAxis)
        {
            // A gross stress above 0.05 MPa from the chosen moment alone counts as significant
            // bending.
            double tolerance = 0.05 * NbrUnits.MPa;
            NbrCrossSectionForce principalForce;

            // The test force keeps only the moment about the requested axis. Axial force, shears
            // and the other moment are dropped, so the stress reflects that bending alone.
            if (aboutXAxis)
            {
                principalForce = new NbrCrossSectionForce("Mx", force.ForceLocation, 0, force.Mx, 0, 0, 0, 0,
                                                          force.LoadingType);
            }
            else
            {
                principalForce = new NbrCrossSectionForce("My", force.ForceLocation, 0, 0, force.My, 0, 0, 0,
                                                          force.LoadingType);
            }

            CrossSectionStrain grossStrain = GrossEquilibriumStrain(concreteSection, principalForce);
            double maxGrossConcreteStress;
            double minGrossConcreteStress;
            CalcGrossConcreteStress(concreteSection, grossStrain, out minGrossConcreteStress,
                                    out maxGrossConcreteStress);


            // When the stress test fails, the method falls back to comparing moments: the chosen
            // moment must exceed 1% of the other. For example, Mx = 2 and My = 100 gives 2 > 1, so
            // the result about X is true.
            if (maxGrossConcreteStress > tolerance)
                return true;

            if (aboutXAxis)
                return Math.Abs(force.Mx) > Math.Abs(force.My)*0.01;
            else
                return Math.Abs(force.My) > Math.Abs(force.Mx)*0.01;
        }

        public static StressState TypeOfStress(NbrConcreteSection concreteSection, NbrCrossSectionForce force)
        {
            // The gross strain comes from the full force, axial included.
            CrossSectionStrain grossStrain = GrossEquilibriumStrain(concreteSection, force);
            double ymin, ymax;
            double minConcreteStrain, maxConcreteStrain;
            grossStrain.CalcMinMaxStrain(concreteSection.SectionShape,
                                         out minConcreteStrain, out maxConcreteStrain, out ymin, out ymax);

            // Bending is the default, meaning the concrete strain changes sign across the section.
            // Only a minimum strain above zero (all tension) or a maximum below zero (all
            // compression) changes the result.
            StressState state = StressState.Bending;

            if (minConcreteStrain > 0.0)
                state = StressState.Tension;
            if (maxConcreteStrain < 0.0)
                state = StressState.Compression;

            return state;
        }

        public static double ServiceAxial(NbrCrossSectionForce force)
        {
            // Divides Pz by 1.4. For example, Pz = -140 gives -100.
            return force.Pz/1.4;
        }

        /// <summary>
        /// Gets the bending moment that would produce zero stress at the most tensile concrete face,
        /// based on the gross force and gross section capacity (not reduced by cracking).
        /// </summary>
        public static double ZeroTensionFaceStressMoment(NbrConcreteSection concreteSection, NbrCrossSectionForce force)
        {
            // The method continues only when the service axial force is negative and at least one
            // moment is non-zero; otherwise the result is 0.
            if (ServiceAxial(force) >= 0)
                return 0;
            if (force.Mx == 0 && force.My == 0)
                return 0;

            // Although named "Axial", this force carries only Mx and My with Pz set to zero. The
            // gross stress below therefore comes from bending alone.
            NbrCrossSectionForce axialForce = new NbrCrossSectionForce("Axial", force.ForceLocation, 0, force.Mx, force.My, 0, 0, 0,
                                                          force.LoadingType);
            CrossSectionStrain crackedStrain = GrossEquilibriumStrain(concreteSection, axialForce);
            double minGrossConcreteStress;
            double maxGrossConcreteStress;
            CalcGrossConcreteStress(concreteSection, crackedStrain, out minGrossConcreteStress, out maxGrossConcreteStress);
            double concreteStressFromAxial = ServiceAxial(force)/concreteSection.SectionProperties.Ac;
            // The moment is scaled until the maximum bending stress equals the axial stress. For
            // example, an axial stress of -1000 against a maximum bending stress of 2000 gives a
            // factor of 0.5. With Mx = 30 and My = 40, the resultant of 50 becomes 25.
            double scaleFactor = -concreteStressFromAxial/maxGrossConcreteStress;
            double mzr = Math.Sqrt(force.Mx * force.Mx + force.My * force.My) * scaleFactor;
            return mzr;
        }
        
        public static bool PositiveMoment(NbrCrossSectionForce force, bool aboutXAxis)
        {
            // A zero moment counts as positive.
            if (aboutXAxis)
                return force.Mx >= 0;
            else
                return force.My >= 0;
        }

        public static CrossSectionStrain SlightlyReducedCrackedEquilibriumStrain(NbrConcreteSection concreteSection,
                                                                                             NbrRebarSection rebarSection,
                                                                                             NbrCrossSectionForce sectionForce,
                                                                                             StressStrainCurveType sscType)
        {
            // Pz, Mx and My are multiplied by 0.96 while the shears and torsion stay unchanged.
            // For example, Mx = 100 becomes 96. The reduced force is then passed to the base's
            // CrackedEquilibriumStrain.
            double reductionCoefficient = 0.96;
            NbrCrossSectionForce forceReduced = new NbrCrossSectionForce("Reduced Force", sectionForce.ForceLocation,
                                                                 sectionForce.Pz*reductionCoefficient, 
                                                                 reductionCoefficient*sectionForce.Mx, 
                                                                 reductionCoefficient*sectionForce.My, 
                                                                 sectionForce.Vy, sectionForce.Vx, sectionForce.Tz, 
                                                                 sectionForce.LoadingType);
            return CrackedEquilibriumStrain(concreteSection, rebarSection, forceReduced, sscType);
        }

        public static ILineSegment2D ParallelLineToLineSegmentThroughGivenPoint(ILineSegment2D lineSegment,
                                                                                  IPoint2D point)
        {
            // The unsigned distance to the infinite line is signed by the side of the line the
            // point lies on, tested against the counter-clockwise unit normal.
            double dist = lineSegment.DistanceUnbounded(point);
            IVector2D delta = Create.Vector2D(lineSegment.StartPoint, point);
            double dir = 1.0;
            if (delta.DotProduct(lineSegment.UnitVectorCCW()) < 0.0)
                dir = -1.0;
            // Translating by the signed distance along that normal gives a segment with the same
            // direction and length that lies on the line through the point.
            IVector2D vector = lineSegment.UnitVectorCCW().Times(dist*dir);
            return lineSegment.Translated(vector);
        }

        public static bool VerticalCurveSegment(ICurve2D curveSegment)
        {
            const double smallNumber = .0001;
            bool vertical = false;
            if (curveSegment != null)
            {
                // The tolerance is relative to the segment length. For example, a length of 2
                // gives a tolerance of 0.0002 on the x difference between the ends. A null curve
                // is reported as not vertical.
                double tol = smallNumber * curveSegment.Length();
                vertical = Math.Abs(curveSegment.StartPoint.X - curveSegment.EndPoint.X) < tol;
            }
            return vertical;
        }

        public static bool IsFlexuralMember(NbrConcreteSection concreteSection)
        {
            // Only beams count as flexural members. Columns and every other member type return
            // false.
            switch (concreteSection.SpanSegmentData.SegMemberType)
            {
            case MemberType.Beam:
                return true;
            case MemberType.Column:
                return false;
            default:
                return false;
            }
        }

        #endregion
    }
}
