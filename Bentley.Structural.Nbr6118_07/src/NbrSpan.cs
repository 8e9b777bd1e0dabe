/*
 * Binds the concrete design core's span types to this code's section, force, criteria and enum
 * types. Most classes forward to their base constructors and re-expose base collections through
 * NBR interfaces. NbrSpanAnalysis merges two analyses of the same span section by section,
 * checking that counts and span ratios agree. NbrRebarMaterial builds one elasto-plastic
 * stress-strain curve for each service and ultimate-limit-state case from the yield stress and the
 * steel partial factor.
 */
#pragma warning disable 1591 // missed comments

using Bentley.Structural.ConcreteDesignCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Nbr6118_07
{
	/// <summary>
	/// Holds a span made of segments plus span data; the properties re-expose the base values under
	/// NBR interfaces.
	/// </summary>
	internal class NbrSpan : Span<NbrSpanSegment, NbrConcreteSection, NbrConcreteSectionComponent, NbrConcreteSectionProperties,
		NbrSpanSegmentData, NbrSpanData, NbrFrameData, StressStrainCurveType, NbrShapeType>, INbrSpan
	{
		public NbrSpan(IEnumerable<NbrSpanSegment> segments, NbrSpanData data) : base(segments, data)
		{}


		public INbrSpanData SpanData
		{
			get { return base.SpanData; }
		}

		public IReadOnlyList<INbrConcreteSection> ConcreteSections
		{
			get { return base.ConcreteSections; }
		}
	}

	internal class NbrSpanAnalysis : SpanAnalysis<NbrSpanAnalysis, NbrCrossSectionAnalysis, NbrCrossSectionDesignRuleAnalysis,
		NbrAnalysisResult, NbrError, NbrWarning, NbrCriterion, NbrCriteria, NbrResultName, DesignRule>, INbrSpanAnalysis
	{
		public NbrSpanAnalysis(IEnumerable<NbrCrossSectionAnalysis> sectionAnalyses, IEnumerable<double> spanRatios, IEnumerable<NbrError> errors, IEnumerable<NbrWarning> warnings)
			: base(sectionAnalyses, spanRatios, errors, warnings)
		{}

		public IReadOnlyList<INbrCrossSectionAnalysis> SectionAnalyses
		{
			get { return base.SectionAnalyses; }
		}

		/// <summary>
		/// Merges another analysis of the same span into this one. The empty cases return early
		/// without building anything, so the result may be one of the inputs itself.
		/// </summary>
		public override NbrSpanAnalysis WithAnalysisIncorporated(NbrSpanAnalysis otherAnalysis)
		{
			if (otherAnalysis == null || otherAnalysis.SectionAnalyses.Count == 0)
			{
				return this;
			}
			else if (SectionAnalyses.Count == 0)
			{
				return otherAnalysis;
			}
			else if (SectionAnalyses.Count != otherAnalysis.SectionAnalyses.Count)
			{
				throw new Exception("Inconsistent section analysis count in SpanAnalysis.WithAnalysisIncorporated");
			}

			var sectionAnalyses = new List<NbrCrossSectionAnalysis>();
			var errors = new List<NbrError>();
			var warnings = new List<NbrWarning>();
			// Both analyses are indexed by this span's ratio count, so ratios and sections must
			// line up one to one. Ratios are compared exactly, with no tolerance, so 0.5 against
			// 0.5000001 throws.
			for (int i = 0; i < SpanRatios.Count; i++)
			{
				var ratio = SpanRatios[i];
				var otherRatio = otherAnalysis.SpanRatios[i];
				if (ratio != otherRatio)
				{
					throw new Exception("Inconsistent span ratios in SpanAnalysis.WithAnalysisIncorporated");
				}

				// otherSection holds this span's section and toAddSection holds the other span's;
				// the first absorbs the second.
				var otherSection = SC.Cast(SectionAnalyses[i]);
				var toAddSection = SC.Cast(otherAnalysis.SectionAnalyses[i]);
				// Each per-section merge supplies its errors and warnings.
				var withIncorporated = otherSection.WithAnalysisIncorporated(toAddSection);

				errors.AddRange(withIncorporated.Errors);
				warnings.AddRange(withIncorporated.Warnings);
				sectionAnalyses.Add(withIncorporated);
			}

			// Distinct uses the types' default equality, so an error or warning raised by several
			// sections is kept only once when they compare equal.
			errors = errors.Distinct().ToList();
			warnings = warnings.Distinct().ToList();

			// This analysis's SpanRatios are reused, since each was checked equal to the other's.
			return new NbrSpanAnalysis(sectionAnalyses, SpanRatios, errors, warnings);
		}

	}

	internal class NbrSpanData : SpanData, INbrSpanData
	{
		public NbrSpanData(double spanLength, bool supportedAtStart, bool supportedAtEnd, double supportLengthStart, double supportLengthEnd, double transverseSupportWidthStart, double transverseSupportWidthEnd, bool isStartSpan, bool isEndSpan) 
			: base(spanLength, supportedAtStart, supportedAtEnd, supportLengthStart, supportLengthEnd, transverseSupportWidthStart, transverseSupportWidthEnd, isStartSpan, isEndSpan)
		{}
	}

	/// <summary>
	/// Holds design results per cross-section along a span; lookups go to the base and are returned
	/// as NBR interfaces.
	/// </summary>
	internal class NbrSpanDesign : SpanDesign<NbrSpanDesign, NbrCrossSectionDesign, NbrRebarSection, NbrRebarSectionComponent,
		NbrIndividualRebarSection, NbrCrossSectionDesignSpec, NbrTempCrossSectionDesignSpecData, IInternalNbrRebarDesignSpec,
		NbrTempRebarDesignSpecData, NbrError, NbrWarning, NbrCriteria, BarPosition, StressStrainCurveType>, INbrSpanDesign
	{
		public NbrSpanDesign()
		{}

		public INbrCrossSectionDesign SectionDesignAtSpanRatio(double spanRatio)
		{
			return base.SectionDesignAtSpanRatio(spanRatio);
		}

		public IReadOnlyList<INbrCrossSectionDesign> SectionDesigns
		{
			get { return base.SectionDesigns; }
		}
	}

	internal class NbrSpanDesignSpec : SpanDesignSpec<NbrSpanData, NbrSpan, NbrSpanSegment, NbrConcreteSection,
		NbrCrossSectionDesignSpec, NbrTempCrossSectionDesignSpecData, IInternalNbrRebarDesignSpec, NbrRebarSection, NbrIndividualRebarSection,
		NbrCriteria, BarPosition, StressStrainCurveType>, INbrSpanDesignSpec
	{
		public NbrSpanDesignSpec(NbrSpan span, NbrCrossSectionDesignSpec defaultSpec)
			: base(span, defaultSpec)
		{}
	}

	internal class NbrSpanForce : SpanForce<NbrCrossSectionForce>, INbrSpanForce
	{
		public NbrSpanForce(string name, bool areConsistentAlongSpan, IEnumerable<NbrCrossSectionForce> forces, IEnumerable<double> spanRatios)
			: base(name, areConsistentAlongSpan, forces, spanRatios)
		{}

		public IReadOnlyList<INbrCrossSectionForce> SectionForces
		{
			get { return base.SectionForces; }
		}

		/// <summary>
		/// The base performs the lookup by span ratio; this only narrows the result to the NBR
		/// interface.
		/// </summary>
		public INbrCrossSectionForce SectionForceAtSpanRatio(double spanRatio)
		{
			return base.SectionForceAtSpanRatio(spanRatio);
		}
	}

	internal class NbrSpanSegment : SpanSegment<NbrSpanSegment, NbrConcreteSection, NbrConcreteSectionComponent, NbrConcreteSectionProperties,
		NbrSpanSegmentData, NbrSpanData, NbrFrameData, ExposureType, StressStrainCurveType, NbrShapeType>, INbrSpanSegment
	{
		public NbrSpanSegment(NbrConcreteSection concreteSection, IEnumerable<double> spanRatios, NbrSpanSegmentData spanSegmentData)
			: base(concreteSection, spanRatios, spanSegmentData)
		{}

		/// <summary>
		/// Takes a ratio range and a division count instead of explicit ratios; the base derives
		/// the segment's ratios from them.
		/// </summary>
		public NbrSpanSegment(NbrConcreteSection concreteSection, double startSpanRatio, double endSpanRatio, int numDivisions, NbrSpanSegmentData spanSegmentData)
			: base(concreteSection, startSpanRatio, endSpanRatio, numDivisions, spanSegmentData)
		{}
	}

	internal class NbrSpanSegmentData : SpanSegmentData<ExposureType>, INbrSpanSegmentData
	{
		/// <summary>
		/// The member type is stored as the core enum and cast back on read, so the value
		/// round-trips through SC.Cast.
		/// </summary>
		public NbrSpanSegmentData(MemberType memberType, ExposureType exposureType)
			: base(SC.Cast(memberType), exposureType)
		{}

		public MemberType SegMemberType
		{
			get { return SC.Cast(base.SegMemberType); }
		}

		public ExposureType Exposure
		{
			get { return base.Exposure; }
		}

	}

	internal class NbrRebarMaterial : RebarMaterial<StressStrainCurveType>, INbrRebarMaterial
	{
		/// <summary>
		/// Registers one curve per limit-state case. Each curve's design yield stress is fy divided
		/// by GammaS for that rule and loading type, with the same modulus Es. If GammaS returned
		/// 1.15, fy 500 would give about 434.8. FinishedBuilding is called only after all four
		/// curves are added.
		/// </summary>
		public NbrRebarMaterial(double fy, double Es) : base(fy, Es)
		{
			AddStressStrainCurve(StressStrainCurveType.Service, new ElastoPlasticStressStrainCurve(fy / NbrCode.GammaS(DesignRule.ServiceDesign, LoadingType.Transient), Es));
			AddStressStrainCurve(StressStrainCurveType.ULSWithPersistentActions, new ElastoPlasticStressStrainCurve(fy / NbrCode.GammaS(DesignRule.StrengthDesign, LoadingType.Persistent), Es));
			AddStressStrainCurve(StressStrainCurveType.ULSWithTransientActions, new ElastoPlasticStressStrainCurve(fy / NbrCode.GammaS(DesignRule.StrengthDesign, LoadingType.Transient), Es));
			AddStressStrainCurve(StressStrainCurveType.ULSWithAccidentalActions, new ElastoPlasticStressStrainCurve(fy / NbrCode.GammaS(DesignRule.StrengthDesign, LoadingType.Accidental), Es));

			FinishedBuilding();
		}
	}
	#pragma warning restore 1591 // missed comments
}
