/*
 * Middle tier of the scratch tree: one cross-section state per section design spec of a span
 * design spec. SetSectionData clears the list and rebuilds it in the spec's index order. Each new
 * entry builds its own rebar states through SetDesignSpec. SectionDesignData then returns an entry
 * by that index.
 */
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{

   public class TempSpanDesignSpecData<SpDesSpec, SectDesSpec, SectDesData, RebDesSpec, RebDesData, RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType> 
        where SpDesSpec : ISpanDesignSpec<SectDesSpec>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where SectDesData : TempCrossSectionDesignSpecData<SectDesSpec, SectDesData, RebDesData, RebDesSpec, RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>, new()
        where RebDesData :
           TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits, SSCType>, new() 
        where RebDesSpec :
            IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
    {
        private List<SectDesData> m_sectionDesignData =  new List<SectDesData>();

        public TempSpanDesignSpecData()
        { }

        public void SetSectionData(SpDesSpec spanDesignSpec)
        {
            // Clearing and creating a new SectDesData for every entry means the section and rebar
            // trial values all restart from their initial state on each call.
            m_sectionDesignData.Clear();
            for ( int i = 0; i < spanDesignSpec.SpecCount; i++ )
            {
                SectDesSpec specs = spanDesignSpec.SectionDesignSpec(i);
                SectDesData sdd = new SectDesData();
                sdd.SetDesignSpec(specs);
                m_sectionDesignData.Add(sdd);
            }
        }

        public SectDesData SectionDesignData(int index)
        {
            return m_sectionDesignData[index];
        }

    }
}
