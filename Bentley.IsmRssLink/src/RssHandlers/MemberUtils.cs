/*
 * Picks, from a set of structural members, the one whose geometry passes nearest to any of a list
 * of points. A helper measures one member's curve against every point and keeps the smallest gap.
 * The two public lookups scan either given surface-member boundaries or the model's curve-member
 * locations, skipping members without geometry.
 */
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink.RssHandlers
{
    internal static class MemberUtils
    {
        private static double GetMinDistance(IIsmCurve3D curve3d, IList<IIsmPoint3D> pts)
        {
            double? minDistance = null;
            for (int i = 0; i < pts.Count; i++)
            {
                IIsmPoint3D cp = curve3d.ClosestPoint(pts[i]);
                double dist = cp.Distance(pts[i]);
                if (minDistance == null || dist < minDistance)
                {
                    minDistance = dist;
                }
            }
            // With no points, minDistance stays null and this cast throws
            // InvalidOperationException.
            return (double)minDistance;
        }

        public static IIsmMember FindClosestMember(IList<IIsmSurfaceMember> surfaceMembers, List<IIsmPoint3D> pts)
        {
            double? minDist = null;
            IIsmMember closestMember = null;
            foreach (IIsmSurfaceMember m in surfaceMembers)
            {
                if (m.Boundary != null)
                {
                    double dist = MemberUtils.GetMinDistance(m.Boundary, pts);
                    // The strict comparison keeps the earlier member on ties, so distances 2, 1, 1
                    // select the second member.
                    if (minDist == null || dist < minDist)
                    {
                        closestMember = m;
                        minDist = dist;
                    }
                }
            }
            // Null when the list is empty or no member has a boundary.
            return closestMember;
        }

        public static IIsmMember FindClosestMember(IIsmModel ismModel, List<IIsmPoint3D> pts)
        {
            double? minDist = null;
            IIsmMember closestMember = null;
            // Only curve members are searched here; surface members in the model are not.
            IList<IIsmCurveMember> beamMembers = ismModel.GetCurveMembers();
            foreach (IIsmCurveMember m in beamMembers)
            {
                if (m.Location != null)
                {
                    double dist = MemberUtils.GetMinDistance(m.Location, pts);
                    if (minDist == null || dist < minDist)
                    {
                        closestMember = m;
                        minDist = dist;
                    }
                }
            }

            return closestMember;
        }
    }
}
