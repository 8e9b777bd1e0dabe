using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	///  Cross Section Force class that holds generalized force at a location in the cross section
	/// </summary>
	/// <typeparam name="SectForce"></typeparam>
	public interface ICrossSectionForce<SectForce>
	{
		/// <summary>
		/// Unique Name
		/// </summary>
		string Name { get; }

		///<summary>
		/// Location of the generalized force
		/// </summary>
		IPoint2D ForceLocation { get; }

		/// <summary>
		/// Axial force. Compression is negative, tension is positive.
		/// </summary>
		double Pz { get; }

		/// <summary>
		/// Bending moment relative to center 2D axis X.
		/// </summary>
		double Mx { get; }

		/// <summary>
		/// Bending moment relative to center 2D axis Y.
		/// </summary>
		double My { get; }

		/// <summary>
		/// Shear force in x direction. Might be zero.
		/// </summary>
		double Vy { get; }

		/// <summary>
		/// Shear force in y direction. Might be zero.
		/// </summary>
		double Vx { get; }

		/// <summary>
		/// Torsional moment. Might be zero.
		/// </summary>
		double Tz { get; }

		/// <summary>
		/// Moves the force to another point; moments change with the offset while forces do not.
		/// </summary>
		SectForce TransformedToLocation(IPoint2D location);

		/// <summary>
		/// Multiplies every component by the factor.
		/// </summary>
		SectForce Scaled(double scaleFactor);

		/// <summary>
		/// Adds another force component by component; both are expected at the same location.
		/// </summary>
		SectForce WithForceAddedIn(SectForce otherForce);

		/// <summary>
		/// Force of the same kind with every component zero.
		/// </summary>
		SectForce ZeroForce();
	}
}
