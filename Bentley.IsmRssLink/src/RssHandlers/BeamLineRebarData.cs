/*
 * BeamLineRebarData asks the concrete beam module, once at construction, for the shear, top and
 * bottom bar sets of one beam line on one story. The results land in unmanaged buffers with a
 * count for each kind. Bar set locations are measured along the whole line. GetBeamLineRebarData
 * walks the beams in list order, keeping a running length, clips each bar set to each beam's span
 * and re-bases it to that beam's start. Each clipped piece becomes a BeamRebarData, which looks up
 * its label, diameter and area in RssData's bar designation lists by the bar set's reinforcement
 * index.
 */
using System;
using System.Collections.Generic;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.RssHandlers
{
    /// <summary>
    /// One bar set clipped to one beam; StartLoc and EndLoc are measured from that beam's start,
    /// not from the start of the line.
    /// </summary>
    class BeamRebarData
    {
        private BeamWrapper m_beam;
        private SBM_BAR_SET m_barSet;
        private SBM_BAR_SET_CHAR m_barSetStr;
        private double m_startLoc = 0;
        private double m_endLoc = 0;
        private BeamLineRebarData.RebarType m_rebarType;
        private RssData m_rssData;

        internal BeamWrapper Beam
        {
            get
            {
                return m_beam;
            }
        }

        public SBM_BAR_SET BarSet
        {
            get
            {
                return m_barSet;
            }
        }

        public SBM_BAR_SET_CHAR BarSetStr
        {
            get
            {
                return m_barSetStr;
            }
        }

        public double StartLoc
        {
            get
            {
                return m_startLoc;
            }
        }

        public double EndLoc
        {
            get
            {
                return m_endLoc;
            }
        }

        public string Label
        {
            get 
            {
                // The index is only safe because GetBeamLineRebarData skips bar sets whose
                // lReinIndexNum is -1 or beyond the designation data list.
                return m_rssData.GetBarDesignationList()[BarSet.lReinIndexNum];
            }
        }

        public double Diameter
        {
            get
            {
                // In each designation data row, element 1 is read as the diameter and element 0 as
                // the area.
                return m_rssData.GetBarDesignationDataList()[BarSet.lReinIndexNum][1];
            }
        }

        public double Radius
        {
            get
            {
                return Diameter / 2.0;
            }
        }

        public double Area
        {
            get
            {
                return m_rssData.GetBarDesignationDataList()[BarSet.lReinIndexNum][0];
            }
        }

        public BeamLineRebarData.RebarType RebarType
        {
            get
            {
                return m_rebarType;
            }
        }

        public BeamRebarData(RssData rssData, SBM_BAR_SET barSet, SBM_BAR_SET_CHAR barSetStr, BeamLineRebarData.RebarType rebarType, double startLoc, double endLoc, BeamWrapper beam)
        {
            m_rssData = rssData;
            m_barSet = barSet;
            m_barSetStr = barSetStr;
            m_startLoc = startLoc;
            m_endLoc = endLoc;
            m_beam = beam;
            m_rebarType = rebarType;
        }
    }

    class BeamLineRebarData
    {
        public enum RebarType
        {
            Shear,
            Top,
            Bottom
        }

        /// <summary>
        /// Each pointer starts out pointing at a null pointer; GetBeamBarSets2 in the constructor
        /// fills it with an array, and the matching l field holds how many entries it has.
        /// </summary>
        IntPtr ppShearBarSet = IntPtrUtils.GetPtrToNullPtr();
        IntPtr ppShearBarSetStr = IntPtrUtils.GetPtrToNullPtr();

        IntPtr ppTopFlxBarSet = IntPtrUtils.GetPtrToNullPtr();
        IntPtr ppTopFlxSetStr = IntPtrUtils.GetPtrToNullPtr();

        IntPtr ppBotFlxBarSet = IntPtrUtils.GetPtrToNullPtr();
        IntPtr ppBotFlxSetStr = IntPtrUtils.GetPtrToNullPtr();

        int lShearBarSet;
        int lTopBarSet;
        int lBotBarSet;

        private RssData m_rssData;

        private List<BeamWrapper> m_beamLine;
        
        public int GetBarSetCount(RebarType type)
        {
            // Any other enum value gives 0, so loops driven by this count do no work.
            switch (type)
            {
                case RebarType.Top:
                    return TopBarSetCount();
                case RebarType.Shear:
                    return ShearBarSetCount();
                case RebarType.Bottom:
                    return BotBarSetCount();
                default:
                    return 0;
            }
        }

        public SBM_BAR_SET GetBarSet(RebarType type, int i)
        {
            switch (type)
            {
                case RebarType.Top:
                    return TopBarSetAt(i);
                case RebarType.Shear:
                    return ShearBarSetAt(i);
                case RebarType.Bottom:
                    return BotBarSetAt(i);
                default:
                    return new SBM_BAR_SET();
            }
        }

        public SBM_BAR_SET_CHAR GetBarSetStr(RebarType type, int i)
        {
            switch (type)
            {
                case RebarType.Top:
                    return TopBarSetStrAt(i);
                case RebarType.Shear:
                    return ShearBarSetStrAt(i);
                case RebarType.Bottom:
                    return BotBarSetStrAt(i);
                default:
                    return new SBM_BAR_SET_CHAR();
            }
        }

        public int TopBarSetCount()
        {
            return lTopBarSet;
        }

        public int BotBarSetCount()
        {
            return lBotBarSet;
        }

        public int ShearBarSetCount()
        {
            return lShearBarSet;
        }

        /// <summary>
        /// Reads the i-th struct from the filled buffer; nothing here checks i against
        /// TopBarSetCount, so callers must keep i below it.
        /// </summary>
        public SBM_BAR_SET TopBarSetAt(int i)
        {
            return IntPtrUtils.GetStructAt<SBM_BAR_SET>(ppTopFlxBarSet, i);
        }

        public SBM_BAR_SET_CHAR TopBarSetStrAt(int i)
        {
            return IntPtrUtils.GetStructAt<SBM_BAR_SET_CHAR>(ppTopFlxSetStr, i);
        }

        public SBM_BAR_SET BotBarSetAt(int i)
        {
            return IntPtrUtils.GetStructAt<SBM_BAR_SET>(ppBotFlxBarSet, i);
        }

        public SBM_BAR_SET_CHAR BotBarSetStrAt(int i)
        {
            return IntPtrUtils.GetStructAt<SBM_BAR_SET_CHAR>(ppBotFlxSetStr, i);
        }

        public SBM_BAR_SET ShearBarSetAt(int i)
        {
            return IntPtrUtils.GetStructAt<SBM_BAR_SET>(ppShearBarSet, i);
        }

        public SBM_BAR_SET_CHAR ShearBarSetStrAt(int i)
        {
            return IntPtrUtils.GetStructAt<SBM_BAR_SET_CHAR>(ppShearBarSetStr, i);
        }

        public List<BeamRebarData> GetBeamLineRebarData(RebarType rebarType)
        {
            // Fetched once and used only to bounds-check reinforcement indices.
            List<double[]> barDesigDataList = m_rssData.GetBarDesignationDataList();

            double totalLength = 0;

            List<BeamRebarData> beamLineRebar = new List<BeamRebarData>();
            foreach (BeamWrapper beam in m_beamLine)
            {
                // Running length example: beams of length 10 and 15. For the second beam
                // oldTotalLength is 10 and totalLength is 25.
                double oldTotalLength = totalLength;
                totalLength += beam.LocationLine.Length;

                // The same line-wide bar sets are tested against every beam, so one bar set can
                // produce a piece on several beams.
                for (int i = 0; i < this.GetBarSetCount(rebarType); i++)
                {
                    SBM_BAR_SET barSet = GetBarSet(rebarType, i);
                    SBM_BAR_SET_CHAR barSetStr = GetBarSetStr(rebarType, i);

                    // A bar set with no reinforcement index (-1) or an index past the designation
                    // data cannot be labelled or sized, so it is skipped.
                    if (barSet.lReinIndexNum == -1 || barDesigDataList.Count - 1 < barSet.lReinIndexNum)
                    {
                        continue;
                    }

                    double startLoc = barSet.fStartLoc;
                    double endLoc = barSet.fEndLoc;

                    // Skips bar sets lying wholly before or after this beam. A bar ending exactly
                    // at the beam's start is kept and yields a zero-length piece 0..0.
                    if (endLoc < oldTotalLength || startLoc > totalLength)
                    {
                        continue;
                    }

                    // Clip to the beam and shift to its start. A bar from 8 to 20 gives 8..10 on
                    // the first beam and 0..10 on the second, which spans 10..25.
                    if (startLoc < oldTotalLength)
                        startLoc = oldTotalLength;
                    if (endLoc > totalLength)
                        endLoc = totalLength;

                    startLoc -= oldTotalLength;
                    endLoc -= oldTotalLength;

                    beamLineRebar.Add(new BeamRebarData(m_rssData, barSet, barSetStr, rebarType, startLoc, endLoc, beam));
                }
            }

            return beamLineRebar;
        }
        
        /// <summary>
        /// The story and line number come from the first beam, so the list must be non-empty and
        /// its first beam must resolve to a story. Counts stay 0 if the module reports none.
        /// </summary>
        public BeamLineRebarData(RssData rssData, List<BeamWrapper> beamLine)
        {
            m_rssData = rssData;
            m_beamLine = beamLine;

            int lStoryID = m_beamLine[0].Story.lUID;
            int lLineNumber = m_beamLine[0].Element.lBeamLineNumber;

            rssData.ConcreteBeamModule.GetBeamBarSets2(lStoryID, lLineNumber, 
                ppShearBarSet, ppShearBarSetStr, ref lShearBarSet,
                ppTopFlxBarSet, ppTopFlxSetStr, ref lTopBarSet,
                ppBotFlxBarSet, ppBotFlxSetStr, ref lBotBarSet);
        }
    }
}
