/*
 * Top of a scratch tree of trial design state, built from a frame design spec as frame, then
 * spans, then sections, then rebar. SetSpanData clears the list and builds one span-data object
 * per span in index order. Each span-data object in turn builds its section and rebar states, so
 * every call starts all trial values afresh. SpanDesignData returns a span's state by the same
 * index the frame spec uses.
 */
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class TempFrameDesignSpecData<FrDesSpec, SpDesSpec, SpDesData, SectDesSpec, SectDesData, RebDesSpec, RebDesData, RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType> 
        where FrDesSpec : IFrameDesignSpec<SpDesSpec>
        where SpDesSpec : ISpanDesignSpec<SectDesSpec>
        where SpDesData : TempSpanDesignSpecData<SpDesSpec, SectDesSpec, SectDesData, RebDesSpec, RebDesData, RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>, new()

        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where SectDesData : TempCrossSectionDesignSpecData<SectDesSpec, SectDesData, RebDesData,RebDesSpec, RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>, new()
        where RebDesSpec :
            IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where RebDesData :
           TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits, SSCType>, new() 
    {
        /// <summary>
        /// Starts as an empty list, so SpanDesignData called before SetSpanData throws
        /// ArgumentOutOfRangeException rather than failing on null.
        /// </summary>
        private List<SpDesData> m_spanDesignData = new List<SpDesData>();

        public TempFrameDesignSpecData()
        { }

        public void SetSpanData(FrDesSpec frameDesignSpec)
        {
            // Clearing first means a second call replaces the spans instead of appending after
            // them, which keeps indexes aligned with the new spec.
            m_spanDesignData.Clear();
            for (int i = 0; i < frameDesignSpec.SpanCount; i++)
            {
                SpDesSpec specs = frameDesignSpec.SpanDesignSpecAt(i);
                SpDesData sdd = new SpDesData();
                sdd.SetSectionData(specs);
                m_spanDesignData.Add(sdd);
            }
        }
        
        public SpDesData SpanDesignData(int index)
        {
            return m_spanDesignData[index];
        }

    }
}
