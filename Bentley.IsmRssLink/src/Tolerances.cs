/*
 * Shared tolerance constants; only SlabEdgeDistanceTolerance states a unit, metres.
 */
namespace Bentley.IsmRssLink
{
    internal static class Tolerances
    {
        public const double Tiny = 0.0001;

        /// <summary>
        /// In meters
        /// </summary>
        public const double SlabEdgeDistanceTolerance = 0.1;
    }
}
