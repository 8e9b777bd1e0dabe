/*
 * Collects the section designs along one span as parallel lists of design, span ratio and
 * cross-section flag, and combines whole span designs. It works in two phases: AddSectionDesign
 * and AddDesignSplit append entries in any order until FinishedBuilding, which sorts them by
 * ratio, rejects duplicates and deduplicates messages. After that, adding throws and the read
 * accessors start to answer. SectionDesignAtSpanRatio answers for any ratio, and the combining
 * methods use it to line up two span designs at the union of their ratios.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class SpanDesign
        <SpDes, SectDes, RebSect, RebSectComp, IndRebSect, SectDesSpec, SectDesData, RebDesSpec, RebDesData,
        ErrType, WarnType, Crits, BarPos, SSCType>
        : ISpanDesign<SpDes, SectDes, ErrType, WarnType>
        where SpDes : ISpanDesign<SpDes, SectDes, ErrType, WarnType>, new()
        where SectDes : ICrossSectionDesign<SectDes, RebSect, ErrType, WarnType>, new()
        where RebSect : IRebarSection
            <SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>
        where SectDesSpec : ICrossSectionDesignSpec
            <RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec
            <RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where Crits : new()
    {
        /// <summary>
        /// Switches the object from the adding phase to the reading phase; nothing resets it, so a
        /// built design cannot be extended.
        /// </summary>
        private bool m_fullyBuilt = false;

        // These data fields are being used instead of a
        // Dictionary<double, SectDes> because an implementation
        // of IDictionary<double, SectDes> would need to be written.

        private List<SectDes> m_sectionDesigns = new List<SectDes>();
        /// <summary>
        /// Index i of m_sectionDesigns, m_spanRatios and m_crossSectionLocation describes the same
        /// entry, so every add and every reorder must touch all three together.
        /// </summary>
        private List<double> m_spanRatios = new List<double>();
        private List<bool> m_crossSectionLocation = new List<bool>();   // is this span ratio a cross-section?

        private List<ErrType> m_errors = new List<ErrType>();
        private List<WarnType> m_warnings = new List<WarnType>();

        protected SpanDesign() { }

        public void AddSectionDesign(SectDes sectionDesign, double spanRatio,
                                        bool isCrossSectionLocation)
        {
            if (m_fullyBuilt)
                throw new Exception(
                    "Can't add section design for span design that is fully built");
            // Ratios are snapped on entry so that lookups, which snap the same way, can find them
            // by exact equality.
            spanRatio = SpanRatioTools.SnapSpanRatio(spanRatio);
            m_sectionDesigns.Add(sectionDesign);
            m_spanRatios.Add(spanRatio);
            m_crossSectionLocation.Add(isCrossSectionLocation);
            m_errors.AddRange(sectionDesign.Errors);
            m_warnings.AddRange(sectionDesign.Warnings);
        }

        /// <summary>
        /// Records a jump in design at one location: beforeDesign sits at the snapped ratio and
        /// afterDesign one SnapValue further along, so the two remain distinct entries after
        /// sorting.
        /// </summary>
        public void AddDesignSplit(SectDes beforeDesign, SectDes afterDesign, double spanRatio,
                                    bool isCrossSectionLocation)
        {
            if (m_fullyBuilt)
                throw new Exception(
                    "Can't add design split for span design that is fully built");
            m_sectionDesigns.Add(beforeDesign);
            m_sectionDesigns.Add(afterDesign);
            double ratioBefore = SpanRatioTools.SnapSpanRatio(spanRatio);
            double ratioAfter = SpanRatioTools.SnapSpanRatio(ratioBefore + SpanRatioTools.SnapValue);
            m_spanRatios.Add(ratioBefore);
            m_spanRatios.Add(ratioAfter);
            m_crossSectionLocation.Add(isCrossSectionLocation);
            // Only the first entry of the pair can be flagged as a cross-section location; the
            // shifted entry is always marked false.
            m_crossSectionLocation.Add(false);
            m_errors.AddRange(beforeDesign.Errors);
            m_errors.AddRange(afterDesign.Errors);
            m_warnings.AddRange(beforeDesign.Warnings);
            m_warnings.AddRange(afterDesign.Warnings);
        }

        /// <summary>
        /// Call this after all entries are added and before any reading accessor or lookup; it
        /// throws if two entries share a snapped ratio, for example two AddSectionDesign calls at
        /// 0.5.
        /// </summary>
        public void FinishedBuilding()
        {
            m_fullyBuilt = true;
            m_errors.Sort();
            m_errors = m_errors.Distinct().ToList();
            m_warnings.Sort();
            m_warnings = m_warnings.Distinct().ToList();
            // The unsorted copy keeps the insertion order so that each sorted ratio can be traced
            // back to its design and flag.
            List<double> spanRatiosTemp = new List<double>(m_spanRatios);
            m_spanRatios.Sort();
            m_spanRatios = m_spanRatios.Distinct().ToList();
            if (m_spanRatios.Count != spanRatiosTemp.Count)
                throw new Exception(
                    "duplicate span ratios added to span design");
            List<SectDes> sortedSectDesigns = new List<SectDes>(m_sectionDesigns.Count);
            List<bool> sortedIsCrossSection = new List<bool>(m_crossSectionLocation.Count);
            // Example: entries added at 0.7, 0.0 and 0.3 with designs A, B and C end up as ratios
            // [0.0, 0.3, 0.7] with designs [B, C, A], and the flags move the same way.
            foreach(double ratio in m_spanRatios)
            {
                int index = spanRatiosTemp.IndexOf(ratio);
                if (index < 0)
                    throw new Exception(
                        "span design FinishedBuilding error");
                sortedSectDesigns.Add(m_sectionDesigns[index]);
                sortedIsCrossSection.Add(m_crossSectionLocation[index]);
            }
            m_sectionDesigns = sortedSectDesigns;
            m_crossSectionLocation = sortedIsCrossSection;
        }

        /// <summary>
        /// These accessors return the internal lists, so they answer only after FinishedBuilding,
        /// once the order is final.
        /// </summary>
        public IReadOnlyList<double> SpanRatios
        {
            get
            {
                if (!m_fullyBuilt)
                    throw new Exception(
                        "Can't get span ratios for span design that isn't fully built");
                return m_spanRatios;
            }
        }

        public IReadOnlyList<SectDes> SectionDesigns
        {
            get 
            {
                if (!m_fullyBuilt)
                    throw new Exception(
                        "Can't get section designs for span design that isn't fully built");
                return m_sectionDesigns;
            }
        }

        public IReadOnlyList<ErrType> Errors
        {
            get
            {
                if (!m_fullyBuilt)
                    throw new Exception(
                        "Can't get errors for span design that isn't fully built");
                return m_errors;
            }
        }

        public IReadOnlyList<WarnType> Warnings
        {
            get
            {
                if (!m_fullyBuilt)
                    throw new Exception(
                        "Can't get errors for span design that isn't fully built");
                return m_warnings;
            }
        }

        /// <summary>
        /// Unlike the accessors above, this check and HasTransverseRebar also run before
        /// FinishedBuilding, and both give false for a span with no entries.
        /// </summary>
        public bool HasLongitudinalRebar
        {
            get
            {
                foreach (SectDes design in m_sectionDesigns)
                {
                    if (design.HasLongitudinalRebar)
                        return true;
                }
                return false;
            }
        }

        public bool HasTransverseRebar
        {
            get
            {
                foreach (SectDes design in m_sectionDesigns)
                {
                    if (design.HasTransverseRebar)
                        return true;
                }
                return false;
            }
        }

        public SectDes SectionDesignAtSpanRatio(double spanRatio)
        {
            if (!m_fullyBuilt)
                throw new Exception(
                    "can't get section designs for span design that isn't fully built");
            double snappedSpanRatio = SpanRatioTools.SnapSpanRatio(spanRatio);
            // if this span ratio is already in the list, just return the
            // corresponding index
            int matchingIndex = m_spanRatios.FindIndex(
                delegate(double ratio) { return ratio == snappedSpanRatio; });
            if (matchingIndex >= 0)
                return SectionDesigns[matchingIndex];
            // this span ratio isn't in the list, so we need to interpolate between
            // existing designs
            int indexSmaller = m_spanRatios.FindLastIndex(
                delegate(double ratio) { return ratio < snappedSpanRatio; });
            int indexLarger = m_spanRatios.FindIndex(
                delegate(double ratio) { return ratio > snappedSpanRatio; });
            // Outside the stored range only one neighbour exists. A ratio below the first gives
            // indexLarger 0 and returns the first design, and a ratio above the last gives
            // indexSmaller equal to the last index and returns the last design.
            if (indexLarger == 0)
                return SectionDesigns[indexLarger];
            if (indexSmaller == m_spanRatios.Count - 1)
                return SectionDesigns[indexSmaller];
            double ratioSmaller = SpanRatios[indexSmaller];
            double ratioLarger = SpanRatios[indexLarger];
            SectDes designSmaller = SectionDesigns[indexSmaller];
            SectDes designLarger = SectionDesigns[indexLarger];
            // factor1 is the query's position between its two neighbours: neighbours at 0.2 and
            // 0.6 with a query of 0.3 give factor1 0.25 and factor2 0.75. factor2 is what the
            // smaller-ratio design receives together with the larger one.
            double factor1 = (snappedSpanRatio - ratioSmaller) / (ratioLarger - ratioSmaller);
            double factor2 = 1.0 - factor1;
            return designSmaller.WithDesignInterpolated(designLarger, factor2);
        }

        /// <summary>
        /// Merges two span designs entry by entry. Both are read at every ratio that either one
        /// holds, with interpolation where one lacks that ratio, and each pair is joined by the
        /// section design's own WithDesignIncorporated. otherDesign has to answer SpanRatios, which
        /// a SpanDesign does only once built, and the result comes back already built.
        /// </summary>
        public SpDes WithDesignIncorporated(SpDes otherDesign)
        {
            List<double> combinedSpanRatios = new List<double>(this.m_spanRatios);
            combinedSpanRatios.AddRange(otherDesign.SpanRatios);
            combinedSpanRatios.Sort();
            combinedSpanRatios = combinedSpanRatios.Distinct().ToList();
            SpDes newDesign = new SpDes();
            int numDesigns = combinedSpanRatios.Count;
            for (int i = 0; i < numDesigns; i++)
            {
                double spanRatio = combinedSpanRatios[i];
                // The cross-section flag is true only at ratios this design holds itself; ratios
                // that come only from otherDesign, and otherDesign's own flags, are not carried
                // over.
                bool hasCrossSectionOfThisDesign =
                    this.m_spanRatios.Contains(spanRatio);
                SectDes thisDesign = this.SectionDesignAtSpanRatio(spanRatio);
                SectDes otherSectionDesign = otherDesign.SectionDesignAtSpanRatio(spanRatio);
                SectDes combinedDesign = thisDesign.WithDesignIncorporated(otherSectionDesign);
                newDesign.AddSectionDesign(combinedDesign, spanRatio, hasCrossSectionOfThisDesign);
            }
            newDesign.FinishedBuilding();
            return newDesign;
        }

        /// <summary>
        /// Same merge as WithDesignIncorporated, walking the same union of ratios and setting the
        /// same flags, but each pair is joined with the section design's WithDesignAdded instead.
        /// </summary>
        public SpDes WithDesignAdded(SpDes otherDesign)
        {
            List<double> combinedSpanRatios = new List<double>(this.m_spanRatios);
            combinedSpanRatios.AddRange(otherDesign.SpanRatios);
            combinedSpanRatios.Sort();
            combinedSpanRatios = combinedSpanRatios.Distinct().ToList();
            SpDes newDesign = new SpDes();
            int numDesigns = combinedSpanRatios.Count;
            for (int i = 0; i < numDesigns; i++)
            {
                double spanRatio = combinedSpanRatios[i];
                bool hasCrossSectionOfThisDesign =
                    this.m_spanRatios.Contains(spanRatio);
                SectDes thisDesign = this.SectionDesignAtSpanRatio(spanRatio);
                SectDes otherSectionDesign = otherDesign.SectionDesignAtSpanRatio(spanRatio);
                SectDes combinedDesign = thisDesign.WithDesignAdded(otherSectionDesign);
                newDesign.AddSectionDesign(combinedDesign, spanRatio, hasCrossSectionOfThisDesign);
            }
            newDesign.FinishedBuilding();
            return newDesign;
        }
    }
}
