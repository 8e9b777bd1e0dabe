/*
 * Holds one reinforcing bar: its bar type, its position in section coordinates and its material.
 * It can be built from an xyz or from a 2D geometry point.
 */
using Bentley.Structural.GeometryApi1;
using MathExtensions;
using MathExtensions.XYZ;
using BiaxialInteraction.Materials;
using System;

namespace BiaxialInteraction.Sections
{
	[Serializable]
	public class Rebar
	{
		private readonly Bar m_bar;
		private readonly xyz m_point;
		private readonly IMaterial m_material;

		public Rebar(Bar bar, xyz point, IMaterial material)
		{
			m_bar = bar;
			m_point = point;
			m_material = material;
		}

		/// <summary>
		/// Converts the 2D point with the two-argument xyz constructor and then delegates to the
		/// main constructor.
		/// </summary>
		public Rebar(Bar bar, IPoint2D point, IMaterial material) :
			this(bar, new xyz(point.X, point.Y), material)
		{
		}

		public Bar Bar { get { return m_bar; } }
		public xyz Point { get { return m_point; } }
		public IMaterial Material { get { return m_material; } }
	}
}
