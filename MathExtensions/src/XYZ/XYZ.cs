/*
 * Provides an immutable 3D point and vector value type behind Ixyz, with vector arithmetic, dot
 * and cross products, rotations in degrees and distances. Equality is tolerant: ==, != and Equals
 * all use CloseTo with MathEx.ZERO, and the list lookups and point comparisons in the polygon code
 * rely on that.
 */
using System;
using System.Runtime.InteropServices;

namespace MathExtensions.XYZ
{
  [Serializable]
  [ComVisible(true)]
  public struct xyz : Ixyz
  {
    public static readonly xyz ZERO    = new xyz(0, 0);
    public static readonly xyz UNITARY_X = new xyz(1, 0, 0);
    public static readonly xyz UNITARY_Y = new xyz(0, 1, 0);
    public static readonly xyz UNITARY_Z = new xyz(0, 0, 1);
    private readonly double mx;
    private readonly double my;
    private readonly double mz;

    public xyz(double x, double y, double z)
    {
      this.mx = x;
      this.my = y;
      this.mz = z;
    }

    public xyz(double x, double y)
      : this(x, y, 0)
    {}

    public xyz(Ixyz Point)
      : this(Point.x, Point.y, Point.z)
    {
    }

    public double x { get { return mx; } }

    public double y { get { return my; } }

    public double z { get { return mz; } }

    public xyz Inverted()
    {
      return -1*this;
    }

    /// <summary>
    /// A zero-length vector returns ZERO instead of dividing into NaN.
    /// </summary>
    public xyz Unitary()
    {
      double Length = this.Length();
      if (Length > 0)
      {
        return new xyz(mx / Length, my / Length, mz / Length);
      }
      return ZERO;
    }

    // Rotate about axis
    public xyz RotatedAboutZ(double CosA, double SinA)
    {
      // Turns counterclockwise as seen from +Z, and the angle overloads take degrees: (1, 0, 0)
      // turned 90 gives about (0, 1, 0) about Z and about (0, 0, -1) about Y.
      return new xyz(mx * CosA - my * SinA, mx * SinA + my * CosA, mz);
    }

    public xyz RotatedAboutZ(double Angle)
    {
      double SinA, CosA;
      SinA = Math.Sin(Angle * Math.PI / 180);
      CosA = Math.Cos(Angle * Math.PI / 180);
      return this.RotatedAboutZ(CosA, SinA);
    }

    public xyz RotatedAboutY(double CosA, double SinA)
    {
      return new xyz(this.mx * CosA + this.mz * SinA, this.my, this.mz * CosA - this.mx * SinA);
    }

    public xyz RotatedAboutY(double Angle)
    {
      double SinA, CosA;
      SinA = Math.Sin(Angle * Math.PI / 180);
      CosA = Math.Cos(Angle * Math.PI / 180);
      return this.RotatedAboutY(CosA, SinA);
    }
    
    public double Length()
    {
      return Math.Sqrt(this.mx * this.mx + this.my * this.my + this.mz * this.mz);
    }

    public double DistanceToPoint(xyz Point)
    {
      return (this - Point).Length();
    }

    /// <summary>
    /// Meets the line with a line through this point along (-dy, dx, 0), which is perpendicular to
    /// it in XY, and measures the distance to the meeting point. It returns 0 when
    /// CoplanarIntersection fails.
    /// </summary>
    public double DistanceToLine(xyz L1, xyz L2)
    {
      xyz Dif = (L2 - L1);
      xyz PointLine2 = new xyz(-Dif.y, Dif.mx);

      xyz Int;
      if (MathXYZ.CoplanarIntersection(L1, L2, this, this + PointLine2, out Int))
      {
        return Int.DistanceToPoint(this);
      }
      return 0;
    }

    public double DotBy(xyz Point)
    {
      return mx * Point.mx + y * Point.y + z * Point.z;
    }

    /// <summary>
    /// Vectors pointing opposite have unit dot product -1, so the test is product + 1 below
    /// tolerance. A zero vector gives product 0 and is not opposite for any tolerance up to 1.
    /// </summary>
    public bool OppositeTo(xyz vector, double tolerance)
    {
      xyz myVector = this.Unitary();
      xyz thatVector = vector.Unitary();

      double product = myVector.DotBy(thatVector);
      return (product+1) < tolerance;
    }

    public bool OppositeTo(xyz vector)
    {
      return this.OppositeTo(vector, MathEx.ZERO);
    }

    /// <summary>
    /// Checks each component separately, as a box rather than a sphere: points 1e-8 apart on all
    /// three axes count as close even though their distance is about 1.7e-8.
    /// </summary>
    public bool CloseTo(xyz Point, double Tolerance)
    {
      xyz Aux = (this - Point);
      return (Math.Abs(Aux.mx) <= Tolerance && Math.Abs(Aux.y) <= Tolerance && Math.Abs(Aux.z) <= Tolerance);
    }

    public xyz CrossBy(xyz Point)
    {
      return new xyz(y * Point.z - z * Point.y, z * Point.mx - mx * Point.z, mx * Point.y - y * Point.mx);
    }

    public xyz CrossByU(xyz Point)
    {
      return CrossBy(Point).Unitary();
    }

    public xyz SubtractU(xyz Point)
    {
      return (this - Point).Unitary();
    }

    public xyz MiddlePoint(xyz Point)
    {
      return 0.5 * (this + Point);
    }

    /// <summary>
    /// Tolerant equality is not transitive: a can equal b and b can equal c while a differs from c.
    /// </summary>
    public override bool Equals(object Point)
    {
      if (!(Point is xyz))
      {
        return false;
      }
      return CloseTo((xyz) Point, MathEx.ZERO);
    }

    public override int GetHashCode()
    {
      // Truncates each component toward zero and XORs them: (1.5, 2.7, 0) gives 1 ^ 2 ^ 0 = 3.
      return (int) (Math.Truncate(this.mx)) ^ (int) (Math.Truncate(this.y)) ^ (int) (Math.Truncate(this.z));
    }

    public static xyz operator +(xyz Point1, xyz Point2)
    {
      return new xyz(Point1.mx + Point2.mx, Point1.y + Point2.y, Point1.z + Point2.z);
    }

    public static xyz operator -(xyz Point1, xyz Point2)
    {
      return new xyz(Point1.mx - Point2.mx, Point1.y - Point2.y, Point1.z - Point2.z);
    }

    public static xyz operator *(double Scalar, xyz Point)
    {
      return new xyz(Scalar * Point.mx, Scalar * Point.y, Scalar * Point.z);
    }

    /// <summary>
    /// Multiplying two points gives the cross product: UNITARY_X * UNITARY_Y gives UNITARY_Z.
    /// </summary>
    public static xyz operator *(xyz Point1, xyz Point2)
    {
      return Point1.CrossBy(Point2);
    }


    public static bool operator ==(xyz Point1, xyz Point2)
    {
      return Point1.CloseTo(Point2, MathEx.ZERO);
    }


    public static bool operator !=(xyz Point1, xyz Point2)
    {
      return !Point1.CloseTo(Point2, MathEx.ZERO);
    }

    /// <summary>
    /// Dividing by zero follows IEEE rules and gives infinities or NaN rather than an exception.
    /// </summary>
    public static xyz operator /(xyz Point, double Divisor)
    {
      return new xyz(Point.mx / Divisor, Point.y / Divisor, Point.z / Divisor);
    }

    public override String ToString()
    {
      return String.Format("({0}, {1}, {2})", this.mx, this.my, this.mz);
    }
  }
}
