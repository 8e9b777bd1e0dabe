/*
 * Keeps an axis-aligned 2D box as a DRange3d with z pinned to 0, plus two cached corner points.
 * Each constructor grows an empty range one point at a time through ExpandBoxAsNecessary. That
 * helper keeps a caller's own Point2D object as a corner while it still equals the range's low or
 * high corner; otherwise InternalInitialize rebuilds the corner from the range. No method changes
 * a box after construction: the expansion methods return this, the other box, or a new box. The
 * explicit interface members cast their arguments with SC.Cast and forward to the typed public
 * methods.
 */
using System;
using Bentley.Structural.GeometryApi1;

using Bentley.GeometryNET;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
{
	/// <summary>
	/// Class representing a light-weight, exclusively immutable representation of a bounding box, 
	/// that can be used by the native API
	/// </summary>
	public class BoundingBox2D : IBoundingBox2D
	{
		/// <summary>
		/// May be the same instance as a point handed to a constructor or expansion method, not a
		/// copy.
		/// </summary>
		private Point2D m_minPoint;
		private Point2D m_maxPoint;
		/// <summary>
		/// Containment, centre and size checks read this range, while width, area, touch and
		/// separation read the cached corners.
		/// </summary>
		private DRange3d m_range;

		IPoint2D IBoundingBox2D.MinPoint
		{
			get
			{
				return this.MinPoint;
			}
		}

		IPoint2D IBoundingBox2D.MaxPoint
		{
			get
			{
				return this.MaxPoint;
			}
		}

		/// <summary>
		/// The explicit interface members below only cast and forward, so any behaviour change
		/// belongs in the typed public methods.
		/// </summary>
		IBoundingBox2D IBoundingBox2D.ExpandedToInclude(IPoint2D point)
		{
			return this.ExpandedToInclude(SC.Cast(point));
		}

		IBoundingBox2D IBoundingBox2D.UnionedWith(IBoundingBox2D otherBox)
		{
			return this.UnionedWith(SC.Cast(otherBox));
		}

		IBoundingBox2D IBoundingBox2D.ExpandedBox(double xExpansion, double yExpansion)
		{
			return this.ExpandedBox(xExpansion, yExpansion);
		}

		IBoundingBox2D IBoundingBox2D.WithMinimumDimensions(double minimumXDimension, double minimumYDimension)
		{
			return this.WithMinimumDimensions(minimumXDimension, minimumYDimension);
		}

		Boolean IBoundingBox2D.Touches(IBoundingBox2D otherBox)
		{
			return this.Touches(SC.Cast(otherBox));
		}

		Boolean IBoundingBox2D.Overlaps(IBoundingBox2D otherBox)
		{
			return this.Overlaps(SC.Cast(otherBox));
		}

		double IBoundingBox2D.SeparationFrom(IPoint2D point)
		{
			return this.SeparationFrom(SC.Cast(point));
		}

		double IBoundingBox2D.SeparationFrom(IBoundingBox2D otherBox)
		{
			return this.SeparationFrom(SC.Cast(otherBox));
		}

		Double IBoundingBox2D.Area()
		{
			return this.Area();
		}

		Double IBoundingBox2D.DiagonalLength()
		{
			return this.DiagonalLength();
		}

		Double IBoundingBox2D.Width()
		{
			return this.Width();
		}

		Double IBoundingBox2D.Height()
		{
			return this.Height();
		}

		ISurface2D IBoundingBox2D.ToRectangle()
		{
			return this.ToRectangle();
		}

		public Point2D MinPoint
		{
			get
			{
				return m_minPoint;
			}
		}

		public Point2D MaxPoint
		{
			get
			{
				return m_maxPoint;
			}
		}

		public Point2D Center()
		{
			// The z of the centre is 0 unless the box came straight from a caller's DRange3d.
			return new Point2D(m_range.Center());
		}

		/// <summary>
		/// Each axis is extended on its own, so corner order is free: (5,1,2,4) gives low (2,1) and
		/// high (5,4).
		/// </summary>
		public BoundingBox2D(double x0, double y0, double x1, double y1)
		{
			DRange3d range = DRange3d.NullRange;
			// Setting z to [0,0] makes the 3D range non-null in z, so later XY extents stay
			// meaningful.
			range.ExtendZ(0.0);
			range.ExtendX(x0);
			range.ExtendY(y0);
			range.ExtendX(x1);
			range.ExtendY(y1);
			
			this.InternalInitialize(range, null, null);
		}

		public BoundingBox2D(Point2D aPoint, Point2D anotherPoint)
		{
			DRange3d range = DRange3d.NullRange;
			range.ExtendZ(0.0);
			Point2D runningMinPoint = null;
			Point2D runningMaxPoint = null;
			// The first call adopts aPoint as both corners. With (0,0) then (3,4), (0,0) stays the
			// min and (3,4) replaces the max.
			ExpandBoxAsNecessary(ref range, ref runningMinPoint, ref runningMaxPoint, aPoint);
			ExpandBoxAsNecessary(ref range, ref runningMinPoint, ref runningMaxPoint, anotherPoint);
			this.InternalInitialize(range, runningMinPoint, runningMaxPoint);
		}

		public BoundingBox2D(LineSegment2D segment)
		{
			DRange3d range = DRange3d.NullRange;
			range.ExtendZ(0.0);
			Point2D runningMinPoint = null;
			Point2D runningMaxPoint = null;
			ExpandBoxAsNecessary(ref range, ref runningMinPoint, ref runningMaxPoint, segment.StartPoint);
			ExpandBoxAsNecessary(ref range, ref runningMinPoint, ref runningMaxPoint, segment.EndPoint);
			this.InternalInitialize(range, runningMinPoint, runningMaxPoint);
		}

		/// <summary>
		/// Used as given, so a non-zero z extent is kept.
		/// </summary>
		public BoundingBox2D(DRange3d range)
		{
			this.InternalInitialize(range, null, null);
		}

		public BoundingBox2D(Polyline2D polyline)
		{
			DRange3d range = DRange3d.NullRange;
			range.ExtendZ(0.0);
			Point2D runningMinPoint = null;
			Point2D runningMaxPoint = null;
			Int32 pointCount = polyline.PointCount;
			// A polyline with no points leaves the null range, and both corners are then built
			// from its Low and High.
			for (int i = 0; i < pointCount; i++)
			{
				ExpandBoxAsNecessary(ref range, ref runningMinPoint, ref runningMaxPoint, polyline.Point(i));
			}
			this.InternalInitialize(range, runningMinPoint, runningMaxPoint);
		}

		/// <summary>
		/// Lets expansion methods pass corners they already worked out, skipping the point-by-point
		/// rebuild.
		/// </summary>
		private BoundingBox2D(DRange3d range, Point2D runningMinPoint, Point2D runningMaxPoint)
		{
			this.InternalInitialize(range, runningMinPoint, runningMaxPoint);
		}

		private void InternalInitialize(DRange3d range, Point2D runningMinPoint, Point2D runningMaxPoint)
		{
			m_range = range;
			m_minPoint = runningMinPoint;
			m_maxPoint = runningMaxPoint;
			// A null means no caller point matched the corner, so a fresh point is made from the
			// range.
			if (m_minPoint == null)
			{
				m_minPoint = new Point2D(range.Low);
			}
			if (m_maxPoint == null)
			{
				m_maxPoint = new Point2D(range.High);
			}
		}

		private static void ExpandBoxAsNecessary(ref DRange3d range, ref Point2D runningMinPoint, ref Point2D runningMaxPoint, double x, double y)
		{
			range.ExtendX(x);
			range.ExtendY(y);
			// Drops a cached corner as soon as the range has moved past it. Adding (3,-1) to a box
			// from (0,0) to (3,4) moves low to (0,-1), so (0,0) is dropped.
			if (runningMinPoint != null && !runningMinPoint.Equals(range.Low))
			{
				runningMinPoint = null;
			}
			if (runningMaxPoint != null && !runningMaxPoint.Equals(range.High))
			{
				runningMaxPoint = null;
			}
		}

		private static void ExpandBoxAsNecessary(ref DRange3d range, ref Point2D runningMinPoint, ref Point2D runningMaxPoint, Point2D point)
		{
			ExpandBoxAsNecessary(ref range, ref runningMinPoint, ref runningMaxPoint, point.X, point.Y);
			// A point is adopted only when no corner is cached and it lies exactly on the new
			// corner; otherwise the corner stays null for InternalInitialize.
			if (runningMinPoint == null && point.Equals(range.Low))
			{
				runningMinPoint = point;
			}
			if (runningMaxPoint == null && point.Equals(range.High))
			{
				runningMaxPoint = point;
			}
		}

		public BoundingBox2D ExpandedToInclude(Point2D point)
		{
			// A point already inside returns the same instance, so callers may get back the box
			// they called on.
			if (this.Contains(point))
			{
				return this;
			}

			DRange3d range = m_range;
			Point2D runningMinPoint = this.MinPoint, runningMaxPoint = this.MaxPoint;
			ExpandBoxAsNecessary(ref range, ref runningMinPoint, ref runningMaxPoint, point);

			return new BoundingBox2D(range, runningMinPoint, runningMaxPoint);
		}

		public BoundingBox2D UnionedWith(BoundingBox2D otherBox)
		{
			DRange3d range = m_range;
			Point2D runningMinPoint = this.MinPoint, runningMaxPoint = this.MaxPoint;
			ExpandBoxAsNecessary(ref range, ref runningMinPoint, ref runningMaxPoint, otherBox.MinPoint);
			ExpandBoxAsNecessary(ref range, ref runningMinPoint, ref runningMaxPoint, otherBox.MaxPoint);

			// If the combined range adds nothing to one of the two boxes, that existing box is
			// returned instead of a new one.
			if (m_range.ContainsXY(range))
			{
				return this;
			}
			if (otherBox.m_range.ContainsXY(range))
			{
				return otherBox;
			}

			return new BoundingBox2D(range, runningMinPoint, runningMaxPoint);
		}

		public BoundingBox2D ExpandedBox(double xExpansion, double yExpansion)
		{
			// Negative values would shrink the box and are rejected by throwing.
			if (xExpansion < 0.0)
			{
				ExceptionHelper.ThrowArgumentInvalid("xExpansion", "xExpansion must be non-negative");
			}
			if (yExpansion < 0.0)
			{
				ExceptionHelper.ThrowArgumentInvalid("yExpansion", "yExpansion must be non-negative");
			}

			DVector3d expansion = new DVector3d(xExpansion, yExpansion, 0.0);
			// Grows each side by the full amount, so a box spanning x 0..4 with xExpansion 1
			// becomes -1..5.
			DPoint3d newHigh = m_range.High + expansion,
					 newLow = m_range.Low - expansion;
			
			DRange3d newRange = DRange3d.FromPoints(newLow, newHigh);

			return new BoundingBox2D(newRange, null, null);
		}

		public BoundingBox2D WithMinimumDimensions(double minimumXDimension, double minimumYDimension)
		{
			double xGap = minimumXDimension - m_range.XSize,
				   yGap = minimumYDimension - m_range.YSize;
			// Only a short axis is grown; the clamp to 0 keeps ExpandedBox from getting a negative
			// value. Width 2 with a minimum of 5 gives a gap of 3, or 1.5 per side.
			if (xGap > 0.0 || yGap > 0.0)
			{
				xGap = System.Math.Max(xGap, 0.0);
				yGap = System.Math.Max(yGap, 0.0);
				return this.ExpandedBox(xGap / 2.0, yGap / 2.0);
			}
			return this;
		}

		public Boolean Contains(Point2D point)
		{
			// Tests against the range in XY only, so z plays no part.
			return m_range.ContainsXY(point.ToDPoint3d());
		}

		/// <remarks>True if boxes are touching or intersecting.</remarks>
		public Boolean Touches(BoundingBox2D otherBox)
		{
			Double x1 = System.Math.Max(this.MinPoint.X, otherBox.MinPoint.X);
			Double y1 = System.Math.Max(this.MinPoint.Y, otherBox.MinPoint.Y);
			Double x2 = System.Math.Min(this.MaxPoint.X, otherBox.MaxPoint.X);
			Double y2 = System.Math.Min(this.MaxPoint.Y, otherBox.MaxPoint.Y);
			// With <=, a shared edge counts: [0,1] and [1,2] touch.
			return (x1 <= x2) && (y1 <= y2);
		}

		/// <summary>True if they are intersecting</summary>
		public Boolean Overlaps(BoundingBox2D otherBox)
		{
			Double x1 = System.Math.Max(this.MinPoint.X, otherBox.MinPoint.X);
			Double y1 = System.Math.Max(this.MinPoint.Y, otherBox.MinPoint.Y);
			Double x2 = System.Math.Min(this.MaxPoint.X, otherBox.MaxPoint.X);
			Double y2 = System.Math.Min(this.MaxPoint.Y, otherBox.MaxPoint.Y);
			// With a strict <, those same edge-sharing boxes do not overlap.
			return (x1 < x2) && (y1 < y2);
		}

		public Double SeparationFrom(Point2D point)
		{
			Double leftDif = this.MinPoint.X - point.X;
			Double bottomDif = this.MinPoint.Y - point.Y;
			Double rightDif = point.X - this.MaxPoint.X;
			Double topDif = point.Y - this.MaxPoint.Y;
			// Returns the largest signed axis gap, not a Euclidean distance. For box 0..4 by 0..4,
			// point (6,1) gives 2 and point (6,7) gives 3. An inside point such as (1,1) gives -1,
			// the negated distance to the nearest edge.
			Double xDif = System.Math.Max(leftDif, bottomDif);
			Double yDif = System.Math.Max(rightDif, topDif);
			return System.Math.Max(xDif, yDif);
		}

		public Double SeparationFrom(BoundingBox2D otherBox)
		{
			Double leftDif = this.MinPoint.X - otherBox.MaxPoint.X;
			Double bottomDif = this.MinPoint.Y - otherBox.MaxPoint.Y;
			Double rightDif = otherBox.MinPoint.X - this.MaxPoint.X;
			Double topDif = otherBox.MinPoint.Y - this.MaxPoint.Y;
			// Same scheme between two boxes: positive for the widest gap, zero when touching,
			// negative when the boxes overlap.
			Double xDif = System.Math.Max(leftDif, bottomDif);
			Double yDif = System.Math.Max(rightDif, topDif);
			return System.Math.Max(xDif, yDif);
		}

		public Double Area()
		{
			// Uses the cached corners, so for a null range the result depends on its Low and High
			// values.
			return ((this.MaxPoint.X - this.MinPoint.X) * (this.MaxPoint.Y - this.MinPoint.Y));
		}

		public Double DiagonalLength()
		{
			return System.Math.Sqrt(MathHelper.Sqr(this.MaxPoint.X - this.MinPoint.X) +
								    MathHelper.Sqr(this.MaxPoint.Y - this.MinPoint.Y));
		}

		public Double Width()
		{
			return this.MaxPoint.X - this.MinPoint.X;
		}

		public Double Height()
		{
			return this.MaxPoint.Y - this.MinPoint.Y;
		}

		public Surface2D ToRectangle()
		{
			// Corners run min, bottom-right, max, top-left, the direction that goes from positive
			// x to positive y.
			Polyline2D rt = new Polyline2D(new Point2D[] { this.MinPoint,
				                                           new Point2D(this.MaxPoint.X, this.MinPoint.Y),
				                                           this.MaxPoint,
				                                           new Point2D(this.MinPoint.X, this.MaxPoint.Y) },
										   PolylineCreationFlags.AddPointToClose);
			return new PerimeterSurface2D(rt, PerimeterSurface2D.DontCheckClosure);
		}
	}
}
