/*
 * Immutable 3-D point or vector with equality that allows a small tolerance. Only the constructors
 * set coordinates, and every operation returns a new value. Equals, == and != all call CloseTo
 * with MathEx.ZERO. The two-argument constructor sets z to 0 for planar work.
 */
using System;
using System.Runtime.InteropServices;

namespace MathExtensions.XYZ
{
	[ComVisible(true)]
	public struct xyz : Ixyz
	{
		public readonly static  xyz ZERO = new MathExtensions.XYZ.xyz(0, 0);
		public readonly static xyz UNITARY_X = new MathExtensions.XYZ.xyz(1, 0, 0);
		public readonly static xyz UNITARY_Y = new MathExtensions.XYZ.xyz(0, 1, 0);
		public readonly static xyz UNITARY_Z = new MathExtensions.XYZ.xyz(0, 0, 1);

		public xyz(double x, double y, double z)
		{
			this.mx = x;
			this.my = y;
			this.mz = z;
		}

		public xyz(double x, double y) : this(x, y, 0)
		{}


		public xyz(Ixyz Point) : this(Point.x, Point.y, Point.z)
		{ }

		public double x
		{
			get { return this.mx; }
		}

		public double y
		{
			get { return this.my; }
		}

		public double z
		{
			get { return this.mz; }
		}
		
		public xyz Inverted()
		{
			return -1 * this;
		}

		public xyz Unitary()
		{
			double ModVector = this.Length();
			
			// A zero-length vector has no direction, so ZERO is returned and nothing divides by
			// zero.
			if (ModVector > 0) return new xyz(this.mx/ModVector, this.my/ModVector, this.mz/ModVector);
			else return MathExtensions.XYZ.xyz.ZERO;
		}

		public xyz RotatedAboutZ(double CosA, double SinA)
		{
			return new MathExtensions.XYZ.xyz(this.mx*CosA - this.my*SinA, this.mx*SinA + this.my*CosA,this.mz);
		}

		/// <summary>
		/// This overload takes degrees; 90 turns (1, 0, z) into about (0, 1, z).
		/// </summary>
		public xyz RotatedAboutZ(double Angle)
		{
			double SinA = Math.Sin(Angle * Math.PI / 180);
			double CosA = Math.Cos(Angle * Math.PI / 180);
			return this.RotatedAboutZ(CosA, SinA);
		}

		public xyz RotatedAboutY(double CosA, double SinA)
		{
			// Right-handed rotation about Y; with CosA 1 and
			// SinA 0 the result is (x, y, z).
			return new MathExtensions.XYZ.xyz(this.mx*CosA + this.mz*SinA, this.my,this.mz*CosA - this.mx*SinA);
		}

		public xyz RotatedAboutY(double Angle)
		{
			double SinA = Math.Sin(Angle*Math.PI/180);
			double CosA = Math.Cos(Angle*Math.PI/180);
			return this.RotatedAboutY(CosA, SinA);
		}
		
		public double Length()
		{
			return Math.Sqrt(this.mx*this.mx + this.my*this.my + this.mz*this.mz);
		}
		
		public double DistanceToPoint(xyz Point)
		{
			return (this - Point).Length();
		}
		
		public double DistanceToLine(xyz L1, xyz L2)
		{
			xyz D = L2 - L1;
			// The perpendicular lies in the XY plane (z 0). The distance runs to the foot found by
			// CoplanarIntersection, or is 0 when none is found.
			xyz L3 = new MathExtensions.XYZ.xyz(-D.y ,D.mx);
			xyz P;

			if (MathXYZ.CoplanarIntersection(L1, L2, this, this + L3, out P)) return P.DistanceToPoint(this);
			else return 0;
		}
		
		public double DotBy(xyz Point)
		{
			return this.mx*Point.mx + this.y*Point.y + this.z*Point.z;
		}
		
