/*
 * Holds an ordered list of rebar design specs together with the transverse individual rebar
 * sections for X and Y and a transverse bar type. Specs are found by bar position (first match),
 * by list index, or by design group. List order matters: CreateDesignableRebarSection pairs the
 * spec at index i with designData.RebarDesignSpecData(i), asks each spec for its rebar components
 * with fixed arguments, and combines all components into one section through NewRebarSection on a
 * blank RebSect.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class CrossSectionDesignSpec<RebSect, SectDesSpec, SectDesData, RebDesSpec, RebDesData, RebSectComp, IndRebSect, RebMat, Crits, BarPos, SSCType>
        : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>, new()
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where SectDesData : TempCrossSectionDesignSpecData<SectDesSpec, SectDesData, RebDesData, RebDesSpec, RebSect, RebSectComp, 
            IndRebSect, Crits, BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where RebDesData : TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits, SSCType>, new()
        where IndRebSect : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
    {
        /// <summary>
        /// In the list constructor this is the caller's own list, not a copy, so changes on either
        /// side are seen by both.
        /// </summary>
        private List<RebDesSpec> m_rebarDesignSpecs;
        private readonly IndRebSect m_transverseIndividualRebarSectionX;
        private readonly IndRebSect m_transverseIndividualRebarSectionY;
        private readonly int m_transverseBarType;


        private bool m_fullyBuilt;

        /// <summary>
        /// Leaves every field at its default, the spec list included.
        /// </summary>
        protected CrossSectionDesignSpec()
        {
            
        }

        public CrossSectionDesignSpec(IndRebSect transverseIndividualRebarSectionX, IndRebSect transverseIndividualRebarSectionY, int transverseRebarType) 
        {
            // The capacity of 2 is only a starting size; the list grows as specs are added.
            m_rebarDesignSpecs = new List<RebDesSpec>(2);
            m_transverseIndividualRebarSectionX = transverseIndividualRebarSectionX;
            m_transverseIndividualRebarSectionY = transverseIndividualRebarSectionY;
            m_transverseBarType = transverseRebarType;
        }

        public CrossSectionDesignSpec(List<RebDesSpec> rebarDesignSpecs, IndRebSect transverseIndividualRebarSectionX, IndRebSect transverseIndividualRebarSectionY, int transverseBarType)
        {
            m_rebarDesignSpecs = rebarDesignSpecs;
            m_transverseIndividualRebarSectionX = transverseIndividualRebarSectionX;
            m_transverseIndividualRebarSectionY = transverseIndividualRebarSectionY;
            m_transverseBarType = transverseBarType;
        }

        public void AddRebarDesignSpec(RebDesSpec designSpec)
        {
            m_rebarDesignSpecs.Add(designSpec);
        }

        public void FinishedBuilding()
        {
            m_fullyBuilt = true;
        }

        public RebDesSpec RebarDesignSpec(BarPos barPosition)
        {
            foreach (var spec in m_rebarDesignSpecs)
            {
                // Matching uses BarPos.Equals, and the first spec found wins; if none matches,
                // default (null for reference types) is returned.
                if (spec.BarPosition.Equals(barPosition))
                {
                    return spec;
                }
            }

            return default(RebDesSpec);
        }

        public RebDesSpec RebarDesignSpec(int index)
        {
            // An index outside 0..DesignSpecCount-1 throws ArgumentOutOfRangeException from List.
            return m_rebarDesignSpecs[index];
        }

        public int IndexForRebarDesignSpec(RebDesSpec designSpec)
        {
            // Returns -1 when the spec is not in the list; matching uses the default equality of
            // RebDesSpec.
            return m_rebarDesignSpecs.IndexOf(designSpec);
        }

        public List<RebDesSpec> RebarDesignSpecs(int designGroup)
        {
            // Keeps list order among the specs of the requested group; an unknown group yields an
            // empty list.
            List<RebDesSpec> ret = new List<RebDesSpec>(2);

            foreach (var designSpec in m_rebarDesignSpecs)
            {
                if (designSpec.DesignGroup == designGroup)
                {
                    ret.Add(designSpec);
                }
            }

            return ret;
        }

        public List<RebDesSpec> RebarDesignSpecs()
        {
            // A shallow copy: adding to or removing from the returned list leaves this spec's list
            // unchanged.
            List<RebDesSpec> ret = new List<RebDesSpec>(2);

            foreach (var designSpec in m_rebarDesignSpecs)
            {
                ret.Add(designSpec);
            }

            return ret;
        }

        public int DesignSpecCount
        {
            get
            {
                return m_rebarDesignSpecs.Count;
            }
        }

        public IndRebSect TransverseRebarMaterialX
        {
            get
            {
                // Returns the X transverse individual rebar section given to the constructor.
                return m_transverseIndividualRebarSectionX;
            }
        }

        public IndRebSect TransverseRebarMaterialY
        {
            get
            {
                return m_transverseIndividualRebarSectionY;
            }
        }


        public int TransverseBarType
        {
            get
            {
                return m_transverseBarType;
            }
        }

        public RebSect CreateDesignableRebarSection(Crits criteriaDevTension, Crits criteriaRaw, SectDesData designData)
        {
            // Every spec is asked for components with strainOnly set to true.
            bool strainOnly = true;
            List<RebSectComp> rebarComps = new List<RebSectComp>(DesignSpecCount);
            int desIndex = 0;
            foreach (var rebarDesSpec in m_rebarDesignSpecs)
            {
                // designData must hold an entry for every index from 0 to DesignSpecCount-1, in
                // the same order as the specs.
                var designSpecData = designData.RebarDesignSpecData(desIndex);


                // The same fixed numeric arguments are passed for every spec; a spec may return
                // several components, hence AddRange.
                var rebarComp = rebarDesSpec.CreateRebarSectionComponent(0.0, criteriaDevTension, 0.0, criteriaRaw,
                    0.0, 1.0, double.PositiveInfinity, designSpecData, strainOnly);
                rebarComps.AddRange(rebarComp);
                desIndex++;
            }

            // For a reference type a blank instance is created only to call NewRebarSection on it.
            RebSect rebarSect = default(RebSect) == null ? new RebSect() : default(RebSect);

            return rebarSect.NewRebarSection(rebarComps);
        }

        public List<int> DesignGroupIndexes()
        {
            List<int> ret = new List<int>(4);

            foreach (var rebarDesSpec in m_rebarDesignSpecs)
            {
                ret.Add(rebarDesSpec.DesignGroup);
            }

            // Sorting before Distinct leaves the result ascending, because Distinct keeps first
            // occurrences in order: groups 2, 1, 2 give 1, 2.
            ret.Sort();
            ret = ret.Distinct().ToList();

            return ret;
        }
    }
}
