using System;
using Bentley.Structural.GeometryApi1;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
{
	using System.Xml;
	using Bentley.Structural.GeometryApi1;

	/// <summary>
	/// Base class for all geometric objects.
	/// Define base methods for all implementors of the Geometry interface
	/// </summary>
	public abstract class Geometric : IGeometric
	{
		// This comes from IGeometric. Reimplement and reexport method here.
		public abstract int Dimensions
		{
			get;
		}

		// This comes from IGeometric. Reimplement and reexport method here
		// to take Geometric instead of IGeometric. That allows new code to
		// call these methods using less SC.Cast.
		public abstract bool Equals(Geometric other, double proportionalTolerance, double absoluteTolerance);
		/// <summary>
		/// Explicit interface member: it casts and forwards to the Geometric overload, so
		/// subclasses implement only that one.
		/// </summary>
		bool IGeometric.Equals(IGeometric other, double proportionalTolerance, double absoluteTolerance)
		{
			return this.Equals(SC.Cast(other),
							   proportionalTolerance,
							   absoluteTolerance);
		}

		// This comes from IGeometric. Reimplement and reexport method here
		// so that ToString() can return xml content.
		public abstract String ToXml(int significantFigures);

		// constructor
		protected Geometric()
		{
		}


		/// <summary>
		/// Serializes at 16 significant figures, so ToString returns XML rather than a type name.
		/// </summary>
		public override String ToString()
		{
			return ToXml(16);
		}

		/// <summary>
		/// Default implementation that does nothing.
		/// </summary>
		public virtual void BuildCaches()
		{
		}

		/// <summary>
		/// Precondition for XML reading: the reader must sit on an element node named elementType,
		/// and otherwise this throws.
		/// </summary>
		protected static void CheckAtElementType(XmlReader reader, string elementType)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				ExceptionHelper.Throw("Unexpected XmlNodeType \"" +
									reader.NodeType.ToString() + "\"");
			}
			if (reader.Name != elementType)
			{
				ExceptionHelper.Throw("XmlReader is not at " + elementType + " element (instead at \"" +
										reader.Name + "\" element)");
			}
		}
	}
}
