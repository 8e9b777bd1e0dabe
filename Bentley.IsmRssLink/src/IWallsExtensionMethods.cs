/*
 * Copies an IWalls collection into a List in index order, so callers can use List methods such as
 * Find.
 */
using System.Collections.Generic;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink
{
    static class IWallsExtensionMethods
    {
        public static List<IWall> AsList(this IWalls walls)
        {
            var result = new List<IWall>();
            for (int i = 0; i < walls.GetCount(); i++)
            {
                result.Add(walls.GetAt(i));
            }
            return result;
        }

    }
}