		public bool OppositeTo(xyz Point)
		{
			// Zero-length vectors are never opposite. A pair of components of the same sign rules it
			// out at once; otherwise the unit vectors must point opposite ways (dot product near -1),
			// so (1,0,0) is opposite to (-2,0,0) but not to (0,1,0) or (-1,5,0).
			if (this.Length() < MathEx.ZERO | Point.Length() < MathEx.ZERO) return false;
			if (Math.Abs(this.mx) > MathEx.ZERO & Math.Abs(Point.mx) > MathEx.ZERO &
				Math.Sign(this.mx) == Math.Sign(Point.mx)) return false;
			if (Math.Abs(this.y) > MathEx.ZERO & Math.Abs(Point.y) > MathEx.ZERO & Math.Sign(this.y) == Math.Sign(Point.y)) return false;
			if (Math.Abs(this.z) > MathEx.ZERO & Math.Abs(Point.z) > MathEx.ZERO & Math.Sign(this.z) == Math.Sign(Point.z)) return false;

			return this.Unitary().DotBy(Point.Unitary()) + 1 < MathEx.ZERO;
		}
		
		/// <summary>
		/// Each component is checked alone, not as one Euclidean distance. Each difference may
		/// reach ZERO + Tolerance, so == accepts up to 2e-8 per axis.
		/// </summary>
		public bool CloseTo(xyz Point, double Tolerance)
		{
			xyz DifPoint = this - Point;
			return Math.Abs(DifPoint.mx) <= MathEx.ZERO + Tolerance && Math.Abs(DifPoint.y) <= MathEx.ZERO + Tolerance && Math.Abs(DifPoint.z) <= MathEx.ZERO + Tolerance;
		}
		
		public xyz CrossBy(xyz Point)
		{
			return new MathExtensions.XYZ.xyz(this.y*Point.z - this.z*Point.y, this.z*Point.mx - this.mx*Point.z, this.mx*Point.y - this.y*Point.mx);
		}
		
		public xyz CrossByU(xyz Point)
		{
			return this.CrossBy(Point).Unitary();
		}
		
		public xyz SubtractU(xyz Point)
		{
			return (this - Point).Unitary();
		}
		
		public xyz MiddlePoint(xyz Point)
		{
			return 0.5 * (this + Point);
		}

		public override bool Equals(object obj)
		{
			return ((obj is xyz)) && this.CloseTo((xyz)obj, MathEx.ZERO);
		}

		public override int GetHashCode()
		{
			// XORs the truncated coordinates; for example, (1.2, 3.7, 0) gives 1 ^ 3 = 2.
			return ( (int) Math.Truncate(this.x) ^ (int) Math.Truncate(this.y) ^ (int) Math.Truncate(this.z) );
		}

		/*
		 * Sobrecarga de operadores
		 */
		public static xyz operator +(xyz Point1, xyz Point2)
		{
			return new MathExtensions.XYZ.xyz(Point1.mx + Point2.mx, Point1.y + Point2.y, Point1.z + Point2.z);
		}

		public static xyz operator -(xyz Point1, xyz Point2)
		{   
			return new MathExtensions.XYZ.xyz(  Point1.mx - Point2.mx, Point1.y - Point2.y, Point1.z - Point2.z);
		}


		public static xyz operator *(double Scalar, xyz Point)
		{
			return new MathExtensions.XYZ.xyz( Scalar * Point.mx, Scalar * Point.y, Scalar * Point.z);
		}

		/// <summary>
		/// Vector times vector is the cross product; a scalar times a vector scales it, and dot
		/// products go through DotBy.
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

		public static xyz operator /(xyz Point, double Divisor)
		{
			return new MathExtensions.XYZ.xyz(Point.mx / Divisor, Point.y / Divisor, Point.z / Divisor);
		}

		private readonly double mx;
		private readonly double my;
		private readonly double mz;

		public override string ToString()
		{
			// String.Format without a provider uses the current culture, so the decimal separator
			// can change with the culture.
			string result = String.Format("({0}, {1}, {2})", this.mx, this.my, this.mz);
			return result;
		}
	}
}
