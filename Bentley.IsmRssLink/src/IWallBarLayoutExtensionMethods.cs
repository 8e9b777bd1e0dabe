/*
 * Copies the bar sets of an RSS wall bar layout into a List in index order. Only sets that have at
 * least one bar placement are kept, so a layout whose sets are all empty yields an empty list.
 */
using System.Collections.Generic;

namespace Bentley.IsmRssLink
{
    using RssDataAccess = RAMDATAACCESSLib;

    internal static class IWallBarLayoutExtensionMethods
    {
        public static List<RssDataAccess.IWallBarSet> WallBarSetsAsList(this RssDataAccess.IWallBarLayout hvWallBarLayout)
        {
            List<RssDataAccess.IWallBarSet> wallBarSets = new List<RssDataAccess.IWallBarSet>();
            RssDataAccess.IWallBarSets rawWallbarSets = hvWallBarLayout.GetWallBarSets();
            int count = rawWallbarSets.GetCount();
            for (int i = 0; i < count; i++)
			{
                RssDataAccess.IWallBarSet rawWallbarSet = rawWallbarSets.GetAt(i);
                if (rawWallbarSet.GetWallBarPlacements().GetCount() > 0)
                {
                    wallBarSets.Add(rawWallbarSet);
                }
            }
            return wallBarSets;
		}
    }
}
