/*
 * Declares a COM contract for an equation system whose variables are read and set as one array and
 * whose equations are evaluated by index, plus a one-variable function delegate.
 */
using System.Runtime.InteropServices;

namespace MathExtensions.Solvers
{  
  [ComVisible(true)]
  public interface IEquationSystem
  {
    int Count { get; }

    void GetVars(out double[] Vars);

    void SetVars(double[] Vars);

    double EvaluateEquation(int i);
  }

  public delegate double DonGetFunctionY(double X);
}
