/*
 * Builds fixed lookup tables that link the columns of each RssTableSection table to the dimensions
 * of an IsmParametricShapeKind shape, all filled once by the static constructor. RssParametersMap
 * gives each table's column positions. TableSectionToIsmSectionMap picks the shape for a table.
 * ParameterMapping gives, for each shape, the column each IsmParameter is read from, and those
 * numbers are taken from RssParametersMap. IsmParameterOrder lists each shape's parameters in
 * sequence. For example, a Channel table maps to shape Channel, and
 * ParameterMapping[Channel][flangeWidth] is 4, the BfTop column.
 */
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink.Mappings
{
    internal static class ParameterMappings
    {
        /// <summary>
        /// Maps each of the eight table kinds to one shape kind; no two tables map to the same
        /// shape, and LL is not the target of any table.
        /// </summary>
        private static Dictionary<RssTableSection, IsmParametricShapeKind> m_TableSectionToIsmSectionMap;
        /// <summary>
        /// For each table kind, gives the zero-based position of each column that table holds;
        /// positions in each table run from 0 with no gaps.
        /// </summary>
        private static Dictionary<RssTableSection, Dictionary<RssParameter, int>> m_RssParametersMap;
        /// <summary>
        /// For each shape kind, gives the column position each of its dimensions is read from; the
        /// values are copied from m_RssParametersMap when the type starts, not looked up later.
        /// </summary>
        private static Dictionary<IsmParametricShapeKind, Dictionary<IsmParameter, int>> m_ParameterMapping;

        /// <summary>
        /// For each shape kind, gives the sequence of its dimensions; each list names exactly the
        /// keys of that shape's m_ParameterMapping entry.
        /// </summary>
        private static Dictionary<IsmParametricShapeKind, List<IsmParameter>> m_IsmParameterOrder;

        /// <summary>
        /// These getters return the stored dictionaries themselves, not copies, so any change a
        /// caller makes is seen by every later reader of the class.
        /// </summary>
        internal static Dictionary<RssTableSection, IsmParametricShapeKind> TableSectionToIsmSectionMap
        {
            get { return ParameterMappings.m_TableSectionToIsmSectionMap; }
        }

        internal static Dictionary<RssTableSection, Dictionary<RssParameter, int>> RssParametersMap
        {
            get { return ParameterMappings.m_RssParametersMap; }
        }

        internal static Dictionary<IsmParametricShapeKind, Dictionary<IsmParameter, int>> ParameterMapping
        {
            get { return ParameterMappings.m_ParameterMapping; }
        }

        internal static Dictionary<IsmParametricShapeKind, List<IsmParameter>> IsmParameterOrder
        {
            get { return ParameterMappings.m_IsmParameterOrder; }
        }



        /// <summary>
        /// Runs once, before the first use of any member of the class. The steps must stay in this
        /// order: the ParameterMapping entries index into m_RssParametersMap, which must already
        /// hold the table and column, or the indexer throws KeyNotFoundException. Adding a
        /// duplicate key with Add throws as well. Any exception here makes the type unusable, and
        /// every later access then throws TypeInitializationException.
        /// </summary>
        static ParameterMappings()
        {
            m_TableSectionToIsmSectionMap = new Dictionary<RssTableSection, IsmParametricShapeKind>();
            m_RssParametersMap = new Dictionary<RssTableSection, Dictionary<RssParameter, int>>();
            m_ParameterMapping = new Dictionary<IsmParametricShapeKind, Dictionary<IsmParameter, int>>();
            m_IsmParameterOrder = new Dictionary<IsmParametricShapeKind,List<IsmParameter>>();

            // Despite its name, this list is stored for the Rectangular shape that the TS table
            // maps to.
            List<IsmParameter> iSection = new List<IsmParameter>();
            iSection.Add(IsmParameter.height);
            iSection.Add(IsmParameter.width);
            iSection.Add(IsmParameter.thickness);
            m_IsmParameterOrder.Add(IsmParametricShapeKind.Rectangular, iSection);

            List<IsmParameter> channel = new List<IsmParameter>();
            channel.Add(IsmParameter.depth);
            channel.Add(IsmParameter.flangeThickness);
            channel.Add(IsmParameter.flangeWidth);
            channel.Add(IsmParameter.webThickness);
            m_IsmParameterOrder.Add(IsmParametricShapeKind.Channel, channel);
            m_IsmParameterOrder.Add(IsmParametricShapeKind.I, channel);
            m_IsmParameterOrder.Add(IsmParametricShapeKind.Tee, channel);

            List<IsmParameter> pipe = new List<IsmParameter>();
            pipe.Add(IsmParameter.outerDiameter);
            pipe.Add(IsmParameter.thickness);
            m_IsmParameterOrder.Add(IsmParametricShapeKind.Pipe, pipe);

            List<IsmParameter> L = new List<IsmParameter>();
            L.Add(IsmParameter.depth);
            L.Add(IsmParameter.width);
            L.Add(IsmParameter.thickness);
            m_IsmParameterOrder.Add(IsmParametricShapeKind.L, L);

            // Holds the L dimensions in the same order, then spacing.
            List<IsmParameter> LL = new List<IsmParameter>();
            LL.Add(IsmParameter.depth);
            LL.Add(IsmParameter.width);
            LL.Add(IsmParameter.thickness);
            LL.Add(IsmParameter.spacing);
            m_IsmParameterOrder.Add(IsmParametricShapeKind.LL, LL);

            // Round bars have a single dimension.
            List<IsmParameter> rBar = new List<IsmParameter>();
            rBar.Add(IsmParameter.diameter);
            m_IsmParameterOrder.Add(IsmParametricShapeKind.RBar, rBar);

            List<IsmParameter> flatBar = new List<IsmParameter>();
            flatBar.Add(IsmParameter.height);
            flatBar.Add(IsmParameter.width);
            m_IsmParameterOrder.Add(IsmParametricShapeKind.FlatBar, flatBar);

            Dictionary<RssParameter, int> ISectionParameters = new Dictionary<RssParameter, int>()
            {
                {RssParameter.SectionSize, 0},
                {RssParameter.RolledFlag, 1},
                {RssParameter.Depth, 2},
                {RssParameter.Tw, 3},
                {RssParameter.BfTop, 4},
                {RssParameter.TfTop, 5},
                {RssParameter.BfBot, 6},
                {RssParameter.TfBot, 7},
                {RssParameter.ktop, 8},
                {RssParameter.kbot, 9},
                {RssParameter.Area, 10},
                {RssParameter.Ix, 11},
                {RssParameter.SxTop, 12},
                {RssParameter.Zx, 13},
                {RssParameter.Iy, 14},
                {RssParameter.Sy, 15},
                {RssParameter.Zy, 16},
                {RssParameter.J, 17},
                {RssParameter.Cw, 18},
                {RssParameter.RtTop, 19},
                {RssParameter.RtBot, 20},
            };
            m_RssParametersMap.Add(RssTableSection.I, ISectionParameters);

            Dictionary<RssParameter, int> TSSectionParameters = new Dictionary<RssParameter, int>()
            {
                {RssParameter.SectionSize, 0},
                {RssParameter.RolledFlag, 1},
                {RssParameter.Depth, 2},
                {RssParameter.Tw, 3},
                {RssParameter.BfTop, 4},
                {RssParameter.TfTop, 5},
                {RssParameter.Area, 6},
                {RssParameter.Ix, 7},
                {RssParameter.SxTop, 8},
                {RssParameter.Zx, 9},
                {RssParameter.Iy, 10},
                {RssParameter.Sy, 11},
                {RssParameter.Zy, 12},
                {RssParameter.J, 13},
            };
            m_RssParametersMap.Add(RssTableSection.TS, TSSectionParameters);

            // Tw at 3 is the column the Pipe shape reads as thickness.
            Dictionary<RssParameter, int> PipeSectionParameters = new Dictionary<RssParameter, int>()
            {
                {RssParameter.SectionSize, 0},
                {RssParameter.RolledFlag, 1},
                {RssParameter.OutDia, 2},
                {RssParameter.Tw, 3},
                {RssParameter.Area, 4},
                {RssParameter.Ix, 5},
                {RssParameter.SxTop, 6},
                {RssParameter.Zx, 7},
            };
            m_RssParametersMap.Add(RssTableSection.Pipe, PipeSectionParameters);

            // Leg columns Vleg, Hleg and tleg take positions 2 to 4 in place of Depth, Tw and the
            // flange columns.
            Dictionary<RssParameter, int> LSectionParameters = new Dictionary<RssParameter, int>()
            {
                {RssParameter.SectionSize, 0},
                {RssParameter.RolledFlag, 1},
                {RssParameter.Vleg, 2},
                {RssParameter.Hleg, 3},
                {RssParameter.tleg, 4},
                {RssParameter.Area, 5},
                {RssParameter.Ix, 6},
                {RssParameter.SxTop, 7},
                {RssParameter.Zx, 8},
                {RssParameter.Iy, 9},
                {RssParameter.Sy, 10},
                {RssParameter.Zy, 11},
                {RssParameter.J, 12},
                {RssParameter.Cw, 13},
            };
            m_RssParametersMap.Add(RssTableSection.L, LSectionParameters);

            // Has ktop at 6 but no kbot, so Area falls at 7.
            Dictionary<RssParameter, int> TeeSectionParameters = new Dictionary<RssParameter, int>()
            {
                {RssParameter.SectionSize, 0},
                {RssParameter.RolledFlag, 1},
                {RssParameter.Depth, 2},
                {RssParameter.Tw, 3},
                {RssParameter.BfTop, 4},
                {RssParameter.TfTop, 5},
                {RssParameter.ktop, 6},
                {RssParameter.Area, 7},
                {RssParameter.Ix, 8},
                {RssParameter.SxTop, 9},
                {RssParameter.Zx, 10},
                {RssParameter.Iy, 11},
                {RssParameter.Sy, 12},
                {RssParameter.Zy, 13},
                {RssParameter.J, 14},
                {RssParameter.Cw, 15},
            };
            m_RssParametersMap.Add(RssTableSection.Tee, TeeSectionParameters);

            // SxBot, xBar and e0 appear in this table only.
            Dictionary<RssParameter, int> ChannelSectionParameters = new Dictionary<RssParameter, int>()
            {
                {RssParameter.SectionSize, 0},
                {RssParameter.RolledFlag, 1},
                {RssParameter.Depth, 2},
                {RssParameter.Tw, 3},
                {RssParameter.BfTop, 4},
                {RssParameter.TfTop, 5},
                {RssParameter.ktop, 6},
                {RssParameter.kbot, 7},
                {RssParameter.Area, 8},
                {RssParameter.Ix, 9},
                {RssParameter.SxTop, 10},
                {RssParameter.SxBot, 11},
                {RssParameter.Zx, 12},
                {RssParameter.Iy, 13},
                {RssParameter.Sy, 14},
                {RssParameter.Zy, 15},
                {RssParameter.J, 16},
                {RssParameter.Cw, 17},
                {RssParameter.xBar, 18},
                {RssParameter.e0, 19},
            };
            m_RssParametersMap.Add(RssTableSection.Channel, ChannelSectionParameters);

            // Has no RolledFlag column, so Diameter sits at 1 and Area at 2; positions from the
            // other tables do not carry over here.
            Dictionary<RssParameter, int> RoundbarSectionParameters = new Dictionary<RssParameter, int>()
            {
                {RssParameter.SectionSize, 0},
                {RssParameter.Diameter, 1},
                {RssParameter.Area, 2},
            };
            m_RssParametersMap.Add(RssTableSection.Roundbar, RoundbarSectionParameters);

            // A flat bar's width and thickness are held in the BfTop and TfTop columns, at 2 and
            // 3.
            Dictionary<RssParameter, int> FlatbarSectionParameters = new Dictionary<RssParameter, int>()
            {
                {RssParameter.SectionSize, 0},
                {RssParameter.RolledFlag, 1},
                {RssParameter.BfTop, 2},
                {RssParameter.TfTop, 3},
                {RssParameter.Area, 4},
            };
            m_RssParametersMap.Add(RssTableSection.Flatbar, FlatbarSectionParameters);

            // Each of the eight tables in m_RssParametersMap gets exactly one shape here.
            m_TableSectionToIsmSectionMap.Add(RssTableSection.TS, IsmParametricShapeKind.Rectangular);
            m_TableSectionToIsmSectionMap.Add(RssTableSection.Channel, IsmParametricShapeKind.Channel);
            m_TableSectionToIsmSectionMap.Add(RssTableSection.Pipe, IsmParametricShapeKind.Pipe);
            m_TableSectionToIsmSectionMap.Add(RssTableSection.I, IsmParametricShapeKind.I);
            m_TableSectionToIsmSectionMap.Add(RssTableSection.L, IsmParametricShapeKind.L);
            m_TableSectionToIsmSectionMap.Add(RssTableSection.Roundbar, IsmParametricShapeKind.RBar);
            m_TableSectionToIsmSectionMap.Add(RssTableSection.Flatbar, IsmParametricShapeKind.FlatBar);
            m_TableSectionToIsmSectionMap.Add(RssTableSection.Tee, IsmParametricShapeKind.Tee);

            // Column numbers are read from the TS table instead of written out, so they follow any
            // renumbering of that table: height gets Depth, 2; width gets BfTop, 4; thickness gets
            // Tw, 3.
            Dictionary<IsmParameter, int> iSectionMappings = new Dictionary<IsmParameter, int>();
            iSectionMappings.Add(IsmParameter.height, m_RssParametersMap[RssTableSection.TS][RssParameter.Depth]);
            iSectionMappings.Add(IsmParameter.width, m_RssParametersMap[RssTableSection.TS][RssParameter.BfTop]);
            iSectionMappings.Add(IsmParameter.thickness, m_RssParametersMap[RssTableSection.TS][RssParameter.Tw]);
            m_ParameterMapping.Add(IsmParametricShapeKind.Rectangular, iSectionMappings);

            // From the Channel table: depth 2, flangeThickness TfTop 5, flangeWidth BfTop 4,
            // webThickness Tw 3.
            Dictionary<IsmParameter, int> channelMappings = new Dictionary<IsmParameter, int>();
            channelMappings.Add(IsmParameter.depth, m_RssParametersMap[RssTableSection.Channel][RssParameter.Depth]);
            channelMappings.Add(IsmParameter.flangeThickness, m_RssParametersMap[RssTableSection.Channel][RssParameter.TfTop]);
            channelMappings.Add(IsmParameter.flangeWidth, m_RssParametersMap[RssTableSection.Channel][RssParameter.BfTop]);
            channelMappings.Add(IsmParameter.webThickness, m_RssParametersMap[RssTableSection.Channel][RssParameter.Tw]);
            m_ParameterMapping.Add(IsmParametricShapeKind.Channel, channelMappings);

            // From the Pipe table: outerDiameter OutDia 2, thickness Tw 3.
            Dictionary<IsmParameter, int> pipeMappings = new Dictionary<IsmParameter, int>();
            pipeMappings.Add(IsmParameter.outerDiameter, m_RssParametersMap[RssTableSection.Pipe][RssParameter.OutDia]);
            pipeMappings.Add(IsmParameter.thickness, m_RssParametersMap[RssTableSection.Pipe][RssParameter.Tw]);
            m_ParameterMapping.Add(IsmParametricShapeKind.Pipe, pipeMappings);

            Dictionary<IsmParameter, int> iMappings = new Dictionary<IsmParameter, int>();
            iMappings.Add(IsmParameter.depth, m_RssParametersMap[RssTableSection.I][RssParameter.Depth]);
            iMappings.Add(IsmParameter.flangeThickness, m_RssParametersMap[RssTableSection.I][RssParameter.TfTop]);
            iMappings.Add(IsmParameter.flangeWidth, m_RssParametersMap[RssTableSection.I][RssParameter.BfTop]);
            iMappings.Add(IsmParameter.webThickness, m_RssParametersMap[RssTableSection.I][RssParameter.Tw]);
            m_ParameterMapping.Add(IsmParametricShapeKind.I, iMappings);

            // From the L table: depth Vleg 2, width Hleg 3, thickness tleg 4.
            Dictionary<IsmParameter, int> LMappings = new Dictionary<IsmParameter, int>();
            LMappings.Add(IsmParameter.depth, m_RssParametersMap[RssTableSection.L][RssParameter.Vleg]);
            LMappings.Add(IsmParameter.width, m_RssParametersMap[RssTableSection.L][RssParameter.Hleg]);
            LMappings.Add(IsmParameter.thickness, m_RssParametersMap[RssTableSection.L][RssParameter.tleg]);
            m_ParameterMapping.Add(IsmParametricShapeKind.L, LMappings);

            // LL has no table of its own, so its first three dimensions reuse the L table
            // positions 2, 3 and 4.
            Dictionary<IsmParameter, int> LLMappings = new Dictionary<IsmParameter, int>();
            LLMappings.Add(IsmParameter.depth, m_RssParametersMap[RssTableSection.L][RssParameter.Vleg]);
            LLMappings.Add(IsmParameter.width, m_RssParametersMap[RssTableSection.L][RssParameter.Hleg]);
            LLMappings.Add(IsmParameter.thickness, m_RssParametersMap[RssTableSection.L][RssParameter.tleg]);
            // -1 is not a position in any table above, so spacing has no column to read from.
            LLMappings.Add(IsmParameter.spacing, -1);
            m_ParameterMapping.Add(IsmParametricShapeKind.LL, LLMappings);

            Dictionary<IsmParameter, int> RBarMappings = new Dictionary<IsmParameter, int>();
            // From the Roundbar table: Diameter 1.
            RBarMappings.Add(IsmParameter.diameter, m_RssParametersMap[RssTableSection.Roundbar][RssParameter.Diameter]);
            m_ParameterMapping.Add(IsmParametricShapeKind.RBar, RBarMappings);

            // Height comes from TfTop, 3, and width from BfTop, 2.
            Dictionary<IsmParameter, int> flatBarMappings = new Dictionary<IsmParameter, int>();
            flatBarMappings.Add(IsmParameter.height, m_RssParametersMap[RssTableSection.Flatbar][RssParameter.TfTop]);
            flatBarMappings.Add(IsmParameter.width, m_RssParametersMap[RssTableSection.Flatbar][RssParameter.BfTop]);
            m_ParameterMapping.Add(IsmParametricShapeKind.FlatBar, flatBarMappings);

            Dictionary<IsmParameter, int> teeMappings = new Dictionary<IsmParameter, int>();
            teeMappings.Add(IsmParameter.depth, m_RssParametersMap[RssTableSection.Tee][RssParameter.Depth]);
            teeMappings.Add(IsmParameter.flangeThickness, m_RssParametersMap[RssTableSection.Tee][RssParameter.TfTop]);
            teeMappings.Add(IsmParameter.flangeWidth, m_RssParametersMap[RssTableSection.Tee][RssParameter.BfTop]);
            teeMappings.Add(IsmParameter.webThickness, m_RssParametersMap[RssTableSection.Tee][RssParameter.Tw]);
            m_ParameterMapping.Add(IsmParametricShapeKind.Tee, teeMappings);
        }
        
        /// <summary>
        /// Names shape dimensions; they are the keys of the ParameterMapping entries and the items
        /// of the IsmParameterOrder lists. Each shape uses only some of them.
        /// </summary>
        public enum IsmParameter
        {
            height,
            width,
            thickness,
            depth,
            flangeThickness,
            flangeWidth,
            webThickness,
            spacing,
            outerDiameter,
            diameter
        }

        public enum RssParameter
        {
            SectionSize,
            RolledFlag,
            Depth,
            Tw,
            BfTop,
            TfTop,
            BfBot,
            TfBot,
            ktop,
            kbot,
            Area,
            Ix,
            SxTop,
            SxBot,
            Zx,
            Iy,
            Sy,
            Zy,
            J,
            Cw,
            RtTop,
            RtBot,
            OutDia,
            Vleg,
            Hleg,
            tleg,
            xBar,
            e0,
            Diameter
        }

    }
}
