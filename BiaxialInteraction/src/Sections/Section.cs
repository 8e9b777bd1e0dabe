/*
 * Represents one section as concrete outline curves, a concrete material and an array of rebars. A
 * section is either given as ready-made curves or built from a 2D shape: each surface's perimeter
 * becomes a polyline turned counterclockwise, followed by its holes turned clockwise.
 */
using MathExtensions;
using MathExtensions.XYZ;
using System;
using System.Collections.Generic;
using System.Linq;
using BiaxialInteraction.Materials;
using Bentley.Structural.GeometryApi1;

namespace BiaxialInteraction.Sections
{
	[Serializable]
	public class Section
	{
		private readonly xyz[][] m_curves;
		private readonly IMaterial m_material;
		private readonly Rebar[] m_rebars;

		/// <summary>
		/// Output order is per surface: its outer curve first, then each of its holes.
		/// maxDimensionError is the tolerance handed to ToPolyline.
		/// </summary>
		private static xyz[][] CurvesFromShape(IShape2D shape, double maxDimensionError)
		{
			IList<xyz[]> curves = new List<xyz[]>();
			int surfaceCount = shape.SurfaceCount;
			for (int i = 0; i < surfaceCount; ++i)
			{
				ISurface2D surface = shape.Surface(i);
				ICurve2D perimeter = surface.Perimeter;
				IPolyline2D polyline = perimeter.ToPolyline(maxDimensionError);
				// Outer boundaries are reversed into counterclockwise order if needed.
				if(!polyline.IsCcw()) polyline = polyline.Reversed();
				IList<xyz> curve = new List<xyz>();
				// The loop starts at 1, so the polyline's first point is not copied.
				for (int j = 1; j < polyline.PointCount; ++j)
				{
					IPoint2D point = polyline.Point(j);
					curve.Add(new xyz(point.X, point.Y));
				}
				curves.Add(curve.ToArray());

				int holecount = surface.HoleCount;
				for (int k = 0; k < holecount; ++k)
				{
					ICurve2D hole = surface.HolePerimeter(k);
					IPolyline2D holePolyline = hole.ToPolyline(maxDimensionError);
					// Holes are made clockwise, the opposite winding to outer curves.
					if(holePolyline.IsCcw()) holePolyline = holePolyline.Reversed();
					IList<xyz> holeCurve = new List<xyz>();
					for (int j = 1; j < holePolyline.PointCount; ++j)
					{
						IPoint2D point = holePolyline.Point(j);
						holeCurve.Add(new xyz(point.X, point.Y));
					}
					curves.Add(holeCurve.ToArray());
				}
			}

			return curves.ToArray();
		}

		/// <summary>
		/// Stores the arrays as given; rebars may be null when SectionBuilder could not place any.
		/// </summary>
		public Section(xyz[][] curves, IMaterial material, Rebar[] rebars)
		{
			m_curves = curves;
			m_material = material;
			m_rebars = rebars;
		}

		public Section(IShape2D shape, double maxDimensionError, IMaterial material, Rebar[] rebars) :
			this(CurvesFromShape(shape, maxDimensionError), material, rebars)
		{
		}

		public xyz[][] Curves { get { return m_curves; } }
		public IMaterial Material { get { return m_material; } }
		public Rebar[] Rebars { get { return m_rebars; } }
	}
}
