/*
 * Exercises the math library's tolerance comparisons, its closed-form and iterative root solvers,
 * Gaussian elimination with pivoting, the polygon area, centroid and inertia helpers, and its COM
 * factory. Arrays of doubles are compared through the private Tolerance comparer, which scales the
 * allowed difference by the magnitude of the expected value.
 */
using System;
using MathExtensions;
using MathExtensions.Solvers;
using MathExtensions.XYZ;
using Xunit;

namespace Tests.MathExtensions
{
  public class MathExtensionsTests
  {
    [Fact]
    public void ToleranceComparisonsTreatValuesWithinZeroAsEqual()
    {
      // These pairs place the zero tolerance between 1e-9 and 1e-7. A difference of 1e-9 counts as
      // zero and as equal, so 1.0 is not less than 1.0 + 1e-9.
      Assert.True(1e-9.IsZero());
      Assert.False(1e-7.IsZero());
      Assert.True(1.0.IsEqual(1.0 + 1e-9));
      Assert.False(1.0.IsLessThan(1.0 + 1e-9));
      Assert.True(1.0.IsLessOrEqualThan(1.0 - 1e-9));
      Assert.True(2.0.IsGreaterThan(1.0));
      Assert.Equal(9.0, 3.0.Sqr());
    }

    [Fact]
    public void PolynomialSolversGiveTheRoots()
    {
      SimpleSolver.SecondGradeEquation(1, -3, 2, out double x1, out double x2);
      // The roots are sorted before comparing, so the order in which the solver returns them does
      // not matter.
      Assert.Equal(new[] { 1.0, 2.0 }, new[] { Math.Min(x1, x2), Math.Max(x1, x2) }, new Tolerance(1e-9));
      // (x-1)(x-2)(x-3)
      SimpleSolver.ThirdGradeEquation(1, -6, 11, -6, out double r0, out double r1, out double r2);
      double[] roots = { r0, r1, r2 };
      Array.Sort(roots);
      Assert.Equal(new[] { 1.0, 2.0, 3.0 }, roots, new Tolerance(1e-6));
    }

    [Fact]
    public void IterativeSolversFindTheRootOfTheirFunction()
    {
      var bisection = new CBisections { onGetFunctionY = x => x * x - 2 };
      // The starting interval 0 to 0.5 does not contain sqrt(2) ≈ 1.414, so this passes only if
      // Root finds the root beyond that interval.
      Assert.True(bisection.Root(0, 0.5, 1e-10, 200, out double xf));
      Assert.Equal(Math.Sqrt(2), xf, 6);

      var newton = new CNewton { onGetFunctionY = x => x * x * x - 8 };
      double x0 = 5;
      // Starting from 5, Newton's method on x³ − 8 must reach the cube root 2; x0 is updated in
      // place.
      Assert.True(newton.Root(ref x0, 1e-10, 100, false));
      Assert.Equal(2, x0, 6);

      // The zero first pivot is fixed only by the second row, whose diagonal entry is 1.
      double[,] m = { { 0, 2, 1 }, { 1, 1, 0 }, { 2, 0, 1 } };
      double[] v = { 5, 3, 5 };
      Assert.True(Matrixes.SolverGaussPivot(ref m, ref v));
      // Check by substitution: 2·1.5 + 2 = 5, 1.5 + 1.5 = 3 and 2·1.5 + 2 = 5. This shows that v
      // is overwritten with the solution.
      Assert.Equal(new[] { 1.5, 1.5, 2.0 }, v, new Tolerance(1e-9));
    }

    [Fact]
    public void PolygonHelpersGiveAreaCentroidAndInertia()
    {
      // 4 x 2 rectangle with its corner at (1, 1)
      xyz[] rectangle = { new xyz(1, 1), new xyz(5, 1), new xyz(5, 3), new xyz(1, 3) };
      MathXYZ.GravityCenterAndAreaXY(rectangle, out xyz centre, out double area);
      // The area is taken as absolute because its sign follows the vertex order. The area is 4·2 =
      // 8 and the centre is (1 + 2, 1 + 1) = (3, 2).
      Assert.Equal(8, Math.Abs(area), 9);
      Assert.Equal(3, centre.x, 9);
      Assert.Equal(2, centre.y, 9);
      MathXYZ.InertiasAtGravityCenter(rectangle, out double iww, out double ivv, out double iwv);
      // A b×h rectangle has centroidal moments b·h³/12 = 4·8/12 and h·b³/12 = 2·64/12. Taking min
      // and max keeps the test independent of which axis each out value names.
      Assert.Equal(new[] { 4.0 * 8 / 12, 64.0 * 2 / 12 }, new[] { Math.Min(iww, ivv), Math.Max(iww, ivv) }, new Tolerance(1e-6));
      // Product of inertia about the origin: (25 - 1) / 2 * (9 - 1) / 2.
      MathXYZ.InertiasXY(rectangle, out iww, out ivv, out iwv);
      Assert.Equal(48, iwv, 9);
      // The two diagonals of the 2 by 2 square cross at its centre (1, 1).
      Assert.True(MathXYZ.CoplanarIntersection(new xyz(0, 0), new xyz(2, 2), new xyz(0, 2), new xyz(2, 0), out xyz cross));
      Assert.Equal(new xyz(1, 1), cross);
    }

    [Fact]
    public void ComFactoryCreatesPointsListsAndTransformers()
    {
      var factory = new MathExtensionsFactory();
      Ixyz point = factory.CreateXYZ(1, 2, 3);
      Assert.Equal(3, point.z);
      IxyzList list = factory.CreateXYZList();
      list.Add(point);
      list.Add(4, 5);
      Assert.Equal(2, list.Count);
      // no slope and no skew leaves a point where it is
      Ixyz moved = factory.CreateSlantAnglesTransformer(0, 0).Transform(1, 2, 3);
      // Each coordinate is compared within 1e-12, which allows for rounding in the transform.
      Assert.Equal(new[] { 1.0, 2.0, 3.0 }, new[] { moved.x, moved.y, moved.z }, new Tolerance(1e-12));
    }

    private sealed class Tolerance : System.Collections.Generic.IEqualityComparer<double>
    {
      private readonly double mTolerance;
      public Tolerance(double tolerance) { mTolerance = tolerance; }
      /// <summary>
      /// The allowed difference is relative above magnitude 1 and absolute below it, judged by the
      /// first argument only. For example, with a = 48 and a tolerance of 1e-9 the allowed
      /// difference is 4.8e-8.
      /// </summary>
      public bool Equals(double a, double b) => Math.Abs(a - b) <= mTolerance * Math.Max(1, Math.Abs(a));
      /// <summary>
      /// A constant hash puts every value in one bucket, so hashing never separates values that
      /// Equals would call equal.
      /// </summary>
      public int GetHashCode(double a) => 0;
    }
  }
}
