/*
 * Callback type that maps one double X to a double result.
 */
namespace MathExtensions.Solvers
{
	public delegate double DonGetFunctionY(double X);
}
