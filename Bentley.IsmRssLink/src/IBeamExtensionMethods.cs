/*
 * Extension methods on RSS beams that build ISM line segments from the beam's end coordinates and
 * collect its web penetrations as wrapper objects. GetWebOpeningsList takes the global location
 * line and measures the angle between the line's start direction and its horizontal projection. It
 * feeds the cosine of that angle into the opening widths it passes to the wrapper factories.
 */
using Bentley.Structural.Ism.Api_3_0;
using Bentley.IsmRssLink.RssHandlers;
using RAMDATAACCESSLib;
using System.Collections.Generic;
using System;
using Bentley.Geometry;

namespace Bentley.IsmRssLink
{
    static class IBeamExtensionMethods
    {
        /// <summary>
        /// Uses the global Cartesian alignment; callers needing another coordinate location use the
        /// overload below.
        /// </summary>
        public static IIsmLineSegment3D GetLocationLine(this IBeam rssBeam)
        {
            return rssBeam.GetLocationLine(EBeamCoordLoc.ALGN_GLOBAL_CART);
        }

        /// <summary>
        /// GetCoordinates fills both structs by reference; the segment runs from the returned start
        /// to the returned end.
        /// </summary>
        public static IIsmLineSegment3D GetLocationLine(this IBeam rssBeam, EBeamCoordLoc beamCoordLoc)
        {
            SCoordinate start = new SCoordinate();
            SCoordinate end = new SCoordinate();
            rssBeam.GetCoordinates(beamCoordLoc, ref start, ref end);
            return GeometryUtils.Api.NewLineSegment3D(start.dXLoc, start.dYLoc, start.dZLoc, end.dXLoc, end.dYLoc, end.dZLoc);
        }

        public static List<BeamWebOpeningWrapper> GetWebOpeningsList(this IBeam rssBeam, IMemberData2 memData)
        {
            List<BeamWebOpeningWrapper> webOpenings = new List<BeamWebOpeningWrapper>();

            int numWebPennings = 0;
            // The count comes back through the ref argument and stays 0 if the call writes
            // nothing.
            memData.GetNumPensForBeamID(rssBeam.lUID, ref numWebPennings);
            // Returning here avoids a zero-length array, whose element 0 could not be passed by
            // reference below.
            if (numWebPennings == 0)
            {
                return webOpenings;
            }

            int[] webPenningIDs = new int[numWebPennings];
            // Passing the first element by reference lets the call write all numWebPennings IDs
            // into the contiguous array.
            memData.GetPenetrationsIDArray(rssBeam.lUID, numWebPennings, ref webPenningIDs[0]);
            double dWidth = 0.0, dHeight = 0.0, dDist = 0.0, dHalfHeight = 0.0, dHalfWidth = 0.0, dRadius = 0.0, dSecondHalfHeight = 0.0, dSecondRadius = 0.0;
            int iExtend = 0, iShape = 0;

            IIsmLineSegment3D beamLine = rssBeam.GetLocationLine();

            IIsmPoint3D firstPoint = beamLine.StartPoint;
            // The end point is dropped to the start point's Z, so secondDirection is the
            // horizontal projection of the line.
            IIsmPoint3D secondPoint = GeometryUtils.Api.NewPoint3D(beamLine.EndPoint.X, beamLine.EndPoint.Y, firstPoint.Z);

            DVector3d firstDirection = GeometryUtils.ToVector3d(beamLine.StartDirection.UnitVector());
            DVector3d secondDirection = GeometryUtils.ToVector3d(secondPoint.Minus(firstPoint).UnitVector());
            // For a level beam this angle is 0 and widths are unchanged; for a line rising 30
            // degrees, widths below are scaled by cos 30° ≈ 0.866.
            Angle angBeamLocationLineToDirectionVector = secondDirection.AngleTo(ref firstDirection);

            //*** Seen on RAM, direction of user position must be corrected for beam angled in plane (angBeamLocationLineToDirectionVector not zero).

            for (Int32 i = 0; i < webPenningIDs.Length; i++)
            {
                // The output variables are declared once outside the loop, so any value the call
                // leaves unwritten carries over from the previous penetration.
                memData.GetPenetrationInfo(rssBeam.lUID, webPenningIDs[i], ref dWidth, ref dHeight, ref iShape, ref dDist, ref dHalfHeight, ref iExtend, ref dHalfWidth, ref dRadius, ref dSecondHalfHeight,
                                           ref dSecondRadius);

                // Shape code 1 is treated as circular and 0 as rectangular; any other code adds
                // nothing to the list.
                if (iShape == 1) // CIRCLE
                {
                    // Only the width is scaled by the cosine; height and the other dimensions pass
                    // through unchanged.
                    webOpenings.Add(BeamWebOpeningWrapper.GetCircularWebOpening(rssBeam,webPenningIDs[i], dWidth*Math.Cos(angBeamLocationLineToDirectionVector.Radians), dHeight, dDist, iExtend, dHalfWidth, dRadius, dSecondHalfHeight, dSecondRadius));
                    continue;
                }

                if (iShape == 0) // SQUARE.
                {
                    webOpenings.Add(BeamWebOpeningWrapper.GetRectangularWebOpening(rssBeam, webPenningIDs[i], dWidth * Math.Cos(angBeamLocationLineToDirectionVector.Radians), dHeight, dDist, dHalfHeight, iExtend,
                                                                                   dHalfWidth, dRadius, dSecondHalfHeight, dSecondRadius));
                    continue;
                }
            }

            return webOpenings;
        }
    }
}
