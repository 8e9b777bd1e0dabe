/*
 * Builds span-level analysis results out of cross-section analyses by handing each section to one
 * cross-section designer. The constructor passes that designer's pass, criterion and rule to the
 * base class, so both sort and report under the same values. SpanAnalysisData walks the span's
 * concrete sections in index order and brings every span force and the span rebar to each
 * section's span ratio. It then has the section designer analyze that section and wraps each
 * result as a section analysis filed under this designer's rule, gathering errors and warnings
 * from all sections. Subclasses still have to implement Design and Analyze.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    // This class is abstract and partially implements the interface IFrameDesigner.
    public abstract class FrameDesignerBySection
        <FrDesigner, Fr, Sp, SpSeg, ConcSect, ConcSectComp, ConcSectProp,
        FrDes, SpDes, SectDes, FrAnalys, SpAnalys, SectAnalys, SectDesRuleAnalys,
            RebSect, RebSectComp, IndRebSect, SectDesigner, SectForce, SectForceSet,
        SpForce, FrForce, FrForceSet, FrDesSpec, FrDesData, SpDesSpec, SpDesData,
        SectDesSpec, SectDesData, RebDesSpec, RebDesData,
        BarPos, SSD, SD, FD,
        AnalysRes, ResName, SSCType, ShpType, RuleType, Crit, Crits,
        ErrType, WarnType>

        : FrameDesigner<FrDesigner, Fr, FrDes, FrAnalys, FrForce, FrForceSet, FrDesSpec, FrDesData,
                        Crit, SSCType, RuleType>

        where FrDesigner : IFrameDesigner<FrDesigner, Fr, FrDes, FrAnalys, FrForce, FrDesSpec, FrDesData,
                        Crit, SSCType, RuleType>

        where Fr : IFrame<Sp>
        where Sp : ISpan<SD, SpSeg, ConcSect, SSCType>
        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        where ConcSectProp : IConcreteSectionProperties
        where FrDes : IFrameDesign<FrDes, SpDes, ErrType, WarnType>
        where SpDes : ISpanDesign<SpDes, SectDes, ErrType, WarnType>, new()
        where SectDes : ICrossSectionDesign<SectDes, RebSect, ErrType, WarnType>, new()
        where FrAnalys : IFrameAnalysis<FrAnalys, SpAnalys, ErrType, WarnType, Crits>
        where SpAnalys : ISpanAnalysis<SpAnalys, SectAnalys, ErrType, WarnType, Crits>
        where SectAnalys : ICrossSectionAnalysis<SectAnalys, SectDesRuleAnalys, RuleType, ErrType, WarnType, Crits>, new()
        where SectDesRuleAnalys : ICrossSectionDesignRuleAnalysis<SectDesRuleAnalys, AnalysRes, ErrType, WarnType, Crit, Crits, ResName>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>

        where SectDesigner : CrossSectionDesigner
            < SectDesigner, SectDes, SectAnalys, SectDesRuleAnalys, ConcSect, ConcSectComp, ConcSectProp,
             RebSect, RebSectComp, IndRebSect, SectForce, SectForceSet, SectDesSpec, SectDesData, RebDesSpec, RebDesData,
             BarPos, SSD, SD, FD, AnalysRes, ErrType, WarnType, Crit, Crits, ResName, SSCType, RuleType, ShpType>

        where SectForce : ICrossSectionForce<SectForce>   
        where SectForceSet : ICrossSectionForceSet<SectForce, RuleType>        
        where SpForce : ISpanForce<SectForce>
        where FrForce : IFrameForce<SpForce>
        where FrDesSpec : IFrameDesignSpec<SpDesSpec>
        where FrDesData : TempFrameDesignSpecData
                        <FrDesSpec, SpDesSpec, SpDesData, SectDesSpec, SectDesData, RebDesSpec, RebDesData,
                        RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>
        where SpDesSpec : ISpanDesignSpec<SectDesSpec>
        where SpDesData : TempSpanDesignSpecData
                        <SpDesSpec, SectDesSpec, SectDesData, RebDesSpec, RebDesData,
                        RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>, new()
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where SectDesData : TempCrossSectionDesignSpecData<SectDesSpec, SectDesData, RebDesData, RebDesSpec,
                        RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>, new()
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where RebDesData : TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits, SSCType>, new()
        where SD : ISpanData
    {
        private SectDesigner m_crossSectionDesigner;

        // The designer is dereferenced before the body runs, so a null section designer fails here
        // with a NullReferenceException rather than later.
        public FrameDesignerBySection(SectDesigner designer) 
            : base(designer.DesignPass, designer.Criterion, designer.Rule)
        {
            m_crossSectionDesigner = designer;
        }

        protected SectDesigner SectionDesigner
        {
            get { return m_crossSectionDesigner; }
        }

        // Produces one section analysis per concrete section of the span, in the span's section
        // order, plus the errors and warnings of all of them with repeats removed; all three lists
        // are created fresh on every call.
        protected void SpanAnalysisData(Sp span, SpDes spanRebar, IReadOnlyList<SpForce> spanForces,
            bool includeEquations, out List<SectAnalys> sectionAnalyses,
            out List<ErrType> errors, out List<WarnType> warnings)
        {
            sectionAnalyses = new List<SectAnalys>();
            errors = new List<ErrType>();
            warnings = new List<WarnType>();
            // Ratios and sections are read as parallel lists, so the ratio at index i locates
            // section i and the span has to supply at least as many ratios as sections.
            IReadOnlyList<double> crossSectionSpanRatios = span.SectionSpanRatios;
            IReadOnlyList<ConcSect> crossSections = span.ConcreteSections;
            for (int i = 0; i < crossSections.Count; i++)
            {
                ConcSect crossSection = crossSections[i];
                double spanRatio = crossSectionSpanRatios[i];
                // Every section receives the full force list, so 4 span forces and 3 sections
                // build 12 section forces.
                int numForces = spanForces.Count();
                List<SectForce> sectionForces = new List<SectForce>(numForces);
                for (int j = 0; j < numForces; j++)
                {
                    SpForce spanForce = spanForces[j];
                    SectForce sectionForce = spanForce.SectionForceAtSpanRatio(spanRatio); // exactly at or interpolate if needed
                    sectionForces.Add(sectionForce);
                }
                // The span design supplies the rebar at this ratio, so spanRebar must be ready to
                // answer lookups; a SpanDesign from this code throws here until FinishedBuilding
                // has been called on it.
                RebSect rebar = spanRebar.SectionDesignAtSpanRatio(spanRatio).Rebar;
                SectDesRuleAnalys sectionAnalysisData =
                    this.SectionDesigner.Analyze(crossSection, rebar, sectionForces,
                                                    spanRatio, includeEquations);
                // Each section gets a fresh analysis that holds only the one result stored under
                // this designer's DesignRule, and AddResult is called before FinishedBuilding.
                SectAnalys sectionAnalysis = new SectAnalys();
                sectionAnalysis.AddResult(this.DesignRule, sectionAnalysisData);
                sectionAnalysis.FinishedBuilding();
                sectionAnalyses.Add(sectionAnalysis);
                // Warnings and errors are taken from the rule-level result, not from the wrapping
                // section analysis.
                warnings.AddRange(sectionAnalysisData.Warnings);
                errors.AddRange(sectionAnalysisData.Errors);
            }
            // Sections often report the same message, so duplicates are dropped once after the
            // loop; without this, a warning shared by 10 sections would appear 10 times.
            warnings = warnings.Distinct().ToList();
            errors = errors.Distinct().ToList();
        // return order is sectionAnalyses, errors, warnings;
        }
    }
}
