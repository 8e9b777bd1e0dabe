/*
 * Represents a planar elliptical arc by wrapping an ellipse from the geometry library. That
 * ellipse is held in the x-y plane with a +z normal, a normalized start angle and a sweep clamped
 * to ±2π. Every constructor passes the ellipse through CleanEllipse and then FinishConstruction,
 * so all instances share that normalized form. Transform, translate, scale, reverse and portion
 * operations build a new arc from an edited ellipse rather than changing this one. Center and the
 * axis vectors are exposed as lazily built wrappers, and points, tangents, closest points,
 * intersections and length are delegated to the ellipse.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;
using Bentley.GeometryNET;
using Bentley.Structural.GeometryApi1;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
	{
	public class EllipticalArc2D : Curve2D<EllipticalArc2D>, IEllipticalArc2D
		{
		// Member variables ////////////////////////////////////////////////////////////

		DEllipse3d m_ellipse;

		// The following are kept as caches only because class Vector2D is immutable and
		// computing new instances out of DVector3d (new into 2D) tends to
		// see many instances being created.  So the cached data for these would normally
		// be null, and only created on demand.
		Point2D m_cachedCenter;
		Vector2D m_cachedVector0, m_cachedVector90;

		#region IEllipticalArc2D Members

		/// <summary>
		/// The explicit interface members forward to the public members, converting interface-typed
		/// arguments with SC.Cast first.
		/// </summary>
		IPoint2D IEllipticalArc2D.Center
			{
			get { return Center; }
			}

		IVector2D IEllipticalArc2D.Vector0
			{
			get { return Vector0; }
			}

		IVector2D IEllipticalArc2D.Vector90
			{
			get { return Vector90; }
			}

		double IEllipticalArc2D.StartAngle
			{
			get { return StartAngle; }
			}

		double IEllipticalArc2D.SweepAngle
			{
			get { return SweepAngle; }
			}

		double IEllipticalArc2D.Radius0()
			{
			return Radius0();
			}

		double IEllipticalArc2D.Radius90()
			{
			return Radius90();
			}

		IVector2D IEllipticalArc2D.UnitVector0()
			{
			return UnitVector0();
			}

		IVector2D IEllipticalArc2D.UnitVector90()
			{
			return UnitVector90();
			}

		bool IEllipticalArc2D.IsCircular()
			{
			return IsCircular();
			}

		double IEllipticalArc2D.AverageRadius()
			{
			return AverageRadius();
			}

		IEllipticalArc2D IEllipticalArc2D.Translated(IVector2D distance)
			{
			return Translated(SC.Cast(distance));
			}

		IEllipticalArc2D IEllipticalArc2D.RotatedAbout(IPoint2D center, double angle)
			{
			return RotatedAbout(SC.Cast(center), angle);
			}

		IEllipticalArc2D IEllipticalArc2D.Rotated(double angle)
			{
			return Rotated(angle);
			}

		IEllipticalArc2D IEllipticalArc2D.MirroredAboutYAxis()
			{
			return MirroredAboutYAxis();
			}

		IEllipticalArc2D IEllipticalArc2D.Scaled(double scaleFactor)
			{
			return Scaled(scaleFactor);
			}

		IEllipticalArc2D IEllipticalArc2D.Reversed()
			{
			return Reversed();
			}

		IEllipticalArc2D IEllipticalArc2D.Portion(double startFraction, double endFraction)
			{
			return Portion(startFraction, endFraction);
			}

		#endregion

		#region ICurve2D Members

		public override Curve2DType CurveType
			{
			get { return Curve2DType.EllipticalArc; }
			}

		#endregion

		#region Constructors ////////////////////////////////////////////////////////

		public EllipticalArc2D(Point2D center, Vector2D vector0, Vector2D vector90, double startAngle, double sweepAngle)
			{
			m_ellipse = new DEllipse3d(center.ToDPoint3d(), vector0.ToDVector3d(), vector90.ToDVector3d());
			m_ellipse.StartAngle = Angle.FromRadians(startAngle);
			m_ellipse.SweepAngle = Angle.FromRadians(sweepAngle);
			// Cleaning can rewrite the ellipse: a clockwise input gets Vector90 negated and its
			// angles negated, and a sweep slightly beyond 2π is clamped.
			bool changed = CleanEllipse(ref m_ellipse);

			// Cache explicitly assigned vector90 to prevent changes
			if (!changed)
				m_cachedVector90 = vector90;
			else if (m_ellipse.Vector90 == vector90.ToDVector3d())
				m_cachedVector90 = vector90;

			// Cache explicitly assigned vector0 and center to prevent changes
			m_cachedVector0 = vector0;
			m_cachedCenter = center;

			FinishConstruction();
			}

		public EllipticalArc2D(Point2D center, double radius, double startAngle, double sweepAngle)
			{
			m_ellipse = DEllipse3d.FromCenterRadiusXY(center.ToDPoint3d(), radius);
			m_ellipse.StartAngle = Angle.FromRadians(startAngle);
			m_ellipse.SweepAngle = Angle.FromRadians(sweepAngle);
			// A radius-based circle has no caller-supplied vectors, so only the center is cached
			// and the vectors are built on demand.
			CleanEllipse(ref m_ellipse);

			m_cachedCenter = center;

			FinishConstruction();
			}

		public EllipticalArc2D(double centerX, double centerY, double radius, double startAngle, double sweepAngle)
			: this(new Point2D(centerX, centerY), radius, startAngle, sweepAngle)
			{ }

		public EllipticalArc2D(DEllipse3d ellipse)
			{
			m_ellipse = ellipse;

			CleanEllipse(ref m_ellipse);

			FinishConstruction();
			}

		/// <summary>
		/// Reads the layout ToXml writes: start and sweep attributes, then child elements for
		/// center, Vector0 and Vector90 in that order. The angles are parsed with the invariant
		/// culture to match the writer.
		/// </summary>
		public static EllipticalArc2D New(XmlReader reader)
			{
			Geometric.CheckAtElementType(reader, "EllipticalArc2D");

			double startAngle = Double.Parse(reader["start"], CultureInfo.InvariantCulture);
			double sweepAngle = Double.Parse(reader["sweep"], CultureInfo.InvariantCulture);

			reader.ReadStartElement();
			Point2D center = Point2D.New(reader);
			Vector2D v0 = Vector2D.New(reader);
			Vector2D v90 = Vector2D.New(reader);
			reader.ReadEndElement();

			return new EllipticalArc2D(center, v0, v90, startAngle, sweepAngle);
			}

		/// <summary>
		/// Every constructor path ends here, after the ellipse has been cleaned.
		/// </summary>
		void FinishConstruction()
			{
			CacheManager.ManageCaches(this);
			}

		#endregion

		#region Geometric Members ///////////////////////////////////////////////////

		public override bool Equals(object other)
			{
			// Uses zero proportional and absolute tolerance, but the angle comparison inside still
			// uses its fixed 0.1 radian tolerance.
			return Equals(other as EllipticalArc2D, 0.0, 0.0);
			}

		/// <summary>
		/// Hashes the exact stored doubles of center, both vectors and both angles, combined with
		/// the usual multiply-by-17 step.
		/// </summary>
		public override int GetHashCode()
			{
			// Ellipse center, vectors, and start/stop angles are unique and unambiguous.
			int hash = 11;
			hash = hash * 17 + m_ellipse.Center.X.GetHashCode();
			hash = hash * 17 + m_ellipse.Center.Y.GetHashCode();
			hash = hash * 17 + m_ellipse.Vector0.X.GetHashCode();
			hash = hash * 17 + m_ellipse.Vector0.Y.GetHashCode();
			hash = hash * 17 + m_ellipse.Vector90.X.GetHashCode();
			hash = hash * 17 + m_ellipse.Vector90.Y.GetHashCode();
			hash = hash * 17 + m_ellipse.StartAngle.GetHashCode();
			hash = hash * 17 + m_ellipse.SweepAngle.GetHashCode();
			return hash;
			}

		public override bool Equals(Geometric other, double proportionalTolerance, double absoluteTolerance)
			{
			EllipticalArc2D otherEllipse = other as EllipticalArc2D;
			if (otherEllipse == null)
				return false;

			// Start/stop angles must be equal
			double angularTolerance = 0.1;
			if (!MathHelper.AngleEquals(StartAngle, otherEllipse.StartAngle, angularTolerance))
				return false;
			if (!MathHelper.AngleEquals(SweepAngle, otherEllipse.SweepAngle, angularTolerance))
				return false;

			// Vectors and center point must be equal
			if (!Center.Equals(otherEllipse.Center, proportionalTolerance, absoluteTolerance))
				return false;
			if (!Vector0.Equals(otherEllipse.Vector0, proportionalTolerance, absoluteTolerance))
				return false;
			if (!Vector90.Equals(otherEllipse.Vector90, proportionalTolerance, absoluteTolerance))
				return false;

			// Start and end points must be equal, since one can ellipse other and
			// still end up with the same ellipse (in x-y plane).
			Vector2D c1Start = StartPoint.Minus(Center);
			Vector2D c2Start = otherEllipse.StartPoint.Minus(otherEllipse.Center);
			Vector2D c1End = EndPoint.Minus(Center);
			Vector2D c2End = otherEllipse.EndPoint.Minus(otherEllipse.Center);

			if (!c1Start.Equals(c2Start, proportionalTolerance, absoluteTolerance))
				return false;
			if (!c1End.Equals(c2End, proportionalTolerance, absoluteTolerance))
				return false;

			return true;
			}

		public override string ToXml(int significantFigures)
			{
			// Max 16 significant digits displayed
			int sigFigs = Math.Max(1, Math.Min(16, significantFigures));

			// "G" + significantFigures produces a number format like "G6"
			string numberFormat = "G" + sigFigs.ToString(CultureInfo.InvariantCulture);

			StringBuilder sb = new StringBuilder();
			sb.Append("<EllipticalArc2D ");
			sb.Append(String.Format("start=\"{0}\" ", StartAngle.ToString(numberFormat, CultureInfo.InvariantCulture)));
			sb.Append(String.Format("sweep=\"{0}\" ", SweepAngle.ToString(numberFormat, CultureInfo.InvariantCulture)));
			sb.Append(">");
			sb.Append(Center.ToXml(significantFigures));
			sb.Append(Vector0.ToXml(significantFigures));
			sb.Append(Vector90.ToXml(significantFigures));
			sb.Append("</EllipticalArc2D>");

			return sb.ToString();
			}
		#endregion

		#region Geometric2D Members /////////////////////////////////////////////////

		public override BoundingBox2D BoundingBox()
			{
			DRange3d range = DRange3d.FromEllipse(m_ellipse);
			return new BoundingBox2D(range);
			}

		protected override Geometric2D InternalTransformed(DTransform3d transform)
			{
			DEllipse3d ellipse = m_ellipse;
			// After a transform, the vectors can produce a -z normal, for example under a mirror.
			// CleanEllipseNormal flips such an ellipse back before the new arc is built.
			ellipse.Center = transform * ellipse.Center;
			ellipse.Vector0 = transform * ellipse.Vector0;
			ellipse.Vector90 = transform * ellipse.Vector90;
			CleanEllipseNormal(ref ellipse);
			return new EllipticalArc2D(ellipse);
			}

		protected override Geometric2D InternalTranslated(Vector2D distance)
			{
			DEllipse3d ellipse = m_ellipse;
			ellipse.Center += distance.ToDVector3d();
			return new EllipticalArc2D(ellipse);
			}

		protected override Geometric2D InternalScaled(double scaleFactor)
			{
			DEllipse3d ellipse = m_ellipse;
			// Scales about the origin, so the center moves as well: center (2,0) with factor 3
			// becomes (6,0).
			ellipse.Center *= scaleFactor;
			ellipse.Vector0 *= scaleFactor;
			ellipse.Vector90 *= scaleFactor;
			return new EllipticalArc2D(ellipse);
			}

		protected override CurvePrimitive BuildCurvePrimitive()
			{
			return BGConverter.ToBGCurvePrimitive(this);
			}

		protected override Point2D BuildStartPoint()
			{
			return PointAtAngle(StartAngle);
			}

		protected override Point2D BuildEndPoint()
			{
			return PointAtAngle(StartAngle + SweepAngle);
			}
		#endregion

		#region ICurve2D Members ////////////////////////////////////////////////////

		public override bool IsClosed(double proportionalTolerance, double absoluteTolerance)
			{
			const double eighteenDegsInRads = Math.PI / 10.0;
			bool isFullSweep = Math.Abs(Math.Abs(SweepAngle) - Math.PI * 2.0) < eighteenDegsInRads;
			bool isClosedGeometrically = StartPoint.Equals(EndPoint, proportionalTolerance, absoluteTolerance);
			return isFullSweep && isClosedGeometrically;	
			}

		public override double Length()
			{
			return m_ellipse.ArcLength();
			}
		#endregion

		#region Curve2D<EllipticalArc2D> Members ////////////////////////////////////

		protected override Curve2D InternalReversed()
			{
			DEllipse3d ellipse = m_ellipse;
			// Any orientation the reversal leaves is normalized again to +z by the constructor's
			// cleaning.
			ellipse.ReverseInPlace();
			return new EllipticalArc2D(ellipse);
			}

		protected override Curve2D InternalPortion(double startFraction, double endFraction)
			{
			// Use double instead of Angle as directed B=-180 - B=+180, etc
			double startAngleRadians;
			double endAngleRadians;
			double sweepAngleRadians;
			// Both fractions are turned into ellipse angles, and the sweep is their difference. If
			// the end fraction is below the start fraction, the sweep is negative, so the portion
			// runs backwards.
			startAngleRadians = m_ellipse.AngleAtFraction(startFraction).Radians;
			endAngleRadians = m_ellipse.AngleAtFraction(endFraction).Radians;
			sweepAngleRadians = endAngleRadians - startAngleRadians;
			DEllipse3d portion = m_ellipse;
			portion.StartAngle = Angle.FromRadians(startAngleRadians);
			portion.SweepAngle = Angle.FromRadians(sweepAngleRadians);
			return new EllipticalArc2D(portion);
			}

		internal override DPoint3d InternalClosestPoint(DPoint3d point, bool boundedAtStart, bool boundedAtEnd, out double fraction)
			{
			// The extend flag passed to the ellipse is true only when both ends are bounded.
			bool extend = boundedAtStart && boundedAtEnd;
			DPoint3d closestPoint;
			m_ellipse.ClosestFractionAndPointXY(point, extend, out fraction, out closestPoint);
			// BG wants to tell us e.g. if the fraction is 1.1, then the point is *not* on the segment
			// whereas the code is written assuming that the ClosestPosition will be within the required range.
			// So we must catch whatever I think BG is getting wrong:
			const double TWO_PI = Math.PI * 2;
			double arcSpan = Math.Abs(SweepAngle);
			// Re-expresses an out-of-range fraction as the position reached by going round the
			// rest of the ellipse. Example: sweep π and fraction -0.1 gives angularSpan 0.1π and
			// complement 0.9π, so the fraction becomes 1.9.
			if (boundedAtStart && fraction < 0.0)
				{
				// i.e. if fraction = -0.1, then true fraction is 0.9 because we must travel around the whole circle
				double angularSpan = -fraction * arcSpan;
				double complementAngle = TWO_PI - angularSpan - arcSpan;
				fraction = 1.0 + complementAngle / arcSpan;
				}
			else if (boundedAtEnd && fraction > 1.0)
				{
				// Example: sweep π and fraction 1.2 gives angularSpan 0.2π and complement 0.8π, so
				// the fraction becomes -0.8.
				double angularSpan = (fraction - 1.0) * arcSpan;
				double complementAngle = TWO_PI - angularSpan - arcSpan;
				fraction = -(complementAngle / arcSpan);
				}
			return closestPoint;
			}

		public override Polyline2D ToPolyline(double maxError)
			{
			if (maxError <= 0.0)
				ExceptionHelper.ThrowArgumentInvalid("maxError", "MaxError must be non-negative.");

			const double MaxRadiansPerArc = Math.PI / 32.0; // sufficient accuracy

			// Chooses the angular step so that the chord sag on the larger radius stays within
			// maxError, capped at π/32. Example: maxError 0.01 and radius 10 give x = 0.999, so
			// the step is 2·acos(0.999) ≈ 0.0894.
			double r1 = Vector0.Magnitude();
			double r2 = Vector90.Magnitude();
			double maxR = Math.Max(r1, r2);
			double x = 1.0 - maxError / maxR;
			double angleOfError = Math.PI;
			// When maxError reaches or exceeds the larger radius, x is not positive, so the error
			// angle stays π and the π/32 cap governs.
			if (x > 0)
				angleOfError = 2.0 * Math.Acos(x);
			double angularDistance = Math.Min(MaxRadiansPerArc, angleOfError);

			// This will produce arcs "close to", "but not more than" angularDistance
			int segments = (int)Math.Floor(Math.Abs(SweepAngle / angularDistance)) + 1;

			return GeneratePolyline(segments);
			}
		#endregion

		#region CurvePrimitive2D<EllipticalArc2D> Members

		public override Vector2D EndUnitTangent
			{
			// The tangent is taken at the end angle from the ellipse derivative and normalized;
			// its direction follows the sign of the sweep.
			get { return DirectionAtAngle(StartAngle + SweepAngle); }
			}

		public override Vector2D StartUnitTangent
			{
			get { return DirectionAtAngle(StartAngle); }
			}

		#endregion

		#region ICurvePrimitive2D Members

		public override CurvePointDetails2D PointDetailsAtFraction(double fraction)
			{
			DVector3d tangent;
			DPoint3d spt = m_ellipse.PointAtFraction(fraction, out tangent);
			// The Try variant is used and its result is ignored, so the tangent goes into the
			// details in whatever state normalization leaves it.
			tangent.TryNormalizeInPlace();
			return new CurvePointDetails2D(spt, fraction, tangent, this);
			}

		#endregion

		public override Point2D PointAtFraction(double fraction)
			{
			// Exact 0 and 1 return the base class's stored endpoints, so callers get the same
			// instances used by IsClosed and Equals.
			if (fraction == 0.0)
				return StartPoint;
			else if (fraction == 1.0)
				return EndPoint;
			return new Point2D(m_ellipse.PointAtFraction(fraction));
			}


		public override List<Point2D> IntersectionPoints(LineSegment2D segment)
			{
			// Controls how the interior of the ellipse react to segment boundaries
			bool ellipseExtendA = true;
			bool segmentExtendB = true;

			List<double> fractionA = new List<double>(2);
			List<DPoint3d> pointA = new List<DPoint3d>(2);
			List<double> fractionB = new List<double>(2);
			List<DPoint3d> pointB = new List<DPoint3d>(2);

			// BG didn't flag as const, so no aliasing into local.  Hopefully it will.
			DSegment3d segment3d = segment.ToDSegment3d();

			bool result = DEllipse3d.IntersectXY
				(
				 m_ellipse, ellipseExtendA,
				 segment3d, segmentExtendB,
				 fractionA, pointA, fractionB, pointB
				);

			// Returns null rather than an empty list both when the library reports failure and
			// when it finds no points.
			if (!result)
				return null;

			if (pointA.Count == 0)
				return null;

			List<Point2D> points = new List<Point2D>(pointA.Count);
			foreach (DPoint3d point in pointA)
				points.Add(new Point2D(point));

			return points;
			}


		#region IEllipticalArc2D Specifics Members //////////////////////////////////

		public Point2D Center
			{
			get 
				{
				// Builds the wrapper lazily. CompareExchange keeps the first instance published,
				// so racing threads all return the same object.
				if (m_cachedCenter == null)
					{
					Point2D newCached = new Point2D(m_ellipse.Center);
					Interlocked.CompareExchange(ref m_cachedCenter, newCached, null);
					}
				return m_cachedCenter;
				}
			}

		public Vector2D Vector0
			{
			get 
				{
				if (m_cachedVector0 == null)
					{
					Vector2D newCached = new Vector2D(m_ellipse.Vector0);
					Interlocked.CompareExchange(ref m_cachedVector0, newCached, null);
					}
				return m_cachedVector0;
				}
			}

		public Vector2D Vector90
			{
			get  
				{
				if (m_cachedVector90 == null)
					{
					Vector2D newCached = new Vector2D(m_ellipse.Vector90);
					Interlocked.CompareExchange(ref m_cachedVector90, newCached, null);
					}
				return m_cachedVector90;
				}
			}

		public double StartAngle
			{
			get { return m_ellipse.StartAngle.Radians; }
			}

		public double SweepAngle
			{
			get { return m_ellipse.SweepAngle.Radians; }
			}

		/// <summary>
		/// Length of the raw Vector0 of the stored ellipse, whose vectors are not required to be
		/// perpendicular.
		/// </summary>
		public double Radius0()
			{
			return m_ellipse.Vector0.Magnitude;
			}

		public double Radius90()
			{
			return m_ellipse.Vector90.Magnitude;
			}

		public Vector2D UnitVector0()
			{
			return Vector0.UnitVector();
			}

		public Vector2D UnitVector90()
			{
			return Vector90.UnitVector();
			}

		public bool IsCircular()
			{
			return m_ellipse.IsCircular();
			}

		/// <summary>
		/// Plain mean of the two vector lengths; for example radii 3 and 5 give 4.
		/// </summary>
		public double AverageRadius()
			{
			DVector3d vec0 = m_ellipse.Vector0;
			double r1 = vec0.Magnitude;
			double r2 = m_ellipse.Vector90.Magnitude;
			return (r1 + r2) / 2.0;
			}

		public Polyline2D GeneratePolyline(int divisions)
			{
			// Produces divisions + 1 points at evenly spaced fractions; fraction 0 and fraction 1
			// come back as the stored endpoints.
			int pointCount = divisions + 1;
			Point2D[] points = new Point2D[pointCount];
			for (int pointIndex = 0; pointIndex < pointCount; ++pointIndex)
				{
				double fraction = ((double)pointIndex / (double)divisions);
				points[pointIndex] = PointAtFraction(fraction);
				}

			// Applies only when the sweep is exactly 2π, which cleaning produces for any input
			// sweep clamped down from up to 1% over. The last point then reuses the first so the
			// polyline closes exactly.
			if (SweepAngle == Math.PI * 2.0)
				points[pointCount - 1] = points[0];

			return new Polyline2D(points, PolylineCreationFlags.None);
			}

		/// <summary>
		/// Converts this class into a BG class.
		/// </summary>
		public DEllipse3d ToDEllipse3d()
			{
			return m_ellipse;
			}

		/// <summary>
		/// Returns a new EllipticalArc2D which represents this geometry between the given fraction.
		/// </summary>
		public EllipticalArc2D Portion(double startFraction, double endFraction)
			{
			// Casting is valid because InternalPortion always builds an EllipticalArc2D.
			return (EllipticalArc2D)this.InternalPortion(startFraction, endFraction);
			}

		#endregion

		#region Structural Algorithms ////////////////////////////////////////

		Point2D PointAtAngle(double angle)
			{
			DPoint3d point = m_ellipse.PointAtAngle(Angle.FromRadians(angle));
			return new Point2D(point);
			}

		Vector2D DirectionAtAngle(double angle)
			{
			DVector3d tangent;
			DPoint3d point = m_ellipse.PointAtAngle(Angle.FromRadians(angle), out tangent);
			// Uses the throwing NormalizeInPlace, unlike PointDetailsAtFraction; the computed
			// point is not used.
			tangent.NormalizeInPlace();
			return new Vector2D(tangent);
			}

		#endregion

		#region Implementation Details //////////////////////////////////////

		static bool CleanEllipse(ref DEllipse3d ellipse)
			{
			// Runs both steps even when the first reports a change, and returns true if either
			// altered the ellipse.
			bool ellipseChanged = CleanEllipseNormal(ref ellipse);
			bool anglesChanged = CleanEllipseAngles(ref ellipse);

			// Ensure that ellipse is, actually, centered in x-y
			if (ellipse.Center.Z != 0.0)
				ExceptionHelper.ThrowInternalError("ellipse that is not centered in x-y plane");

			// Unless cleaning adjusted something, Vector0 and Vector90 are expected to be
			// perpendicular as supplied.
			Debug.Assert(ellipseChanged || anglesChanged ||
				ellipse.Vector0.IsPerpendicularTo(ellipse.Vector90),
				"Manually updating DEllipse3d is discouraged!");

			if (ellipseChanged)
				return true;

			return anglesChanged;
			}

		static bool CleanEllipseNormal(ref DEllipse3d ellipse)
			{
			// Ensure that ellipse normal is z -- otherwise it is not parallel to x-y plane
			DVector3d normal = ellipse.RawNormal;
			// The raw normal must point purely along z. Any X or Y component means the ellipse is
			// tilted out of the x-y plane.
			if (normal.X != 0.0 || normal.Y != 0.0)
				ExceptionHelper.ThrowInternalError("ellipse that is not parallel to x-y plane");

			// Ensure that ellipse normal is +z -- otherwise it is clockwise and noticabely different
			// when arc is non-closed (has endpoints).
			if (ellipse.RawNormal.Z > 0.0)
				return false;

			// Flip the ellipse by mirroring the vector90 and changing the angles
			ellipse.Vector90 *= -1.0;
			// Negating both Vector90 and the angle leaves every point unchanged: V0·cos(-t) +
			// (-V90)·sin(-t) equals V0·cos t + V90·sin t, while the normal becomes +z.
			ellipse.StartAngle = -ellipse.StartAngle;
			ellipse.SweepAngle = -ellipse.SweepAngle;
			// Negated angles can leave the start outside its normalized range, so the angles are
			// normalized again.
			CleanEllipseAngles(ref ellipse);
			return true;
			}

		static bool CleanEllipseAngles(ref DEllipse3d ellipse)
			{
			// Ensure that sweep angle is -2pi->2pi
			double startAngleRadians = ellipse.StartAngle.Radians;
			double sweepAngleRadians = ellipse.SweepAngle.Radians;
			// Accepts up to 1% over a full turn to absorb rounding. For example, 6.30 is clamped
			// to 2π, while 6.40 exceeds 2π·1.01 ≈ 6.346 and throws.
			if (Math.Abs(sweepAngleRadians) > (2.0 * Math.PI * 1.01))
				ExceptionHelper.ThrowArgumentInvalid("sweepAngle", "The angle must be between -2PI and 2PI (inclusive).");

			sweepAngleRadians = Math.Min(sweepAngleRadians, 2.0 * Math.PI);
			sweepAngleRadians = Math.Max(sweepAngleRadians, -2.0 * Math.PI);

			// Ensure that start angle is 0->2pi
			startAngleRadians = MathHelper.NormalizeAngle(startAngleRadians);

			// Comparison is exact, so the ellipse counts as changed if either clamping or
			// normalization moved an angle by any amount.
			bool result = (startAngleRadians != ellipse.StartAngle.Radians ||
				sweepAngleRadians != ellipse.SweepAngle.Radians);

			ellipse.StartAngle = Angle.FromRadians(startAngleRadians);
			ellipse.SweepAngle = Angle.FromRadians(sweepAngleRadians);

			return result;
			}

		#endregion

		#region Implementation Details - Debug Only /////////////////////////

		[Conditional("DEBUG")]
		static void Debug_CheckEllipse(DEllipse3d ellipse)
			{
			double radius0 = ellipse.Vector0.Magnitude;
			double radius90 = ellipse.Vector90.Magnitude;
			}

		[Conditional("DEBUG")]
		void Debug_CheckCacheConsistency()
			{
			// Each non-null cached wrapper must equal the corresponding part of the ellipse
			// exactly; a cache left null is built later from the ellipse itself.
			if (m_cachedCenter != null)
				Debug.Assert(m_cachedCenter.ToDPoint3d() == m_ellipse.Center);

			if (m_cachedVector0 != null)
				Debug.Assert(m_cachedVector0.ToDVector3d() == m_ellipse.Vector0);

			if (m_cachedVector90 != null)
				Debug.Assert(m_cachedVector90.ToDVector3d() == m_ellipse.Vector90);
			}

		#endregion
		}
	}
