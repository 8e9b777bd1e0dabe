using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// Computed properties of a concrete section; coordinate extremes are measured from the
	/// centroid.
	/// </summary>
	public interface IConcreteSectionProperties
	{
		/// <summary>
		/// Concrete area
		/// </summary>
		double Ac { get; }

		/// <summary>
		/// Transformed concrete area
		/// </summary>
		double AcE { get; }

		/// <summary>
		/// Centroid of the section; the MinX to MaxY values are relative to it.
		/// </summary>
		IPoint2D Centroid { get; }

		/// <summary>
		/// Average, maximum and minimum concrete strength over components that may differ in
		/// material.
		/// </summary>
		double FcAve { get; }

		double FcMax { get; }

		double FcMin { get; }

		/// <summary>
		/// Gross moment of inertia
		/// </summary>
		double Ixx { get; }
		/// <summary>
		/// Product of inertia; non-zero for sections that are not symmetric about both axes.
		/// </summary>
		double Ixy { get; }
		double Iyy { get; }

		/// <summary>
		/// Transformed concrete moment of inertia
		/// </summary>
		double IxxE { get; }
		double IxyE { get; }
		double IyyE { get; }

		/// <summary>
		/// Smallest thickness of the section.
		/// </summary>
		double MinSectionDimension { get; } //Minimum Section Thickness

		double MaxAggregateSize { get; }

		/// <summary>
		/// Max x direction value in the centroid coords
		/// </summary>
		double MaxX { get; }

		/// <summary>
		/// Max y direction value in the centroid coords
		/// </summary>
		double MaxY { get; }

		/// <summary>
		/// Min x direction value in the centroid coords
		/// </summary>
		double MinX { get; }

		/// <summary>
		/// Min y direction value in the centroid coords
		/// </summary>
		double MinY { get; }

		/// <summary>
		/// Average, maximum and minimum unit weight over the components.
		/// </summary>
		double WcAve { get; }

		double WcMax { get; }

		double WcMin { get; }
	}
}
