/*
 * Tracks a trial bar index and layer count for one rebar design spec, each stepped up by one
 * within a limit. The limits come from SetRebarDesignSpec (BarTypeCount − 1 and MaxNumLayers) or
 * from SetData. Until one of those runs, both limits are zero, so the bar index stays at 0 and the
 * layer count stays at 1.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Class that is used to track the data progressively while looping through elastic stress analysis results
    /// </summary>
    public class TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits, SSCType>
        where RebDesSpec :
            IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
    {
        private int m_maxBarIndex = 0;
        private int m_maxNumLayers = 0;
        private int m_barIndex = 0;
        private int m_numLayers = 1;

        public TempRebarDesignSpecData()
        { }

        public int CurrentBarIndex
        {
            get { return m_barIndex; }
        }

        public int CurrentNumLayers
        {
            get { return m_numLayers; }
        }

        /// <summary>
        /// Returns false once the cap is reached, so callers can simply loop on the call until it
        /// returns false.
        /// </summary>
        public bool IncrementBarSize()
        {
            if (m_barIndex < m_maxBarIndex)
            {
                m_barIndex++;
                return true;
            }
            return false;
        }

        public bool IncrementNumLayers()
        {
            if (m_numLayers < m_maxNumLayers)
            {
                m_numLayers++;
                return true;
            }
            return false;
        }

        public void SetRebarDesignSpec(RebDesSpec rebarDesignSpec)
        {
            // A spec with zero bar types gives a cap of −1, so IncrementBarSize never succeeds and
            // the index stays at 0.
            m_maxBarIndex = rebarDesignSpec.BarTypeCount - 1;
            m_maxNumLayers = rebarDesignSpec.MaxNumLayers;
        }

        /// <summary>
        /// Writes all four values without checks, so a bar index above maxIndex is kept as it is
        /// and later increments just return false.
        /// </summary>
        public void SetData(int barIndex, int numLayers, int maxIndex, int maxNumLayers)
        {
            m_barIndex = barIndex;
            m_numLayers = numLayers;
            m_maxBarIndex = maxIndex;
            m_maxNumLayers = maxNumLayers;
        }
    }
}
