/*
 * Builds ISM 3D coordinate systems at a given origin, using fixed axis orientations for web
 * openings and for web stiffeners.
 */
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    static class CoordinateSystems
    {
        /// <summary>
        /// Orientation is built from the vectors (-1, 0, 0) and (0, 0, 1), whatever the origin.
        /// </summary>
        public static IIsmCoordinateSystem3D GetCoordinateSystemForWebOpenings(IsmData ismData, IIsmPoint3D origin)
        {
            return ismData.Api.NewCoordinateSystem3D(origin, ismData.Api.NewAxesOrientation3D(ismData.Api.NewPoint3D(-1, 0, 0), ismData.Api.NewPoint3D(0, 0, 1)));
        }

        /// <summary>
        /// Orientation is built from the vectors (1, 0, 0) and (0, 1, 0).
        /// </summary>
        public static IIsmCoordinateSystem3D GetCoordinateSystemForWebStiffener(IsmData ismData, IIsmPoint3D origin)
        {
            return ismData.Api.NewCoordinateSystem3D(origin, ismData.Api.NewAxesOrientation3D(ismData.Api.NewPoint3D(1, 0, 0), ismData.Api.NewPoint3D(0, 1, 0)));
        }
    }
}
