/*
 * Static helpers that apply the generic designer base to the CSA concrete and rebar types.
 * FrameDesign turns an individual-bar design into per-span lists of cross-section designs at
 * critical frame ratios. BarDetailedDesign goes the other way: it builds individual bar groups
 * from a frame design and finishes by calling TransverseBarDetailedDesign for the stirrup zones.
 * StrengthDesign and StrengthCheck run the generic section design and check with a flexural
 * strength design function. The remaining members are standalone tests and geometry: moment sign,
 * extreme-fibre bending stress against FcMin, a reduced-force cracked strain, a parallel line
 * through a point, and beam-versus-column classification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
  /// <summary>
  /// Closes the generic base over the full set of CSA design, analysis, section, material and enum
  /// types so the generic routines called below work on CSA objects; every member declared here is
  /// static.
  /// </summary>
  internal class CsaDesignerHelper : DesignerHelper<CsaIndividualRebarDesign,
      CsaIndividualRebarGroup, CsaIndividualRebarGeometry, CsaTransverseRebarZone,
      IInternalCsaFrameDesigner, CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec,
      CsaTempSpanDesignSpecData, CsaFrameAnalysis, CsaSpanAnalysis, CsaFrameForceSet,
      CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
      CsaTempFrameDesignSpecData, CsaCrossSectionDesigner, CsaCrossSectionDesign,
      CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis,
      CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
      CsaConcreteSectionComponent, CsaConcreteSectionProperties,
      CsaConcreteMaterial, CsaRebarSection, CsaRebarSectionComponent,
      CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
      CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData,
      IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError,
      CsaWarning, CsaCriterion, CsaCriteria, BarPosition, CsaSpanSegmentData,
      CsaSpanData, CsaFrameData, CsaAnalysisResult, CsaResultName,
      StressStrainCurveType, DesignRule, CsaShapeType, HookType>
  {
    /// <summary>
    /// Collects the out-parameter overload's designed rebar, errors and warnings into a single
    /// CsaCrossSectionDesign.
    /// </summary>
    public static CsaCrossSectionDesign GenericDesign(CsaConcreteSection concreteSection,
        CsaRebarSection fixedRebar,
        IEnumerable<CsaCrossSectionForce> sectionForces,
        CsaCrossSectionDesignSpec crossSectionDesignSpec,
        CsaTempCrossSectionDesignSpecData designData,
        IInternalCsaDesignFunction designFunction)
    {
      CsaRebarSection designedRebar; IList<CsaError> errors; IList<CsaWarning> warnings;
      
      GenericDesign(concreteSection, fixedRebar, sectionForces, crossSectionDesignSpec,
          designData, designFunction, out designedRebar, out errors, out warnings);
      return new CsaCrossSectionDesign(designedRebar, errors, warnings);
    }

    public static CsaFrameDesign FrameDesign(CsaIndividualRebarDesign rebarDesign,
        CsaFrame frame)
    {
      // Frame ratios carry the span index in their integer part and the position within that span
      // in their fraction, so 1.25 is a quarter of the way along span 1.
      var spanRatios = CriticalFrameRatios(rebarDesign, frame);

      CsaCode code = CsaCode.Instance();

      var spanDesigns = new List<CsaSpanDesign>();

      // These out buffers are overwritten by every CalcRebarComponentInfo call and only read
      // straight after it, so sharing them across groups and ratios carries no data between
      // iterations.
      List<List<double>> barDiameters = null, areas = null; List<List<IPoint2D>> locations = null;
      bool bMismatch = false;

      for (int iSpan = 0; iSpan < frame.Spans.Count; iSpan++)
      {
        var spanDesign = new CsaSpanDesign();
               
        // The range is inclusive at both ends, so a ratio exactly on a span boundary such as 1.0
        // is used by span 0 (local 1.0) and span 1 (local 0.0), giving each span a section at its
        // end.
        foreach (var frameRatio in spanRatios.Where(x => x >= iSpan && x <= iSpan + 1).ToList())
        {
          var spanRatio = (double)frameRatio;
          var transverseZone = rebarDesign.TransverseZoneAtFrameRatio(spanRatio);

          code.RequestedExtensionLength(frame.Spans[iSpan].ConcreteSections[0] as CsaConcreteSection,
              rebarDesign, spanRatio);

          // Mismatches are ORed over all rebar groups, so a duplicate in any one group yields a
          // single warning for the whole section at this ratio.
          bool mismatchEncountered = false;
          var rebarComponents = new List<CsaRebarSectionComponent>();
          for (int iRebar = 0; iRebar < rebarDesign.RebarGroups.Count; iRebar++)
          {
            var rebarGroup = rebarDesign.RebarGroups[iRebar] as CsaIndividualRebarGroup;
            CalcRebarComponentInfo(frame, rebarDesign, rebarGroup, spanRatio, code,
                out barDiameters, out areas, out locations, out bMismatch);
            mismatchEncountered = mismatchEncountered | bMismatch;

            for (int iGeom = 0; iGeom < locations.Count; iGeom++)
            {
              // Geometries with no bar locations at this ratio are skipped, so the section holds
              // components only for bars that are present there.
              if (locations[iGeom].Count > 0)
              {
                CsaRebarSectionComponent rebarComponent =
                    new CsaRebarSectionComponent(locations[iGeom], areas[iGeom],
                        new CsaCriteria(),
                        barDiameters[iGeom], new CsaCriteria(),
                        rebarGroup.RebarType, rebarGroup.Position, rebarGroup.DesignSpec);

                rebarComponents.Add(rebarComponent);
              }
            }
          }

          CsaRebarSection rebarSection;
          // With no transverse zone at this ratio the section holds only longitudinal components.
          // Otherwise the zone's rebar, maximum spacing and type list are passed for both
          // directions, and only the density arrays differ between X and Y.
          if (transverseZone == null)
          {
            rebarSection = new CsaRebarSection(rebarComponents);
          }
          else
          {
            double[] asvDensityX = transverseZone.AsvDensityX.ToArray();
            double[] asvDensityY = transverseZone.AsvDensityY.ToArray();
            // The transverse types are enum values converted to ints for the rebar section
            // constructor.
            int[] transverseType = transverseZone.TransverseType.Cast<int>().ToArray();

            rebarSection = new CsaRebarSection(rebarComponents, transverseZone.Rebar,
                transverseZone.Rebar, asvDensityX, asvDensityY,
                transverseZone.MaxSpacing, transverseZone.MaxSpacing,
                transverseType, transverseType);
          }

          var errors = new List<CsaError>();
          var warnings = new List<CsaWarning>();
          if (mismatchEncountered)
          {
            warnings.Add(CsaWarning.DuplicateBarsEncounteredAtRebarSection);
          }

          var sectionDesign = new CsaCrossSectionDesign(rebarSection, errors, warnings);
          // Subtracting the span index gives the local ratio, e.g. 1.25 - 1 = 0.25, and snapping
          // lets the exact Contains test match the span's stored section ratios.
          var span = SpanRatioTools.SnapSpanRatio(spanRatio - iSpan);
          bool criticalSection = frame.Spans[iSpan].SectionSpanRatios.Contains(span);

          spanDesign.AddSectionDesign(sectionDesign, span, criticalSection);
        }
        // Called once every section of the span has been added, before the span design is stored.
        spanDesign.FinishedBuilding();
        spanDesigns.Add(spanDesign);
      }

      return new CsaFrameDesign(spanDesigns);
    }

    /// <summary>
    /// Computes region data once, then for each region gets parallel detailing lists; entry i of
    /// every list becomes one zone, so all of them must be at least as long as positions. Each zone
    /// gets one-element density and type arrays.
    /// </summary>
    public static List<CsaTransverseRebarZone> TransverseBarDetailedDesign(
        CsaFrameDesign rebarDesign)
    {
      List<double> spanStops, transverseDiameters, transverseSpacings, endPositions, sectionRatios;
      CalcTransverseBarRegionInfo(rebarDesign, out spanStops, out transverseDiameters,
          out transverseSpacings,
          out endPositions, out sectionRatios);
      var zones = new List<CsaTransverseRebarZone>();

      List<double> positions = null, extensionLengths = null, asvDensityX = null, asvDensityY = null;
      List<CsaIndividualRebarSection> sections = null;
      List<double> zoneStops = null;
      List<int> transverseTypes = null;
      for (int iSpan = 0; iSpan < spanStops.Count; iSpan++)
      {
        CalcRegionTransverseBarDetailingInfo(rebarDesign, sectionRatios, spanStops[iSpan],
            transverseDiameters[iSpan], transverseSpacings[iSpan],
            endPositions[iSpan], out positions,
            out extensionLengths, out asvDensityX, out asvDensityY, out sections,
            out transverseTypes, out zoneStops);

        for (int i = 0; i < positions.Count; i++)
        {
          var asvX = new[] { asvDensityX[i] };
          var asvY = new[] { asvDensityY[i] };
          var rebarArray = new[] { transverseTypes[i] };
          CsaTransverseRebarZone zone = new CsaTransverseRebarZone(positions[i], extensionLengths[i],
              asvX, asvY, rebarArray, zoneStops[i], sections[i]);
          zones.Add(zone);
        }
      }

      return zones;
    }

    /// <summary>
    /// Builds one individual rebar group per detailing region for each distinct rebar design spec,
    /// then adds transverse zones derived from the same frame design.
    /// </summary>
    public static CsaIndividualRebarDesign BarDetailedDesign(
        CsaFrame frame,
        CsaFrameDesign rebarDesign,
        CsaFrameDesignSpec designSpec,
        double continuousBarFraction)
    {
      CsaCode code = CsaCode.Instance();
      // hookIndex holds the integer value of every HookType member in the order Enum.GetValues
      // returns them, so the detailing step can work with hooks as ints.
      Array hookEnumerators = Enum.GetValues(typeof(HookType));
      var hookIndex = new List<int>(hookEnumerators.Length);
      foreach (HookType hookType in hookEnumerators) { hookIndex.Add((int)hookType); }

      List<double> regionStarts = null, regionStops = null; List<int> maxBarsPerRegion = null;
      List<double> regionPadding = null, frameRatios = null;
      CsaIndividualRebarSection barSection = null;
      List<IPoint2D> locations = null;
      List<double> areas = null, barDiameters = null;
      List<int> hookStart = null, hookEnd = null;

      var allRebarDesignSpecs = DistinctRebarDesignSpecs(rebarDesign);
      var rebarGroups = new List<CsaIndividualRebarGroup>();
      foreach (IInternalCsaRebarDesignSpec rebarDesignSpec in allRebarDesignSpecs)
      {
        CalcBarRegionInfo(frame, rebarDesignSpec, rebarDesign, out regionStarts, out regionStops,
            out maxBarsPerRegion, out regionPadding, out frameRatios);
        for (int i = 0; i < regionStarts.Count; i++)
        {
          CalcRegionBarDetailingInfo(frameRatios, regionStarts[i], regionStops[i],
              maxBarsPerRegion[i], regionPadding[i],
              frame, rebarDesign, rebarDesignSpec, code, hookIndex, continuousBarFraction, 
              out locations, out areas, out barDiameters, out hookStart,
              out hookEnd, out barSection);
          
          var rebarGeometries = new List<CsaIndividualRebarGeometry>();
          // The per-bar lists are read in parallel up to areas.Count, so locations, diameters and
          // both hook lists must be at least that long; the hook ints are converted back to
          // HookType here.
          for (int iBar = 0; iBar < areas.Count; iBar++)
          {
            var rebarGeometry = new CsaIndividualRebarGeometry(locations[iBar], areas[iBar],
                barDiameters[iBar], (HookType)hookStart[iBar], (HookType)hookEnd[iBar]);

            rebarGeometries.Add(rebarGeometry);
          }
          var rebarGroup = new CsaIndividualRebarGroup(rebarGeometries, barSection,
            (BarPosition)rebarDesignSpec.BarPosition, rebarDesignSpec);
          rebarGroups.Add(rebarGroup);
        }
      }
      var transverseZones = TransverseBarDetailedDesign(rebarDesign);

      return new CsaIndividualRebarDesign(rebarGroups, transverseZones);
    }

    /// <summary>
    /// Designs flexural rebar at one section. When a working design exists, its rebar is merged
    /// with the fixed rebar so the new design starts from both; without one, only the fixed rebar
    /// is used.
    /// </summary>
    public static CsaCrossSectionDesign StrengthDesign(CsaConcreteSection concreteSection,
        CsaRebarSection fixedRebar,
        CsaCrossSectionDesign workingDesign,
        IEnumerable<CsaCrossSectionForce> forces,
        CsaCrossSectionDesignSpec designSpec,
        CsaTempCrossSectionDesignSpecData designData,
        CsaCriterion criterion = CsaCriterion.c10_1)
    {
      CsaFlexuralStrengthDesignFunction designFunction =
        new CsaFlexuralStrengthDesignFunction(criterion);
      CsaRebarSection previouslyDesignedRebar;
      if (workingDesign != null)
      {
        previouslyDesignedRebar = (CsaRebarSection)workingDesign.Rebar.WithOtherRebarAdded(fixedRebar);
      }
      else
      {
        previouslyDesignedRebar = fixedRebar;
      }

      // ToList materialises the force sequence once before it goes to the generic design.
      return GenericDesign(concreteSection, previouslyDesignedRebar, forces.ToList(), designSpec,
        designData, designFunction);
    }

    /// <summary>
    /// Checks existing rebar with the same flexural design function type that StrengthDesign uses,
    /// under the given criterion.
    /// </summary>
    public static CsaCrossSectionDesignRuleAnalysis StrengthCheck(
        CsaConcreteSection concreteSection,
        CsaRebarSection rebar,
        IList<CsaCrossSectionForce> forces,
        bool includeEquations,
        CsaCriterion criterion = CsaCriterion.c10_1)
    {
      CsaFlexuralStrengthDesignFunction designFunction =
        new CsaFlexuralStrengthDesignFunction(criterion);
      return GenericCheck(concreteSection, rebar, forces, designFunction, includeEquations);
    }

    /// <summary>
    /// Compares the uncracked extreme-fibre stress M·c/I with FcMin scaled by 0.001 and reports
    /// true only when the stress is strictly greater. A zero moment gives zero stress, which never
    /// passes a non-negative threshold.
    /// </summary>
    public static bool HasSignificantBending(CsaConcreteSection concreteSection,
        CsaCrossSectionForce force, bool aboutXAxis)
    {
      double fcMin = concreteSection.SectionProperties.FcMin * 0.001;

      double sectionBending = aboutXAxis ? force.Mx : force.My;
      double ExX = aboutXAxis ? concreteSection.SectionProperties.Ixx : concreteSection.SectionProperties.Iyy;
      var boundingBox = concreteSection.SectionShape.BoundingBox();
      double distToEdge = 0;

      // For either moment sign the edge distance is picked so that it has the same sign as the
      // moment, which makes the stress positive; e.g. a negative Mx uses centroid Y minus max Y,
      // which is also negative.
      if (aboutXAxis)
      {
        if (sectionBending >= 0)
        {
          distToEdge = concreteSection.SectionProperties.Centroid.Y - boundingBox.MinPoint.Y;
        }
        else
        {
          distToEdge = concreteSection.SectionProperties.Centroid.Y - boundingBox.MaxPoint.Y;
        }
      }
      else
      {
        if (sectionBending >= 0)
        {
          distToEdge = boundingBox.MaxPoint.X - concreteSection.SectionProperties.Centroid.X;
        }
        else
        {
          distToEdge = boundingBox.MinPoint.X - concreteSection.SectionProperties.Centroid.X;
        }
      }

      // For example, M = 100, c = 250 and I = 1e6 give 0.025, which passes a threshold of 0.02
      // (FcMin = 20).
      double extremeFibreStress = sectionBending * distToEdge / ExX;

      return extremeFibreStress > fcMin;
    }

    /// <summary>
    /// Zero moment counts as positive, matching the &gt;= 0 branches in HasSignificantBending.
    /// </summary>
    public static bool PositiveMoment(CsaCrossSectionForce force, bool aboutXAxis)
    {
      if (aboutXAxis)
      {
        return force.Mx >= 0;
      }
      else
      {
        return force.My >= 0;
      }
    }

    public static CrossSectionStrain SlightlyReducedCrackedEquilibriumStrain(
        CsaConcreteSection concreteSection,
        CsaRebarSection rebarSection, CsaCrossSectionForce sectionForce,
        StressStrainCurveType sscType)
    {
      // Axial force and both moments are scaled to 96 %, e.g. Mx 100 becomes 96, while shears and
      // torsion are passed through unchanged.
      double factor = 0.96;
      CsaCrossSectionForce reducedForce = new CsaCrossSectionForce("Reduced Force",
        sectionForce.ForceLocation, factor * sectionForce.Pz, factor * sectionForce.Mx,
        factor * sectionForce.My, sectionForce.Vy, sectionForce.Vx, sectionForce.Tz);

      return CrackedEquilibriumStrain(concreteSection, rebarSection, reducedForce, sscType);
    }

    /// <summary>
    /// Moves the segment sideways by the point's distance from its unbounded line, so the result
    /// keeps its length and direction and lies on the parallel line through the point.
    /// </summary>
    public static ILineSegment2D ParallelLineToLineSegmentThroughGivenPoint(
      ILineSegment2D lineSegment, IPoint2D point)
    {
      double distance = lineSegment.DistanceUnbounded(point);
      IVector2D vector = Create.Vector2D(lineSegment.StartPoint, point);
      double sign = 1.0;
      // The sign comes from which side of the segment the point lies on: it is positive when the
      // start-to-point vector points the same way as the counter-clockwise unit vector, and
      // negative otherwise.
      if (vector.DotProduct(lineSegment.UnitVectorCCW()) < 0) { sign = -1.0; }
      IVector2D translationVector = lineSegment.UnitVectorCCW().Times(distance * sign);
      return lineSegment.Translated(translationVector);
    }

    /// <summary>
    /// Only beams count as flexural; columns and every other member type return false.
    /// </summary>
    public static bool IsFlexuralMember(MemberType type)
    {
      switch (type)
      {
        case MemberType.Beam:
          return true;
        case MemberType.Column:
          return false;
        default:
          return false;
      }
    }

    /// <summary>
    /// Classifies a section by the member type stored in its span segment data.
    /// </summary>
    public static bool IsFlexuralMember(CsaConcreteSection concreteSection)
    {
      return IsFlexuralMember(concreteSection.SpanSegmentData.SegMemberType);
    }
  }
}
