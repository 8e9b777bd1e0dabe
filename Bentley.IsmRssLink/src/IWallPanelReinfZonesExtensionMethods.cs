/*
 * Copies a reinforcement-zone collection into a List in index order, reading each entry once with
 * GetAt.
 */
using System.Collections.Generic;

namespace Bentley.IsmRssLink
{
    static class IWallPanelReinfZonesExtensionMethods
    {
        public static List<RAMDATAACCESSLib.IWallPanelReinfZone> AsList(this RAMDATAACCESSLib.IWallPanelReinfZones panelReinfZones)
        {
            var result = new List<RAMDATAACCESSLib.IWallPanelReinfZone>();
            for (int i = 0; i < panelReinfZones.GetCount(); i++)
            {
                result.Add(panelReinfZones.GetAt(i));
            }

            return result;
        }
    }
}
