/*
 * Exposes a section's bending results: neutral axis depth, tension rebar area, force and centroid
 * location, and maximum rebar, effective and section depths, each as a single value and split
 * along X and Y.
 */
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
	public interface IBendingInfo
	{
		double MaxRebarDepth { get; }
		double MaxRebarDepthX { get; }
		double MaxRebarDepthY { get; }
		double NeutralAxisDepth { get; }
		double RebarTensionAs { get; }
		double RebarTensionForce { get; }
		IPoint2D RebarTensionLocation { get; }
		double EffectiveDepth { get; }
		double EffectiveDepthX { get; }
		double EffectiveDepthY { get; }
		double MaxSectionDepth { get; }
		double MaxSectionDepthX { get; }
		double MaxSectionDepthY { get; }
	}
}
