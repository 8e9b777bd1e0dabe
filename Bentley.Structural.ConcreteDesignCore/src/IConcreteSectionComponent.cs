using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// Concrete Section Component Interface
	/// </summary>
	/// <typeparam name="ConcMat">Concrete Material type</typeparam>
	public interface IConcreteSectionComponent<ConcMat>
	{
		/// <summary>
		/// \brief Concrete material of this component.
		/// \return Returns the concrete material object
		/// </summary>
		ConcMat Concrete { get; }

		/// <summary>
		/// \brief Gross concrete shape (e.g., for computing transverse rebar stirrup perimeter).
		/// \return The concrete shape 2D object
		/// </summary>
		IShape2D Shape { get; }

		/// <summary>
		/// detect if this concrete section is shear core relative to X-axis
		/// </summary>
		bool ShearCoreX { get; }

		/// <summary>
		/// detect if this concrete section is shear core relative to Y-axis
		/// </summary>
		bool ShearCoreY { get; }

		///////////////////////////////////////////////////////////////////////////
		// \brief Detect if this concrete section participates in torsion resistance.
		//
		// This may be the beam web shape, wall web length, or whole section depending
		// on the design standard.
		// \return true if this shape participates in torsion resistance calculations
		//         false if this shape does not participate in torsion resistance
		bool TorsionCore { get; }

		/// <summary>
		/// Tells whether this component belongs to the given subsection, such as a shear or torsion
		/// core.
		/// </summary>
		bool IsInSubsection(SubsectionType type);
	}
}
