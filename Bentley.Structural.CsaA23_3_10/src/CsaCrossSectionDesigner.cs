/*
 * Implements per-criterion designers for concrete cross sections, each deriving from an abstract
 * base that closes the generic core designer over the Csa types and maps the design rule to a
 * stress-strain curve type. Each concrete designer passes a criterion, a pass number and a rule to
 * the base, then overrides two hooks: InternalDesign returns the reinforcement a criterion adds,
 * and InternalAnalyze returns a rule analysis that compares provided quantities with limits.
 * Several criteria only check, so their design hook returns an empty design. Designers keep no
 * state between calls beyond what the constructor passes to the base.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.ConcreteDesignCore;


namespace Bentley.Structural.CsaA23_3_10
	{
	// used by more than one rule
	internal abstract class CsaCrossSectionDesigner
		:
		CrossSectionDesigner<CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis, CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaCrossSectionForce, CsaCrossSectionForceSet, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult, CsaError, CsaWarning, CsaCriterion, CsaCriteria, CsaResultName, StressStrainCurveType, DesignRule, CsaShapeType>
		{
		protected CsaCrossSectionDesigner(CsaCriterion criterion, int designPass, DesignRule designRule)
			:
			base(criterion, designPass, designRule)
			{
			}

		/// <summary>
		/// Returns Service only for DesignRule.ServiceDesign; minimum, strength, ductility and any
		/// other rule all map to Strength.
		/// </summary>
		protected StressStrainCurveType GetCurveType()
			{
			switch (Rule)
				{
				case DesignRule.ServiceDesign:
					return StressStrainCurveType.Service;
				case DesignRule.MinimumDesign:
					return StressStrainCurveType.Strength;
				case DesignRule.StrengthDesign:
					return StressStrainCurveType.Strength;
				case DesignRule.DuctilityDesign:
					return StressStrainCurveType.Strength;
				default:
					return StressStrainCurveType.Strength;
				}
			}
		}

	/// <summary>
	/// Designs and checks criterion c10_5_2 through a ductility design function whose strain limit
	/// is built from the largest yield strength in play.
	/// </summary>
	internal class Csa_10_5_2_SectionDesigner
		:
		CsaCrossSectionDesigner
		{
		public Csa_10_5_2_SectionDesigner()
			:
			base(CsaCriterion.c10_5_2, 5, DesignRule.DuctilityDesign)
			{
			}

		/// <summary>
		/// Merges the working design's rebar with the fixed rebar before sizing, so the yield
		/// strength and the generic design both see everything already placed; when both are null
		/// the strength comes from the spec alone.
		/// </summary>
		protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
		{
			CsaRebarSection workingRebar = fixedRebar;
			// presently in the Bentley.Structural.ConcreteDesignCore.CrossSectionDesigner the working 
			// design is added initially.  This isn't a problem since there is no criteria based 
			// reinforcement that could be selected for a zone that would be larger than the working design
			if(workingDesign != null)
				workingRebar = SC.Cast(workingDesign.Rebar.WithOtherRebarAdded(fixedRebar));

			// The larger of the spec's yield strength and the placed rebar's yield strength
			// governs, so a stronger bar already present lowers the strain limit below.
			double todayFy = designSpec.MaxFy(designData);
			if(workingRebar != null)
				todayFy = Math.Max(todayFy, workingRebar.MaxFy());

			// Strain limit is 700 / (700 + fy in MPa); for fy = 400 MPa this gives 700 / 1100 ≈
			// 0.636, and a higher fy gives a smaller value.
			double rSuStrain = 700.0 / (700.0 + todayFy * CsaUnits.ToMPa);
			IInternalCsaDesignFunction todayDesignFunction = new CsaDuctilityDesignFunction(rSuStrain);

			// The generic helper does the sizing; this method only chooses the rebar it starts
			// from and the design function.
			CsaCrossSectionDesign workingDesign2 = CsaDesignerHelper.GenericDesign(concreteSection, workingRebar, forces, designSpec, designData, todayDesignFunction);

			return workingDesign2;
			}

		/// <summary>
		/// Uses only the analysed rebar's yield strength, with the same 700 / (700 + fy) limit as
		/// InternalDesign, then hands the check to the generic helper.
		/// </summary>
		protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
			{
			double fy = rebar.MaxFy();
			double epsilonSU = 700.0 / (700.0 + fy * CsaUnits.ToMPa);
			IInternalCsaDesignFunction designFunction = new CsaDuctilityDesignFunction(epsilonSU);

			return DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup, CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner, CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis, CsaSpanAnalysis, CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec, CsaTempFrameDesignSpecData, CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion, CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult, CsaResultName, StressStrainCurveType, DesignRule, CsaShapeType, HookType>.GenericCheck(concreteSection, rebar, forces, designFunction, includeEquations);
			}
		}

	/// <summary>
	/// Designs for criterion c10_5_1_1 by turning each significant bending force into a
	/// cracking-moment force and running a strength design or check on those forces instead of the
	/// applied ones.
	/// </summary>
	internal class Csa_10_5_1_1_SectionDesigner
		:
		CsaCrossSectionDesigner
		{
		/// <summary>
		/// Default constructor; the second constructor lets a derived designer reuse the logic
		/// under its own criterion.
		/// </summary>
		public Csa_10_5_1_1_SectionDesigner()
			:
			this(CsaCriterion.c10_5_1_1, 2, DesignRule.MinimumDesign)
			{
			}

		public Csa_10_5_1_1_SectionDesigner(CsaCriterion criterion, int designPass, DesignRule designRule)
			:
			base(criterion, designPass, designRule)
			{
			}


		/// <summary>
		/// Builds a force that holds only 1.2 times the governing cracking value about one axis,
		/// located at the section centroid; derived designers override this to limit it.
		/// </summary>
		protected virtual CsaCrossSectionForce DesignCrackingMoment(CsaConcreteSection concreteSection, CsaCrossSectionForce sectionForce, bool aboutXAxis)
			{
			// The sign of the applied moment decides which extreme fiber is in tension and the
			// sign of the result.
			bool positive = CsaDesignerHelper.PositiveMoment(sectionForce, aboutXAxis);

			var sectionProperties = concreteSection.SectionProperties;
			// The effective moment of inertia about the chosen axis is used for every component.
			double I = aboutXAxis ? sectionProperties.IxxE : sectionProperties.IyyE;

			// Starts at plus infinity for a positive moment, where the minimum over components is
			// kept, and at minus infinity for a negative moment, where the maximum is kept; if no
			// component qualifies the infinity remains and is scaled by 1.2.
			double fCcr = positive ? Double.PositiveInfinity : Double.NegativeInfinity;
			for(int i = 0; i < concreteSection.ComponentCount; i++)
				{
				CsaConcreteSectionComponent csc = SC.Cast(concreteSection.Component(i));
				CsaConcreteMaterial cmi = SC.Cast(csc.Concrete);

				// Each component uses its own concrete, so a section made of several concretes
				// takes the component that gives the smallest magnitude.
				double fr = CsaCode.FlexuralTensionStrength(cmi.Fc, cmi.Wc);

				Bentley.Structural.GeometryApi1.IBoundingBox2D bb = csc.Shape.BoundingBox();

				// Distance from the centroid to the tension side of the component's bounding box:
				// below the centroid for a positive X moment, above it for a negative one, and to
				// the right or left for Y.
				double distanceFromNA;
				if(aboutXAxis)
					distanceFromNA = positive ? sectionProperties.Centroid.Y - bb.MinPoint.Y : bb.MaxPoint.Y - sectionProperties.Centroid.Y;
				else
					distanceFromNA = positive ? bb.MaxPoint.X - sectionProperties.Centroid.X : sectionProperties.Centroid.X - bb.MinPoint.X;

				// A component lying wholly on the compression side of the centroid has no tension
				// fiber, so it cannot govern and is skipped.
				if(distanceFromNA <= 0)
					continue;

				double sign = positive ? 1 : -1;

				// Value for this component is sign × fr × I / (Ec × distance); a longer distance
				// or a stiffer concrete gives a smaller magnitude.
				double fCcri = sign * fr * I / (cmi.Ec * distanceFromNA);

				fCcr = positive ? Math.Min(fCcr, fCcri) : Math.Max(fCcr, fCcri);
				}

			// Only the moment about the requested axis is set; axial force, the other moment,
			// shears and torsion are zero.
			if(aboutXAxis)
				return new CsaCrossSectionForce("1.2*Mcr X", sectionProperties.Centroid, 0, 1.2 * fCcr, 0, 0, 0, 0);
			else
				return new CsaCrossSectionForce("1.2*Mcr Y", sectionProperties.Centroid, 0, 0, 1.2 * fCcr, 0, 0, 0);
			}

		/// <summary>
		/// Keeps up to four forces per section: the largest and smallest cracking moments about X
		/// and about Y among the forces that bend significantly.
		/// </summary>
		protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
			{
			// at least one positive bending force is needed to run on this criteria as compression is not a concern,
			// also top and bottom must both be considered
			CsaCrossSectionForce positiveXForce = null;				// resulting in strongest positive moment in x
			CsaCrossSectionForce negativeXForce = null;				// resuting in strongest negative moment in x
			CsaCrossSectionForce positiveYForce = null;				// resulting in strongest positive moment in y
			CsaCrossSectionForce negativeYForce = null;				// resuting in strongest negative moment in y

			foreach(CsaCrossSectionForce section in forces)
				{
				// Forces without significant bending about an axis add nothing for that axis; if
				// no force bends, the list stays empty and the strength design gets no forces.
				if(CsaDesignerHelper.HasSignificantBending(concreteSection, section, true))
					{
					CsaCrossSectionForce fcci = DesignCrackingMoment(concreteSection, section, true);
					// When only one force qualifies it is both the largest and the smallest, so
					// the same object can be added twice below.
					if(positiveXForce == null || fcci.Mx > positiveXForce.Mx)
						positiveXForce = fcci;
					if(negativeXForce == null || fcci.Mx < negativeXForce.Mx)
						negativeXForce = fcci;
					}

				if(CsaDesignerHelper.HasSignificantBending(concreteSection, section, false))
					{
					CsaCrossSectionForce fcci = DesignCrackingMoment(concreteSection, section, false);
					if(positiveYForce == null || fcci.My > positiveYForce.My)
						positiveYForce = fcci;
					if(negativeYForce == null || fcci.My < negativeYForce.My)
						negativeYForce = fcci;
					}
				}

			List<CsaCrossSectionForce> criteriaForces = new List<CsaCrossSectionForce>();
			// It is not known what the strongest factor will be, so they are all added!
			if(positiveXForce != null)
				criteriaForces.Add(positiveXForce);
			if(negativeXForce != null)
				criteriaForces.Add(negativeXForce);
			if(positiveYForce != null)
				criteriaForces.Add(positiveYForce);
			if(negativeYForce != null)
				criteriaForces.Add(negativeYForce);

			// Fixed and working rebar go to the strength design unchanged; only the forces differ
			// from a plain strength design.
			return CsaDesignerHelper.StrengthDesign(concreteSection, fixedRebar, workingDesign, criteriaForces, designSpec, designData, CsaCriterion.c10_5_1_1);
			}

		/// <summary>
		/// Picks the four extreme cracking-moment forces by the same rules as InternalDesign and
		/// runs the strength check on them, so design and check see the same forces.
		/// </summary>
		protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
			{
			CsaCrossSectionDesignRuleAnalysis ruleAnalysis = new CsaCrossSectionDesignRuleAnalysis();

			// at least one positive bending force is needed to run on this criteria as compression is not a concern,
			// also top and bottom must both be considered
			CsaCrossSectionForce positiveXForce = null;				// resulting in strongest positive moment in x
			CsaCrossSectionForce negativeXForce = null;				// resuting in strongest negative moment in x
			CsaCrossSectionForce positiveYForce = null;				// resulting in strongest positive moment in y
			CsaCrossSectionForce negativeYForce = null;				// resuting in strongest negative moment in y

			double maxXAbsorbable = 0;		// positive as of today
			double minXAbsorbable = 0;		// negative as of today
			double maxYAbsorbable = 0;		// positive as of today
			double minYAbsorbable = 0;		// negative as of today

			foreach (CsaCrossSectionForce section in forces)
				{
				if (CsaDesignerHelper.HasSignificantBending(concreteSection, section, true))
					{
					CsaCrossSectionForce fcci = DesignCrackingMoment(concreteSection, section, true);
					if ((positiveXForce == null) || (fcci.Mx > positiveXForce.Mx))
						positiveXForce = fcci;
					if ((negativeXForce == null) || (fcci.Mx < negativeXForce.Mx))
						negativeXForce = fcci;

					maxXAbsorbable = Math.Max(maxXAbsorbable, fcci.Mx);
					minXAbsorbable = Math.Min(minXAbsorbable, fcci.Mx);
					}

				if (CsaDesignerHelper.HasSignificantBending(concreteSection, section, false))
					{
					CsaCrossSectionForce fcci = DesignCrackingMoment(concreteSection, section, false);
					if ((positiveYForce == null) || (fcci.My > positiveYForce.My))
						positiveYForce = fcci;
					if ((negativeYForce == null) || (fcci.My < negativeYForce.My))
						negativeYForce = fcci;

					maxYAbsorbable = Math.Max(maxYAbsorbable, fcci.My);
					minYAbsorbable = Math.Min(minYAbsorbable, fcci.My);
					}
				}

			List<CsaCrossSectionForce> criteriaForces = new List<CsaCrossSectionForce>();
			// It is not known what the strongest factor will be, so they are all added!
			if (positiveXForce != null)
				criteriaForces.Add(positiveXForce);
			if (negativeXForce != null)
				criteriaForces.Add(negativeXForce);
			if (positiveYForce != null)
				criteriaForces.Add(positiveYForce);
			if (negativeYForce != null)
				criteriaForces.Add(negativeYForce);

			// The strength check result is merged into a fresh rule analysis rather than returned
			// directly.
			ruleAnalysis = ruleAnalysis.WithAnalysisIncorporated(CsaDesignerHelper.StrengthCheck(concreteSection, rebar, criteriaForces, includeEquations, CsaCriterion.c10_5_1_1));

			return ruleAnalysis;
			}
		}


	/// <summary>
	/// Runs the c10_5_1_1 logic under c10_5_1_1_10_5_1_3, with the cracking-moment force capped by
	/// 4/3 of the applied moment.
	/// </summary>
	internal class Csa_10_5_1_1_10_5_1_3_SectionDesigner
		:
		Csa_10_5_1_1_SectionDesigner
		{
		public Csa_10_5_1_1_10_5_1_3_SectionDesigner()
			:
			base(CsaCriterion.c10_5_1_1_10_5_1_3, 2, DesignRule.MinimumDesign)
			{
			}

		/// <summary>
		/// For example, if the base gives 1.2Mcr = 120 about X and the applied Mx is 60, the cap is
		/// 80 and 80 is returned; with an applied Mx of 100 the cap is 133.3 and 120 is kept.
		/// </summary>
		protected override CsaCrossSectionForce DesignCrackingMoment(CsaConcreteSection concreteSection, CsaCrossSectionForce sectionForce, bool aboutXAxis)
			{
			CsaCrossSectionForce csfNormal = base.DesignCrackingMoment(concreteSection, sectionForce, aboutXAxis);
			double ratio = 1.3333333333333333;

			// For the axis not being designed the cap is plus infinity, so Math.Min leaves the
			// base value (zero) unchanged.
			double altXMoment = aboutXAxis ? sectionForce.Mx * ratio : Double.PositiveInfinity;
			double altYMoment = !aboutXAxis ? sectionForce.My * ratio : Double.PositiveInfinity;

			double limitedMx;
			// For a negative cap Math.Max keeps the value nearer zero, which mirrors the Math.Min
			// used for positive moments.
			if (altXMoment < 0)
				limitedMx = Math.Max(csfNormal.Mx, altXMoment);
			else
				limitedMx = Math.Min(csfNormal.Mx, altXMoment);

			double limitedMy;
			if (altYMoment < 0)
				limitedMy = Math.Max(csfNormal.My, altYMoment);
			else
				limitedMy = Math.Min(csfNormal.My, altYMoment);

			// Location, axial force, shears and torsion are copied from the base force; only the
			// two moments are replaced.
			return new CsaCrossSectionForce("Limited Mcr Design Force", csfNormal.ForceLocation, csfNormal.Pz, limitedMx, limitedMy, csfNormal.Vy, csfNormal.Vx, csfNormal.Tz);
			}
		}


	/// <summary>
	/// Handles criterion c10_9_1: designs rebar up to 1% of the concrete area and checks the
	/// developed tension area against that amount.
	/// </summary>
	internal class Csa_10_9_1_SectionDesigner
		:
		CsaCrossSectionDesigner
		{
		public Csa_10_9_1_SectionDesigner()
			:
			base(CsaCriterion.c10_9_1, 0, DesignRule.MinimumDesign)
			{
			}

		protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> force, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
			{
			// Target is 1% of Ac; for Ac = 160000 it is 1600.
			double ag = concreteSection.SectionProperties.Ac * 0.01;						// The 'minimum' reinforcement meaning ignore future additional reinforcement needed
			// Starts from an empty section so fixed and working rebar can be summed whichever of
			// them is null.
			CsaRebarSection rebar = new CsaRebarSection();									// not created by the passed in designSpec
			if(fixedRebar != null)
				rebar = SC.Cast(rebar.WithOtherRebarAdded(fixedRebar));
			if(workingDesign != null)
				rebar = SC.Cast(rebar.WithOtherRebarAdded(SC.Cast(workingDesign.Rebar)));
			double astv = rebar.TotalAsDevTension;
			// Rebar already placed counts toward the 1%; with 1000 placed the shortfall is 600,
			// and it is clamped at zero when the placed rebar already exceeds the target.
			ag -= astv;
			ag = Math.Max(ag, 0);

			List<int> desiredIndexes = designSpec.DesignGroupIndexes();
			// Only the first design group index is used; an empty index list throws on this
			// access.
			int grpIndx = desiredIndexes[0];
			var designs = designSpec.RebarDesignSpecs(grpIndx);
			// The shortfall is split equally over the group's rebar specs, so 600 over 4 specs
			// gives 150 each; with no specs the loop below does not run and no component is
			// created.
			double eachAcrossCount = ag / designs.Count;

			List<CsaRebarSectionComponent> comps = new List<CsaRebarSectionComponent>(1);
			foreach(IInternalCsaRebarDesignSpec inner in designs)
				{
				int specIndex = designSpec.IndexForRebarDesignSpec(inner);
				CsaTempRebarDesignSpecData csaTempRebarDesignSpecData = designData.RebarDesignSpecData(specIndex);
				// The same share is passed in both area slots, each tagged with this designer's
				// criterion.
				comps.AddRange(inner.CreateRebarSectionComponent(eachAcrossCount, new CsaCriteria(Criterion), eachAcrossCount, new CsaCriteria(Criterion), csaTempRebarDesignSpecData));
				}

			// The result holds only the new components; fixed and working rebar are not included
			// in the returned design.
			CsaRebarSection rebarSection = new CsaRebarSection(comps);
			CsaCrossSectionDesign csection = new CsaCrossSectionDesign(rebarSection);
			return csection;
			}

		/// <summary>
		/// Compares the developed tension area with 1% of Ac, with plus infinity in the third slot;
		/// this check always uses 1% regardless of rebar already counted in design.
		/// </summary>
		protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> force, double spanRatio, bool includeEquations)
			{
			double ag = concreteSection.SectionProperties.Ac * 0.01;						// 1.0%
			double astDev = rebar.TotalAsDevTension;										// developed tension combined area

			CsaCrossSectionDesignRuleAnalysis ruleAnalysis = new CsaCrossSectionDesignRuleAnalysis();
			CsaAnalysisResult ar;
			if(includeEquations)
				{
				// The equation text shows the actual ratio As / Ac to three decimals beside the
				// 0.01 limit.
				string criterion = "As / Ag ≥ 0.01 (10.9.1)";
				object[] parameters = new object[] { astDev, concreteSection.SectionProperties.Ac, astDev / concreteSection.SectionProperties.Ac };
				string equation = string.Format("{0:F2} / {1:F2} = {2:F3} ≥ 0.01 (10.9.1)", parameters);
				ar = new CsaAnalysisResult(astDev, ag, Double.PositiveInfinity, Criterion, null, criterion, equation);
				}
			else
				ar = new CsaAnalysisResult(astDev, ag, Double.PositiveInfinity, Criterion, null);

			ruleAnalysis.AddResult(CsaResultName.As, ar);

			ruleAnalysis.FinishedBuilding();
			return ruleAnalysis;
			}
		}


	/// <summary>
	/// Handles criterion c10_9_2 as a check only, with an 8% area limit and a warning above 4%.
	/// </summary>
	internal class Csa_10_9_2_SectionDesigner
		:
		CsaCrossSectionDesigner
		{
		public Csa_10_9_2_SectionDesigner()
			:
			base(CsaCriterion.c10_9_2, 0, DesignRule.MinimumDesign)
			{
			}

		protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> force, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
			{
			return new CsaCrossSectionDesign();
			}

		protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> force, double spanRatio, bool includeEquations)
			{
			// For Ac = 160000 the limit is 12800 and the warning level 6400.
			double ag = concreteSection.SectionProperties.Ac * 0.08;						// 8.0%
			double agTotal = concreteSection.SectionProperties.Ac * 0.04;					// 4.0%
			double astTotal = rebar.TotalAsDevTension;										// developed tension combined area

			CsaCrossSectionDesignRuleAnalysis ruleAnalysis = new CsaCrossSectionDesignRuleAnalysis();

			// Area above 4% only adds a warning; the result itself is built against 8%, with minus
			// infinity in the second slot.
			if(astTotal > agTotal)
				{
				ruleAnalysis.AddWarning(CsaWarning.ColumnAscAbove4percent);
				}

			CsaAnalysisResult ar;
			if (includeEquations)
				{
				string criterion = "As / Ag ≤ 0.08 (10.9.2)";
				object[] parameters = new object[] { astTotal, concreteSection.SectionProperties.Ac, astTotal / concreteSection.SectionProperties.Ac };
				string equation = string.Format("{0:F2} / {1:F2} = {2:F3} ≤ 0.08 (10.9.2)", parameters);
				ar = new CsaAnalysisResult(astTotal, Double.NegativeInfinity, ag, Criterion, null, criterion, equation);
				}
			else
				ar = new CsaAnalysisResult(astTotal, Double.NegativeInfinity, ag, Criterion, null);
			ruleAnalysis.AddResult(CsaResultName.As, ar);

			ruleAnalysis.FinishedBuilding();
			return ruleAnalysis;
			}
		}

	/// <summary>
	/// 10.9.3
	/// Specifies the minimum number of longitudinal bars to reduce the unsupported length of longitudinal bars to provide buckling strength,
	/// require tied bars in rectangular sections (square section with 4 bars not needing additional bars to provide buckling support),
	/// and specify restraint allowed from circular spiral hoop rebar.
	/// </summary>
	internal class Csa_10_9_3_SectionDesigner
		:
		CsaCrossSectionDesigner
		{
		public Csa_10_9_3_SectionDesigner()
			:
			base(CsaCriterion.c10_9_3, 0, DesignRule.MinimumDesign)
			{
			}

		/// <summary>
		/// Adds no rebar for this criterion.
		/// </summary>
		protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
			{
			return new CsaCrossSectionDesign();
			}

		/// <summary>
		/// Requires a minimum number of longitudinal bars by section shape: 4 for a rectangle, 6
		/// for a round section with spiral reinforcement and 4 without, and 0 for any other shape.
		/// </summary>
		protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
			{
			// number of longitudinal bars in the rebar
			int dl = 0;
			// Counts bar locations across all longitudinal components, so one component with
			// several bars counts each bar.
			foreach(CsaRebarSectionComponent rsc in rebar.LongitudinalBars)
				dl += rsc.BarLocations().Count;

			CsaCrossSectionDesignRuleAnalysis ruleAnalysis = new CsaCrossSectionDesignRuleAnalysis();
			switch (concreteSection.ShapeType)
				{
				case CsaShapeType.Rectangle:
					{
					CsaAnalysisResult car1 = new CsaAnalysisResult(dl, 4, Double.PositiveInfinity, Criterion, null);
					ruleAnalysis.AddResult(CsaResultName.NumBars, car1);
					ruleAnalysis.FinishedBuilding();
					return ruleAnalysis;
					}
				case CsaShapeType.Round:
					{
					int minimumRequired = rebar.HasTransverseSpiralReinforcement ? 6 : 4;
					CsaAnalysisResult car1 = new CsaAnalysisResult(dl, minimumRequired, Double.PositiveInfinity, Criterion, null);
					ruleAnalysis.AddResult(CsaResultName.NumBars, car1);
					ruleAnalysis.FinishedBuilding();
					return ruleAnalysis;
					}
				default:
					{
					CsaAnalysisResult car1 = new CsaAnalysisResult(dl, 0, Double.PositiveInfinity, Criterion, null);
					ruleAnalysis.AddResult(CsaResultName.NumBars, car1);
					ruleAnalysis.FinishedBuilding();
					return ruleAnalysis;
					}
				}
			}
		}

	/// <summary>
	/// 10.9.4
	/// Transverse reinforcement shall provide confinement for compression bars, prevent buckling of longitudinal bars, and provide ductility for plastic regions.
	/// In addition, well anchored ties are required when larger longitudinal bars are supported by transverse rebar in two orthogonal directions to prevent buckling.
	/// This sentence refers to hoops and distinguishes between rectangular hops and spiral hoops.
	/// Bar sizes are specified greater than 30M and 20M, spacing less than overall depth or width, or 8x longitudinal bar diameter if greater than 30M.
	/// Ties shall be anchored with bent over ends (2 bends for corner rebar), for hoops twisting the end in a unit may be used.
	/// Distances apart are specified to restrain rebar.
	/// These rules are part of the implied design of spiral rebar and the anchoring system is not specified or part of the analysis.  
	/// </summary>
	internal class Csa_10_9_4_SectionDesigner
		:
		CsaCrossSectionDesigner
		{
		public Csa_10_9_4_SectionDesigner()
			:
			base(CsaCriterion.c10_9_4, 0, DesignRule.MinimumDesign)
			{
			}

		/// <summary>
		/// Designs spiral density only when the spec's transverse bar type is Spiral; any other
		/// type gives an empty design.
		/// </summary>
		protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
			{
			if ((TransverseRebarType)designSpec.TransverseBarType != TransverseRebarType.Spiral)
				return new CsaCrossSectionDesign();

			// Uses the section's highest concrete strength and the weaker transverse steel, with
			// the yield strength capped at 500 MPa.
			double fCActual = concreteSection.SectionProperties.FcMax;
			double fyTransActual = Math.Min(designSpec.TransverseRebarMaterialX.RebarMaterial.Fy, designSpec.TransverseRebarMaterialY.RebarMaterial.Fy);
			fyTransActual = Math.Min(fyTransActual, 500 * CsaUnits.MPa);

			// It is presently assumed that X and Y are the same, so this is the min, but it is needed to make sure the rebar has been added correctly also
			var todayTransverseRebarMaterial = designSpec.TransverseRebarMaterialX;
			var todayTransverseRebarMaterialY = designSpec.TransverseRebarMaterialY;
			double diameter = Math.Min(todayTransverseRebarMaterial.Diameter, todayTransverseRebarMaterialY.Diameter);

			double ag = concreteSection.SectionProperties.Ac;
			// Core area is the torsion area Aoh enlarged by a strip of half the bar diameter along
			// the perimeter Ph.
			double ach = concreteSection.SectionProperties.TorsionAoh + concreteSection.SectionProperties.TorsionPh * diameter / 2.0;			// centerline to centerline of spiral

			//0.45*(Ag/Ach-1)*fCActual/fyTransActual
			double requiredAsv = 0.45 * (ag / ach - 1.0) * fCActual / fyTransActual;

			// Fixed and working rebar are summed so spiral density already placed counts toward
			// the requirement.
			CsaRebarSection designRebar = workingDesign == null ? null : SC.Cast(workingDesign.Rebar);
			CsaRebarSection rebar = new CsaRebarSection();
			rebar = SC.Cast(rebar.WithOtherRebarAdded(fixedRebar));
			rebar = SC.Cast(rebar.WithOtherRebarAdded(designRebar));

			int iX = rebar.IndexOfBarTypeX(SC.Cast(TransverseRebarType.Spiral));
			int iY = rebar.IndexOfBarTypeY(SC.Cast(TransverseRebarType.Spiral));

			// When no spiral is found in a direction, the existing density there is taken as zero,
			// so the full requirement is designed for it.
			double maxAsvSpiralXOfDensities = iX < 0 ? 0 : rebar.AsvDensityX[iX];
			double maxAsvSpiralYOfDensities = iY < 0 ? 0 : rebar.AsvDensityY[iY];

			// Only the shortfall is designed, clamped at zero when existing spiral already meets
			// the requirement.
			double includedInDesignXNeeded = requiredAsv - maxAsvSpiralXOfDensities;
			includedInDesignXNeeded = Math.Max(includedInDesignXNeeded, 0);
			double includedInDesignYNeeded = requiredAsv - maxAsvSpiralYOfDensities;
			includedInDesignYNeeded = Math.Max(includedInDesignYNeeded, 0);

			double[] includedInDesignXNeededs = new double[] { includedInDesignXNeeded };
			double[] includedInDesignYNeededs = new double[] { includedInDesignYNeeded };
			// One transverse entry is created per direction, with 4 legs and plus infinity in the
			// two preceding slots.
			int[] includedLegsNeededs = new int[] { 4 };
			// The returned design holds no longitudinal components, only this transverse entry
			// built with the spec's X and Y materials.
			CsaRebarSection csaRebarSection = new CsaRebarSection(new List<CsaRebarSectionComponent>(), designSpec.TransverseRebarMaterialX, designSpec.TransverseRebarMaterialY, includedInDesignXNeededs, includedInDesignYNeededs, Double.PositiveInfinity, Double.PositiveInfinity, includedLegsNeededs, includedLegsNeededs);
			CsaCrossSectionDesign csaCrossSectionDesign = new CsaCrossSectionDesign(csaRebarSection);

			return csaCrossSectionDesign;
			}

		/// <summary>
		/// Checks spiral density against the same requirement as InternalDesign, using the
		/// materials of the analysed rebar instead of the spec.
		/// </summary>
		protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
			{
			CsaCrossSectionDesignRuleAnalysis ruleAnalysis = new CsaCrossSectionDesignRuleAnalysis();

			// Sections without spiral reinforcement get an empty analysis with no results.
			if (!rebar.HasTransverseSpiralReinforcement)
				return ruleAnalysis;

			double fCActual = concreteSection.SectionProperties.FcMax;
			double fyTransActual = Math.Min(rebar.TransverseRebarMaterialX.RebarMaterial.Fy, rebar.TransverseRebarMaterialY.RebarMaterial.Fy);
			fyTransActual = Math.Min(fyTransActual, 500 * CsaUnits.MPa);

			// It is Presently Assumed that X and Y are the same, so this is the MIN, but it is needed to make sure the Rrbar has been Added Correctly Also
			var todayTransverseRebarMaterial = rebar.TransverseRebarMaterialX;
			var todayTransverseRebarMaterialY = rebar.TransverseRebarMaterialY;
			double diameter = Math.Min(todayTransverseRebarMaterial.Diameter, todayTransverseRebarMaterialY.Diameter);

			double ag = concreteSection.SectionProperties.Ac;
			double ach = concreteSection.SectionProperties.TorsionAoh + concreteSection.SectionProperties.TorsionPh * diameter / 2.0;			// centerline to centerline of spiral

			//0.45*(Ag/Ach-1)*fCActual/fyTransActual
			double requiredAsv = 0.45 * (ag / ach - 1.0) * fCActual / fyTransActual;

			int iX = rebar.IndexOfBarTypeX(SC.Cast(TransverseRebarType.Spiral));
			int iY = rebar.IndexOfBarTypeY(SC.Cast(TransverseRebarType.Spiral));
			// A direction without a spiral bar gets a requirement of zero, so only directions that
			// hold spiral are checked.
			double xRequired = iX < 0 ? 0 : requiredAsv;
			double yRequired = iY < 0 ? 0 : requiredAsv;

			double maxAsvSpiralXOfDensities = iX < 0 ? 0 : rebar.AsvDensityX[iX];
			double maxAsvSpiralYOfDensities = iY < 0 ? 0 : rebar.AsvDensityY[iY];

			// Both results use the base criterion, with plus infinity in the third slot.
			CsaAnalysisResult car1 = new CsaAnalysisResult(maxAsvSpiralXOfDensities, xRequired, Double.PositiveInfinity, base.Criterion, null);
			CsaAnalysisResult car2 = new CsaAnalysisResult(maxAsvSpiralYOfDensities, yRequired, Double.PositiveInfinity, base.Criterion, null);

			ruleAnalysis.AddResult(CsaResultName.AsvTorsionDensityX, car1);
			ruleAnalysis.AddResult(CsaResultName.AsvTorsionDensityY, car2);

			ruleAnalysis.FinishedBuilding();
			return ruleAnalysis;
			}
		}

	/// <summary>
	/// 7.4.1.1
	/// Sets the distance between rebar.
	/// </summary>
	internal class Csa_7_4_1_1_SectionDesigner
		:
		CsaCrossSectionDesigner
		{
		public Csa_7_4_1_1_SectionDesigner()
			:
			base(CsaCriterion.c7_4_1_1, 0, DesignRule.MinimumDesign)
			{
			}

		/// <summary>
		/// Adds no rebar; the clear spacing here is only checked.
		/// </summary>
		protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
			{
			return new CsaCrossSectionDesign();
			}

		protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
			{
			CsaCrossSectionDesignRuleAnalysis ruleAnalysis = new CsaCrossSectionDesignRuleAnalysis();

			// Without longitudinal rebar the analysis has no results.
			if (!rebar.HasLongitudinalRebar)
				return ruleAnalysis;

			// Adds one BarClearSpacing result for each longitudinal component, so a section with
			// several layers gets several results under the same name.
			foreach (CsaRebarSectionComponent rsc in rebar.LongitudinalBars)
				{
				double d = rsc.MinCenterSpacing() - rsc.RebarType.Diameter;              // clear dimension between bars *** THIS IS NOT CENTER TO CENTER AS LABELLED ***
				// The required minimum is likewise a code center spacing less one bar diameter,
				// based on the section's maximum aggregate size and the bar type.
				double s = CsaCode.MinCenterSpacing(concreteSection.SectionProperties.MaxAggregateSize, rsc.RebarType) - rsc.RebarType.Diameter;
				CsaAnalysisResult car1 = new CsaAnalysisResult(d, s, Double.PositiveInfinity, CsaCriterion.c7_4_1_1, null);

				ruleAnalysis.AddResult(CsaResultName.BarClearSpacing, car1);
				}

			ruleAnalysis.FinishedBuilding();
			return ruleAnalysis;
			}
		}


	/// <summary>
	/// 7.4.1.3
	/// Sets the maximum distance between rebar.
	/// </summary>
	internal class Csa_7_4_1_3_SectionDesigner
		:
		CsaCrossSectionDesigner
		{
		public Csa_7_4_1_3_SectionDesigner()
			:
			base(CsaCriterion.c7_4_1_3, 0, DesignRule.MinimumDesign)
			{
			}

		protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
			{
			return new CsaCrossSectionDesign();
			}

		/// <summary>
		/// Checks the largest center spacing of each longitudinal component, less one diameter,
		/// against the code maximum for the segment's member type, with minus infinity in the
		/// second slot.
		/// </summary>
		protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
			{
			CsaCrossSectionDesignRuleAnalysis ruleAnalysis = new CsaCrossSectionDesignRuleAnalysis();

			// An empty list of longitudinal bars returns the analysis with no results before the
			// span segment data is read.
			if (rebar.LongitudinalBars.Count == 0)
				return ruleAnalysis;

			// The member type comes from the span segment data attached to the concrete section.
			CsaSpanSegmentData csaSpanSegmentData = SC.Cast(concreteSection.SpanSegmentData);
			foreach (CsaRebarSectionComponent rsc in rebar.LongitudinalBars)
				{
				double d = rsc.MaxCenterSpacing();
				double clearDimensionBetweenBars = d - rsc.RebarType.Diameter;              // clear dimension between bars *** THIS IS NOT CENTER TO CENTER AS LABELLED ***
				double s = CsaCode.MaxCenterSpacing(csaSpanSegmentData.SegMemberType, rsc.RebarType);
				double spacing = s - rsc.RebarType.Diameter;
				CsaAnalysisResult car1 = new CsaAnalysisResult(clearDimensionBetweenBars, Double.NegativeInfinity, spacing, CsaCriterion.c7_4_1_3, null);

				ruleAnalysis.AddResult(CsaResultName.BarClearSpacing, car1);
				}

			return ruleAnalysis;
			}
		}

	/// <summary>
	/// 7.6.5.1
	/// </summary>
	internal class Csa_7_6_5_1_SectionDesigner
		:
		CsaCrossSectionDesigner
		{
		public Csa_7_6_5_1_SectionDesigner()
			:
			base(CsaCriterion.c7_6_5_1, 0, DesignRule.MinimumDesign)
			{
			}

		protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
			{
			return new CsaCrossSectionDesign();
			}

		/// <summary>
		/// Compares the transverse bar diameter with a value derived from the largest longitudinal
		/// bar diameter.
		/// </summary>
		protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
			{
			CsaCrossSectionDesignRuleAnalysis ruleAnalysis = new CsaCrossSectionDesignRuleAnalysis();

			double maxLongitudinalBarSize = rebar.MaxLongitudinalBarDiameter;

			double diameter;
			// With no transverse density in either direction the diameter is taken as zero and the
			// transverse materials are not read.
			if (rebar.TotalAsvDensityX + rebar.TotalAsvDensityY == 0)
				{
				diameter = 0;
				}
			else
				diameter = Math.Min(rebar.TransverseRebarMaterialX.Diameter, rebar.TransverseRebarMaterialY.Diameter);

			double maximumBarDiameter = 0;
			// Up to 30 mm the value is 0.3 times the longitudinal diameter, so a 25 mm bar gives
			// 7.5 mm; above 30 mm a fixed 11.28 mm is used.
			if (maxLongitudinalBarSize <= 30 * CsaUnits.Millimeter)
				maximumBarDiameter = 0.3 * maxLongitudinalBarSize;
			else
				maximumBarDiameter = 11.28 * CsaUnits.Millimeter;

			// The transverse diameter is the value, the derived diameter is in the second slot and
			// plus infinity is in the third.
			CsaAnalysisResult car1 = new CsaAnalysisResult(diameter, maximumBarDiameter, double.PositiveInfinity, CsaCriterion.c7_6_5_1, null);

			ruleAnalysis.AddResult(CsaResultName.BarDiameter, car1);

			return ruleAnalysis;
			}
		}
	}
