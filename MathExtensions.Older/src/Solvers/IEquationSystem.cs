/*
 * Contract for an equation system: its variables move in and out as arrays, and each equation is
 * evaluated by index.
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
}
