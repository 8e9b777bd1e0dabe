using MathExtensions.Solvers;
using Xunit;

namespace Tests.MathExtensions
{
  public class SolverTests
  {
    [Fact]
    public void SecondGradeEquationGivesBothRoots()
    {
      double x1, x2;
      SimpleSolver.SecondGradeEquation(1, -3, 2, out x1, out x2);
      Assert.Equal(3, x1 + x2, 9);
      Assert.Equal(2, x1 * x2, 9);
    }
  }
}
