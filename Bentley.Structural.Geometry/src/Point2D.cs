using System;
using System.Globalization;
using System.Xml;
using Bentley.GeometryNET;
using Bentley.Structural.GeometryApi1;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
{
    /// <summary>
    /// A two-dimensional geometric point.
    /// </summary>
    public class Point2D : Geometric2D<Point2D>,
                           Bentley.Structural.GeometryApi1.IPoint2D
    {
        /// <summary>
        /// The point.
        /// </summary>
        DPoint3d m_point;

        #region IPoint2D Members

        double Bentley.Structural.GeometryApi1.IPoint2D.X
        {
            get { return this.X; }
        }

        double Bentley.Structural.GeometryApi1.IPoint2D.Y
        {
            get { return this.Y; }
        }

        bool Bentley.Structural.GeometryApi1.IPoint2D.Equals(double x, double y)
        {
            return Equals(x, y);
        }


        double Bentley.Structural.GeometryApi1.IPoint2D.Distance(Bentley.Structural.GeometryApi1.IPoint2D other)
        {
            return Distance(SC.Cast(other));
        }

        double Bentley.Structural.GeometryApi1.IPoint2D.DistanceSquared(Bentley.Structural.GeometryApi1.IPoint2D other)
        {
            return DistanceSquared(SC.Cast(other));
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.Plus(Bentley.Structural.GeometryApi1.IVector2D vector)
        {
            return Plus(SC.Cast(vector));
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.Plus(Bentley.Structural.GeometryApi1.IVector2D vector, double scale)
        {
            return Plus(SC.Cast(vector), scale);
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.Plus(Bentley.Structural.GeometryApi1.IVector2D vectorA, double scaleA, Bentley.Structural.GeometryApi1.IVector2D vectorB, double scaleB)
        {
            return Plus(SC.Cast(vectorA), scaleA, SC.Cast(vectorB), scaleB);
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.Minus(Bentley.Structural.GeometryApi1.IVector2D vector)
        {
            return Minus(SC.Cast(vector));
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.Times(double scaleFactor)
        {
            return Times(scaleFactor);
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.Interpolate(double fraction, Bentley.Structural.GeometryApi1.IPoint2D other)
        {
            return Interpolate(fraction, SC.Cast(other));
        }

        Bentley.Structural.GeometryApi1.IVector2D Bentley.Structural.GeometryApi1.IPoint2D.ToVector()
        {
            return ToVector();
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.Translated(Bentley.Structural.GeometryApi1.IVector2D distance)
        {
            return Translated(SC.Cast(distance));
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.RotatedAbout(Bentley.Structural.GeometryApi1.IPoint2D center, double angle)
        {
            return RotatedAbout(SC.Cast(center), angle);
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.Rotated(double angle)
        {
            return Rotated(angle);
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.MirroredAboutYAxis()
        {
            return MirroredAboutYAxis();
        }

        Bentley.Structural.GeometryApi1.IPoint2D Bentley.Structural.GeometryApi1.IPoint2D.Scaled(double scaleFactor)
        {
            return Scaled(scaleFactor);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Initializes a new instance of the <see cref="Point2D"/> class.
        /// </summary>
        /// <param name="x">The x coordinate of the point.</param>
        /// <param name="y">The y coordinate of the point.</param>
        public Point2D(double x, double y)
        {
            // The point is kept as a 3D point with Z fixed at 0, so GeometryNET transforms and
            // distances can work on it directly.
            m_point = new DPoint3d(x, y, 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Point2D"/> class.
        /// </summary>
        /// <param name="point">The point.</param>
        public Point2D(DPoint3d point)
        {
            m_point = point;
            // Any Z value on the input is dropped, which keeps every Point2D in the XY plane.
            m_point.Z = 0;
        }

        /// <summary>
        /// Return an Point from an XML string.
        /// i.e. the following serialized format.
        /// <![CDATA[<Point2D x="12.34" y="-56.78" />]]>
        /// </summary>
        /// <param name="reader">Xml reader positioned at a Point2D element</param>
        /// <returns>Point decoded from xml</returns>
        public static Point2D New(XmlReader reader)
        {
            Geometric.CheckAtElementType(reader, "Point2D");

            // Invariant culture keeps a "." decimal separator whatever the machine locale. A
            // missing attribute passes null to Parse, which throws.
            double x = double.Parse(reader["x"], CultureInfo.InvariantCulture);
            double y = double.Parse(reader["y"], CultureInfo.InvariantCulture);

            // Skip moves the reader past the Point2D element, including its end tag if it has one,
            // so the caller can keep reading sibling elements.
            reader.Skip();
            return new Point2D(x, y);
        }

        #region Geometric Methods

        /// <summary>
        /// Compares this point to any other object to determine if the other object is
        /// derived from the same point class and
        /// numerically identical
        /// </summary>
        /// <param name="other">Other object to compare.</param>
        /// <returns>True if object equals other parameter, false otherwise.</returns>
        public override bool Equals(object other)
        {
             return Equals(other as Point2D, 0.0, 0.0);
        }

        /// <summary>
        /// Evaluates a hashcode for this point.
        /// </summary>
        /// <returns>The hashcode for this point.</returns>
        public override int GetHashCode()
        {
            int hash = 11;
            // Only X and Y are hashed; Z is always 0. Exact Equals agrees with this, because equal
            // doubles have equal hash codes.
            hash = 17 * hash + m_point.X.GetHashCode();
            hash = 17 * hash + m_point.Y.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Compares this geometric to any other geometric to determine if they are
        /// "approximately" equal. In this context, "approximately" means to within a tolerance
        /// that is the larger of the absolute tolerance and the proportional tolerance
        /// times the distance of this point from the origin.
        /// </summary>
        /// <param name="other">The geometric to compare.</param>
        /// <param name="proportionalTolerance">A proportional tolerance for comparison .</param>
        /// <param name="absoluteTolerance">A absolute tolerance for comparison .</param>
        /// <returns>
        /// True if objects are numerically identical to within the given tolerance.
        /// </returns>
        public override bool Equals(Geometric other, double proportionalTolerance, double absoluteTolerance)
        {
            Point2D other2 = other as Point2D;

            if (other2 == null) // can't be equal if null
            {
                return false;
            }

            // This is the distance from the origin, so the proportional tolerance grows with the
            // point's size. For example, point (3, 4) with proportional tolerance 0.01 gives 0.05.
            double base2 = Math.Sqrt((this.X * this.X) + (this.Y * this.Y));
            double proportional = proportionalTolerance * base2;
            // The larger tolerance wins. With absolute 0.1 and the proportional 0.05 above, each
            // coordinate may differ by up to 0.1.
            double tolerance = Math.Max(proportional, absoluteTolerance);

            // X and Y are compared separately with the same tolerance, so the test is a square box
            // rather than a circle.
            return MathHelper.DoubleEquals(X, other2.X, tolerance) && MathHelper.DoubleEquals(Y, other2.Y, tolerance);
        }

        /// <summary>
        /// Make an XML string from this object.
        /// </summary>
        /// <param name="significantFigures">Number of significant decimal digits to include in output.</param>
        /// <returns>XML string describing this object</returns>
        /// <remarks>Format like &lt;Point2D x="1" y="2"/&gt;.</remarks>
        public override string ToXml(int significantFigures)
        {
            // The precision is clamped to between 1 and 16 digits. For example, 0 becomes "G1" and
            // 20 becomes "G16".
            int sigFig = Math.Max(1, Math.Min(16, significantFigures));
            string fmt = "G" + sigFig.ToString(CultureInfo.InvariantCulture);
            string straightfwd = @"<Point2D x=""{0}"" y=""{1}""/>";
            // Invariant formatting matches the invariant parse in New, so the XML reads back the
            // same way on any locale.
            string result = string.Format(straightfwd,
                                          this.X.ToString(fmt, CultureInfo.InvariantCulture),
                                          this.Y.ToString(fmt, CultureInfo.InvariantCulture));
            return result;
        }

        #endregion //Geometric Methods

        #region Geometric2D methods

        /// <summary>
        /// Calculate the smallest rectangle that minimally encloses this geometric.
        /// </summary>
        /// <returns>The calculated bounding box if found; null otherwise.</returns>
        public override BoundingBox2D BoundingBox()
        {
            // A point's box has zero size, with both corners at the point itself.
            return new BoundingBox2D(this, this);
        }

        /// <summary>
        /// Return a copy of this point that has been transformed by the given transform.
        /// </summary>
        /// <returns>A transformed geometric.</returns>
        protected override Geometric2D InternalTransformed(DTransform3d transform)
        {
            // The transform is applied to the 3D point. The Point2D constructor then sets the
            // resulting Z back to 0.
            DPoint3d newLocation = transform * m_point;
            return new Point2D(newLocation);
        }

        /// <summary>
        /// Flips the x value.
        /// </summary>
        /// <returns>The mirrored point.</returns>
        protected override Geometric2D InternalMirroredAboutYAxis()
        {
            return new Point2D(-this.X, this.Y);
        }

        /// <summary>
        /// Scale the point by the given scale factor.
        /// </summary>
        /// <param name="scaleFactor">Scaling factor to apply.</param>
        protected override Geometric2D InternalScaled(double scaleFactor)
        {
            // Scaling is about the origin, which is the same as multiplying both coordinates. For
            // example, (2, -3) scaled by 2 gives (4, -6).
            return this.Times(scaleFactor);
        }

        /// <summary>
        /// Moves the point by the given offset.
        /// </summary>
        /// <param name="offset">Offset by which to move this for a resulting point.</param>
        protected override Geometric2D InternalTranslated(Vector2D offset)
        {
            return new Point2D(this.X + offset.X, this.Y + offset.Y);
        }
        #endregion

        #region Point2D methods
        /// <summary>
        /// Gets the x coordinate of the point.
        /// </summary>
        public double X
        {
            get { return m_point.X; }
        }

        /// <summary>
        /// Gets the y coordinate of the point.
        /// </summary>
        public double Y
        {
            get { return m_point.Y; }
        }

        /// <summary>
        /// Converts to vector.
        /// </summary>
        /// <returns>The vector.</returns>
        public Vector2D ToVector()
        {
            return new Vector2D(X, Y);
        }

        /// <summary>
        /// Converts to the GeometryNET class <see cref="DPoint3d"/>.
        /// </summary>
        /// <returns>The native GeometryNET data type</returns>
        public DPoint3d ToDPoint3d()
        {
            return new DPoint3d(X, Y, 0);
        }

        /// <summary>
        /// Computes the distance from this point to another.
        /// </summary>
        /// <param name="other">The other point of interest.</param>
        /// <returns>The distance.</returns>
        public double Distance(Point2D other)
        {
            // Distance is measured in 3D, which gives the planar distance because both Z values
            // are always 0.
            return m_point.Distance(other.m_point);
        }

        /// <summary>
        /// Computes the distance squared from this point to another.
        /// </summary>
        /// <param name="other">The other point of interest.</param>
        /// <returns>The distance squared.</returns>
        public double DistanceSquared(Point2D other)
        {
            return m_point.DistanceSquared(other.m_point);
        }

        /// <summary>
        /// Computes the result of adding a vector to this point.
        /// </summary>
        /// <param name="other">The vector.</param>
        /// <returns>The new point.</returns>
        public Point2D Plus(Vector2D other)
        {
            return new Point2D(this.X + other.X, this.Y + other.Y);
        }

        /// <summary>
        /// Interpolates a new point between this and another point.
        /// </summary>
        /// <param name="f1">The fractional distance to travel towards other from this point.</param>
        /// <param name="other">The destination point.</param>
        /// <returns>The interpolated point.</returns>
        public Point2D Interpolate(double f1, Point2D other)
        {
            // A fraction of 0 returns this point and 1 returns other. Values outside 0 to 1
            // extrapolate. For example, (0,0) to (10,0) at 0.25 gives (2.5, 0).
            double f2 = 1.0 - f1;
            return new Point2D(this.X * f2 + other.X * f1, this.Y * f2 + other.Y * f1);
        }

        /// <summary>
        /// Computes the sum of this point with a vector multiplied by a weight.
        /// </summary>
        /// <param name="vector">The vector to add.</param>
        /// <param name="scale">The weighting.</param>
        /// <returns>The sum.</returns>
        public Point2D Plus(Vector2D vector, double scale)
        {
            return new Point2D(this.X + vector.X * scale, this.Y + vector.Y * scale);
        }

        /// <summary>
        /// Computes the sum of this point with two vectors multiplies by individual
        /// weights.
        /// </summary>
        /// <param name="vectorA">The first vector to add.</param>
        /// <param name="scaleA">The first weight.</param>
        /// <param name="vectorB">The second vector to add.</param>
        /// <param name="scaleB">The second weight.</param>
        /// <returns>The sum.</returns>
        public Point2D Plus(Vector2D vectorA, double scaleA, Vector2D vectorB, double scaleB)
        {
            return new Point2D(this.X + vectorA.X * scaleA + vectorB.X * scaleB, this.Y + vectorA.Y * scaleA + vectorB.Y * scaleB);
        }

        /// <summary>
        /// Difference between two points.
        /// </summary>
        /// <param name="other">Point to subtract from this point.</param>
        public Vector2D Minus(Point2D other)
        {
            return new Vector2D(this.X - other.X, this.Y - other.Y);
        }

        /// <summary>
        /// Computes the point obtained by subtracting a vector from this point.
        /// </summary>
        /// <param name="other">The vector to subtract.</param>
        /// <returns>The resulting point.</returns>
        public Point2D Minus(Vector2D other)
        {
            return new Point2D(this.X - other.X, this.Y - other.Y);
        }

        /// <summary>
        /// Scales this point.
        /// </summary>
        /// <param name="scaleFactor">The scaling factor.</param>
        /// <returns>The scaled point.</returns>
        public Point2D Times(double scaleFactor)
        {
            return new Point2D(this.X * scaleFactor, this.Y * scaleFactor);
        }

        /// <summary>
        /// Computes the angle of this point relative to the origin.
        /// </summary>
        /// <returns>The angle.</returns>
        public double Angle()
        {
            // Returns radians in the range -π to π, measured from the +X axis. The origin gives 0.
            return Math.Atan2(this.Y, this.X);
        }

        /// <summary>
        /// Tests if points are equal.
        /// </summary>
        /// <param name="x">x coordinate of the other point.</param>
        /// <param name="y">y coordinate of the other point.</param>
        /// <returns>
        /// true if equal, false otherwise.
        /// </returns>
        public bool Equals(double x, double y)
        {
            // This is exact floating-point comparison with no tolerance. Use the tolerant Equals
            // overload for computed coordinates.
            return X == x && Y == y;
        }

        /// <summary>
        /// Tests if points are equal.
        /// </summary>
        /// <param name="point">The point to compare to this point.</param>
        /// <returns>
        /// true if the points are equal, false otherwise.
        /// </returns>
        public bool Equals(DPoint3d point)
        {
            // Z is part of the comparison, so a DPoint3d with a non-zero Z never equals a Point2D.
            return m_point == point;
        }
        #endregion //Point2D methods
        #endregion //Public methods
    }
}
