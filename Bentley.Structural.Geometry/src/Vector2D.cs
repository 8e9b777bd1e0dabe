using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using Bentley.GeometryNET;
using Bentley.Structural.GeometryApi1;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
   {
   /// <summary>
   /// A position vector in two dimensions, with only the X and Y coordinates known.
   /// </summary>
   public class Vector2D : Geometric2D<Vector2D>, IVector2D
      {
      #region IVector2D Members

      double IVector2D.X
         {
         get { return X; }
         }

      double IVector2D.Y
         {
         get { return Y; }
         }


      double IVector2D.Angle()
         {
         return Angle();
         }


      bool IVector2D.Equals(double x, double y)
         {
         return Equals(x, y);
         }


      double IVector2D.DotProduct(IVector2D other)
         {
         return DotProduct(SC.Cast(other));
         }


      double IVector2D.CrossProduct(IVector2D other)
         {
         return CrossProduct(SC.Cast(other));
         }


      IVector2D IVector2D.Plus(IVector2D other)
         {
         return Plus(SC.Cast(other));
         }


      IVector2D IVector2D.Minus(IVector2D other)
         {
         return Minus(SC.Cast(other));
         }


      IVector2D IVector2D.Times(double scaleFactor)
         {
         return Times(scaleFactor);
         }


      double IVector2D.Magnitude()
         {
         return Magnitude();
         }


      IVector2D IVector2D.UnitVector()
         {
         return UnitVector();
         }


      IVector2D IVector2D.NormalVectorCCW()
         {
         return NormalVectorCCW();
         }


      IPoint2D IVector2D.ToPoint()
         {
         return ToPoint();
         }


      IVector2D IVector2D.Translated(IVector2D distance)
         {
         return Translated(SC.Cast(distance));
         }


      IVector2D IVector2D.RotatedAbout(IPoint2D center, double angle)
         {
         return RotatedAbout(SC.Cast(center), angle);
         }


      IVector2D IVector2D.Rotated(double angle)
         {
         return Rotated(angle);
         }


      IVector2D IVector2D.MirroredAboutYAxis()
         {
         return MirroredAboutYAxis();
         }


      IVector2D IVector2D.Scaled(double scaleFactor)
         {
         return Scaled(scaleFactor);
         }

      #endregion

      private DVector3d m_vector;

      /// <summary>
      /// Initializes a new instance of the <see cref="Vector2D"/> class.
      /// </summary>
      /// <param name="x">The x.</param>
      /// <param name="y">The y.</param>
      public Vector2D(double x, double y)
         {
         // Held as a DVector3d with Z fixed at 0 so GeometryNET operations can use it directly.
         m_vector = new DVector3d(x, y, 0);
         }


      /// <summary>
      /// A position vector from pointA to pointB
      /// </summary>
      public Vector2D(Point2D pointA, Point2D pointB)
         {
         m_vector = pointB.ToDPoint3d() - pointA.ToDPoint3d();
         }


      /// <summary>
      /// Wraps with minimal copy overhead, vector must have Z = 0.
      /// </summary>
      public Vector2D(DVector3d vector)
         {
         // Z is set to 0 here whatever the input holds, so a Z from a 3D source is dropped.
         m_vector = vector;
         m_vector.Z = 0.0;
         }


      public static Vector2D New(XmlReader reader)
         {
         Geometric.CheckAtElementType(reader, "Vector2D");

         // Invariant culture matches ToXml, so files read the same under any locale; a missing
         // attribute fails in double.Parse.
         double x = double.Parse(reader["x"], CultureInfo.InvariantCulture),
                y = double.Parse(reader["y"], CultureInfo.InvariantCulture);

         // Skip moves past the whole element, leaving the reader on the next node, as
         // Polyline2D.New expects.
         reader.Skip();

         return new Vector2D(x, y);
         }


      public override bool Equals(object other)
         {
         return Equals(other as Vector2D, 0.0, 0.0);
         }


      public override int GetHashCode()
         {
         int hashCode = 13;
         hashCode = hashCode * 17 + m_vector.X.GetHashCode();
         hashCode = hashCode * 17 + m_vector.Y.GetHashCode();

         return hashCode;
         }


      public override bool Equals(Geometric other, double proportionalTolerance, double absoluteTolerance)
         {
         Vector2D otherVector = other as Vector2D;

         if (otherVector == null)
            {
            return false;
            }

         // The margin scales with this vector's magnitude only, so the comparison is not
         // symmetric; for magnitude 10 and a proportional tolerance of 0.01, each coordinate may
         // differ by 0.1 unless absoluteTolerance is larger.
         double magnitude = Math.Sqrt((X * X) + (Y * Y));
         double proportionalMargin = proportionalTolerance * magnitude;
         double margin = Math.Max(proportionalMargin, absoluteTolerance);

         return MathHelper.DoubleEquals(X, otherVector.X, margin)
            && MathHelper.DoubleEquals(Y, otherVector.Y, margin);
         }


      public override string ToXml(int significantFigures)
         {
         // Clamped to 1 to 16 significant figures, the range the G format specifier accepts here;
         // for example, 20 is treated as 16.
         int usedSigFigures = Math.Max(1, Math.Min(16, significantFigures));
         string numberFormat = "G" + usedSigFigures.ToString(CultureInfo.InvariantCulture);

         string xmlFormat = "<Vector2D x=\"{0}\" y=\"{1}\"/>";

         return string.Format(xmlFormat, X.ToString(numberFormat, CultureInfo.InvariantCulture),
                                         Y.ToString(numberFormat, CultureInfo.InvariantCulture));
         }


      public override BoundingBox2D BoundingBox()
         {
         // A vector is a direction not a location, so it has no bound.
         return null;
         }


      /// <summary>
      /// With Z always 0, the transform works in the plane and the result's Z is cleared again by
      /// the constructor.
      /// </summary>
      protected override Geometric2D InternalTransformed(Bentley.GeometryNET.DTransform3d transform)
         {
         return new Vector2D(transform * m_vector);
         }


      protected override Geometric2D InternalMirroredAboutYAxis()
         {
         return new Vector2D(-X, Y);
         }


      protected override Geometric2D InternalScaled(double scaleFactor)
         {
         return Times(scaleFactor);
         }


      /// <summary>
      /// A direction has no location, so translation returns it unchanged.
      /// </summary>
      protected override Geometric2D InternalTranslated(Vector2D offset)
         {
         return this;
         }


      /// <summary>
      /// X coordinate
      /// </summary>
      public double X
         {
         get
            {
            return m_vector.X;
            }
         }


      /// <summary>
      /// Y coordinate
      /// </summary>
      public double Y
         {
         get
            {
            return m_vector.Y;
            }
         }


      /// <summary>
      /// This vector transformed to a Point2D at the same location.
      /// </summary>
      public Point2D ToPoint()
         {
         return new Point2D(X, Y);
         }


      /// <summary>
      /// Wraps with minimal copy overhead. 
      /// </summary>
      public Bentley.GeometryNET.DVector3d ToDVector3d()
         {
         return new Bentley.GeometryNET.DVector3d(X, Y, 0.0);
         }


      /// <summary>
      /// Dot product with another vector
      /// </summary>
      public double DotProduct(Vector2D other)
         {
         return (X * other.X) + (Y * other.Y);
         }


      /// <summary>
      /// Cross product with another vector
      /// </summary>
      public double CrossProduct(Vector2D other)
         {
         double sinThetaMag = (X * other.Y) - (Y * other.X);

         return sinThetaMag;
         }


      /// <summary>
      /// Vector addition.
      /// </summary>
      /// <param name="other">The other.</param>
      public Vector2D Plus(Vector2D other)
         {
         return new Vector2D(X + other.X, Y + other.Y);
         }
      

      /// <summary>
      /// Vector subtraction.
      /// </summary>
      /// <param name="other">The other.</param>
      public Vector2D Minus(Vector2D other)
         {
         return new Vector2D(X - other.X, Y - other.Y);
         }


      /// <summary>
      /// Scalar multiplication.
      /// </summary>
      public Vector2D Times(double scaleFactor)
         {
         return new Vector2D(X * scaleFactor, Y * scaleFactor);
         }


      /// <summary>
      /// Angle of vector above X vector measuring counter-clockwise.
      /// </summary>
      public double Angle()
         {
         return Math.Atan2(Y, X);
         }


      /// <summary>
      /// Magnitude
      /// </summary>
      public double Magnitude()
         {
         // With one component zero the magnitude is the absolute value of the other, and squaring
         // is skipped, avoiding overflow or underflow for very large or very small values.
         if (X == 0 || Y == 0) // no need for huge/tiny precausions
            {
            return Math.Abs(X + Y);
            }

         return Math.Sqrt((X * X) + (Y * Y));
         }


      /// <summary>
      /// Vector with the same direction and magnitude 1.0. Returns this vector if magnitude is 1.0.
      /// </summary>
      public Vector2D UnitVector()
         {
         double magnitude = Magnitude();

         if (magnitude == 0)
            {
            ExceptionHelper.ThrowInvalidOperation("Cannot take unit vector of vector 0,0.");
            }

         // Exact equality only; a vector whose magnitude is nearly 1 is still divided through.
         if (magnitude == 1)
            {
            return this;
            }

         double unitX = X / magnitude;
         double unitY = Y / magnitude;

         return new Vector2D(unitX, unitY);
         }


      /// <summary>
      /// A vector perpendicular to this one by rotating it 90 degrees counter-clockwise.
      /// This result has the same magnitude as this vector.
      /// </summary>
      public Vector2D NormalVectorCCW()
         {
         return new Vector2D(-Y, X);
         }


      /// <summary>
      /// Determines whether the specified x is equal.
      /// </summary>
      /// <param name="x">The x.</param>
      /// <param name="y">The y.</param>
      /// <returns>
      ///   <c>true</c> if the specified x is equal; otherwise, <c>false</c>.
      /// </returns>
      public bool Equals(double x, double y)
         {
         return X == x && Y == y;
         }


      /// <summary>
      /// Determines whether the specified unit vectors are parallel, within
      /// the specified tolerance.
      /// </summary>
      /// <param name="otherVector">Normalized query vector.</param>
      /// <param name="vectorTolerance">Vectors which have an angle smaller
      /// than this are considered parallel.</param>
      /// <returns>
      /// <c>True</c> if the specified vector and this vector form an angle smaller 
      /// than the specified tolerance.
      /// </returns>
      public bool UnitVectorEquals(Vector2D otherVector, double vectorTolerance)
         {
         // Expects both vectors to be unit length; the dot product is then the cosine of the angle
         // between them.
         if (Equals(otherVector))
            {
            return true;
            }

         double dotProduct = this.DotProduct(otherVector);

         // Opposite directions are not equal, even though the sine test alone would accept them.
         if (dotProduct < 0)
            {
            return false;
            }

         // Rounding can push the cosine just above 1; the clamp keeps the square root from turning
         // negative and returning NaN.
         double cosSquared = Math.Min(dotProduct * dotProduct, 1);
         double sin = Math.Sqrt(1 - cosSquared);

         // Compares the sine of the angle with the tolerance, which is close to the angle in
         // radians for small angles.
         return sin <= vectorTolerance;
         }


      /// <summary>
      /// Angle by which this vector's angle should be changed (measuring counter-clockwise) in order to
      /// be parallel with the given vector angle. Result is either a value between 0 (inclusive) and PI (exclusive)
      /// to rotate counter-clockwise, or a value between -PI (exclusive) and 0 (inclusive) to rotate clockwise.
      /// </summary>
      /// <param name="otherVector">The other vector.</param>
      public double AngleBetween(Vector2D otherVector)
         {
         double cross = this.CrossProduct(otherVector);
         double dot = this.DotProduct(otherVector);

         // Atan2 of the cross and dot products gives a signed angle; positive means a
         // counter-clockwise turn.
         return Math.Atan2(cross, dot);
         }


      /// <summary>
      /// Determines whether this vector has magnitude of 1 with the given tolerance.
      /// </summary>
      public bool IsUnitVector(double tolerance)
         {
         double deltaFromOne = this.Magnitude() - 1.0;

         return Math.Abs(deltaFromOne) <= tolerance;
         }
      }
   }
