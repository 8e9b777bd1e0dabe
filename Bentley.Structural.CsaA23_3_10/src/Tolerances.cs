
/*
 * Holds shared numeric tolerances: zero absolute and a proportional one of 1.0e-6.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    internal static class Tolerances
    {
        public static readonly double StandardAbsoluteTol = 0.0; // Needed for rebar triangulation.
        public static readonly double StandardProportionalTol = 1.0e-6;
    }
}
