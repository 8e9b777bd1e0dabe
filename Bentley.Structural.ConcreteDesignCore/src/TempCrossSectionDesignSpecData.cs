/*
 * Keeps one trial bar-size and layer-count state for each rebar design spec of a cross-section
 * design spec, in the spec's index order. SetDesignSpec creates a fresh state per spec and lets it
 * read that spec's limits. RebarDesignSpecData returns a state by that same index.
 * SetMaxRebarDiameter moves every state to its largest bar index.
 */
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{

    public class TempCrossSectionDesignSpecData<SectDesSpec, SectDesData, RebDesData, RebDesSpec, RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>  
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where RebDesData : TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits,SSCType>, new() 
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits,SSCType>
    {
        private List<RebDesData> m_rebarDesignSpecData = new List<RebDesData>();

        public TempCrossSectionDesignSpecData()
        {
        }

        public TempCrossSectionDesignSpecData(SectDesSpec crossSectionDesignSpec)
        {
            SetDesignSpec(crossSectionDesignSpec);
        }

        /// <summary>
        /// The index is the rebar spec index; an index outside the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public RebDesData RebarDesignSpecData(int index)
        {
            return m_rebarDesignSpecData[index];
        }

        /// <summary>
        /// Appends without clearing, so indexes match the spec's rebar spec indexes when the list
        /// starts empty, as it does after either constructor.
        /// </summary>
        public void SetDesignSpec(SectDesSpec crossSectionDesignSpec)
        {
            for ( int i = 0; i < crossSectionDesignSpec.DesignSpecCount; i++ )
            {
                RebDesSpec rdsp = crossSectionDesignSpec.RebarDesignSpec(i);
                RebDesData rdsd = new RebDesData();
                rdsd.SetRebarDesignSpec(rdsp);
                m_rebarDesignSpecData.Add(rdsd);
            }
        }

        public void SetMaxRebarDiameter()
        {
            foreach (RebDesData designSpecData in m_rebarDesignSpecData)
            {
                while (designSpecData.IncrementBarSize());
            }
        }
    }
}
