/*
 * Extension methods on an RSS story that read and rewrite the slab outline and the slab openings
 * of the story's floor type. Each method fetches the edge or opening collection through
 * GetFloorType and changes or reads it in place. Adding turns an ordered point list into segments
 * by joining each point to the next and the last back to the first. Reading returns one start
 * point per edge.
 */
using System.Collections.Generic;

using Bentley.Geometry;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    using RSSDataAccess = RAMDATAACCESSLib;

    internal static class IStoryExtensionMethods
    {
        /// <summary>
        /// Does nothing when the story is null.
        /// </summary>
        public static void EnsureFloorTypeIsolation(this RSSDataAccess.IStory rssStory)
        {
            if (rssStory != null)
            {
                rssStory.IsolateFloorType();
            }
        }

        public static List<DPoint2d> GetSlabEdgePolygons(this RSSDataAccess.IStory rssStory)
        {
            List<DPoint2d> pts = new List<DPoint2d>();

            RSSDataAccess.ISlabEdges edges = rssStory.GetFloorType().GetAllSlabEdges();

            // The end point x2, y2 is read but not kept, so n edges yield exactly n points, one
            // start point per edge.
            double x1 = 0.0, y1 = 0.0, x2 = 0.0, y2 = 0.0;
            for (int i = 0; i < edges.GetCount(); i++)
            {
                RSSDataAccess.ISlabEdge edge = edges.GetAt(i);

                edge.GetCoordinates(out x1, out y1, out x2, out y2);
                pts.Add(new DPoint2d(x1, y1));
            }

            return pts;
        }

        public static void ClearSlabEdges(this RSSDataAccess.IStory rssStory)
        {
            RSSDataAccess.ISlabEdges edges = rssStory.GetFloorType().GetAllSlabEdges();

            // Count is captured first and index 0 is deleted each time because the collection
            // shrinks after every delete; deleting at index i would skip every other entry.
            int count = edges.GetCount();
            for (int i = 0; i < count; i++)
            {
                edges.Delete(0);
            }
        }

        public static void ClearSlabOpenings(this RSSDataAccess.IStory rssStory)
        {
            RSSDataAccess.ISlabEdges edges = rssStory.GetFloorType().GetAllSlabOpenings();

            // Same shrinking-collection pattern as ClearSlabEdges, applied to the openings
            // collection.
            int count = edges.GetCount();
            for (int i = 0; i < count; i++)
            {
                edges.Delete(0);
            }
        }

        public static void AddToSlabOpenings(this RSSDataAccess.IStory rssStory, IIsmCurve3D p)
        {
            RSSDataAccess.ISlabEdges edges = rssStory.GetFloorType().GetAllSlabOpenings();

            IList<IIsmPoint3D> cpts = p.ControlPoints();
            // Running i from 1 to Count lets the modulo on p2 wrap the last point back to the
            // first. For points A, B, C, A this adds A-B, B-C and C-A, and skips the zero-length
            // A-A. An empty list adds nothing.
            for (int i = 1; i <= cpts.Count; i++)
            {
                IIsmPoint3D p1 = cpts[i - 1];
                IIsmPoint3D p2 = cpts[i % cpts.Count];

                if (p1.Distance(p2) < 0.0001)
                {
                    continue;
                }

                edges.Add(p1.X, p1.Y, p2.X, p2.Y, 0);
            }
        }

        public static void AddToSlabEdges(this RSSDataAccess.IStory rssStory, List<DPoint2d> p)
        {
            RSSDataAccess.ISlabEdges edges = rssStory.GetFloorType().GetAllSlabEdges();

            // Same closing wrap-around as AddToSlabOpenings, but with no short-segment filter, so
            // three points always yield three edges.
            for (int i = 1; i <= p.Count; i++)
            {
                DPoint2d p1 = p[i - 1];
                DPoint2d p2 = p[i % p.Count];
                edges.Add(p1.X, p1.Y, p2.X, p2.Y, 0);
            }
        }
    }
}
