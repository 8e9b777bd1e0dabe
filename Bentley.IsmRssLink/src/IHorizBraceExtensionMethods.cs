using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink
{
    // ----------------------------------------------------------------

    static class IHorizBraceExtensionMethods
    {
        // ------------------------------------------------------------

        /// <summary>
        /// Gets the location line's endpoint coordinates for the
        /// specified horizontal brace element as an <see
        /// cref="IIsmLineSegment3D"/> object. The local coordinate
        /// system matches the one in RAM/SSD in which the Z-axis is
        /// directed vertically up and global coordinates are in
        /// inches.
        /// </summary>
        /// <param name="rssHorizontalBrace">A RAM/SSD horizontal
        /// brace element.</param>
        /// <returns>An <see cref="IIsmLineSegment3D"/> object that
        /// represents the location coordinates of the horizontal
        /// brace element.</returns>
        public static IIsmLineSegment3D GetLocationLine(this
            RAMDATAACCESSLib.IHorizBrace rssHorizontalBrace)
        {
            // SCoordinate is a value type, so both must be initialised before they are passed by
            // ref; GetEndCoordinates fills them in place.
            var startCoord = new RAMDATAACCESSLib.SCoordinate();
            var endCoord = new RAMDATAACCESSLib.SCoordinate();

            rssHorizontalBrace.GetEndCoordinates(ref startCoord, ref endCoord);

            // The brace coordinates are copied through unchanged in inches, with Z up, so the
            // segment runs from the brace's start end to its end end.
            return GeometryUtils.Api.NewLineSegment3D(
                startCoord.dXLoc, startCoord.dYLoc, startCoord.dZLoc,
                endCoord.dXLoc, endCoord.dYLoc, endCoord.dZLoc);
        }
    }
}
