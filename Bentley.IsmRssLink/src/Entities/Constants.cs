namespace Bentley.IsmRssLink.Entities
{
    internal static class Constants
    {
        /// <summary>
        /// Tolerance of coordinates and lengths compared after rounding; the part's generic tolerance.
        /// </summary>
        public const double DOUBLE_ROUND_TOLERANCE = Tolerances.Tiny;
    }
}
