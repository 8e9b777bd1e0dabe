/*
 * Four named integer cases, numbered 0 through 3.
 */
namespace MathExtensions.XYZ
{
    public enum PointBelongsTo
    {
        AnyLine = 0,
        InitialLine = 1,
        FinalLine = 2,
        /// <summary>
        /// Numerically equals InitialLine OR FinalLine (1 | 2 = 3).
        /// </summary>
        BothLines = 3
    }
}
