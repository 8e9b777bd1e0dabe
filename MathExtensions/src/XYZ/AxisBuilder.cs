/*
 * Builds Axis frames from two 2D points, two or three 3D points, a polygon, or a point cloud
 * fitted by least squares. Most paths end in the three-point Create. It puts the origin on the
 * first point, takes u toward the second, and takes v from the third with its u part removed. It
 * returns null when the result is degenerate. With UseYAsNormalVector or ChangeNormAxisToY, local
 * Y rather than Z is the plane normal, and the flattening and validity helpers read Y to match.
 */
using System;

namespace MathExtensions.XYZ
{
	public static class AxisBuilder
	{
		/// <summary>
		/// Running sums over all points; they fill the least-squares normal equations solved by the
		/// point-cloud Create.
		/// </summary>
		struct SSumVars
		{
			public double SumX;
			public double SumY;
			public double SumZ;
			public double SumX2;
			public double SumY2;
			public double SumZ2;
			public double SumXY;
			public double SumXZ;
			public double SumYZ;
		}

		/// <summary>
		/// Returns false at the first point whose global Y (or Z when ChangeNormAxisToY is false)
		/// reaches Tolerance in absolute value.
		/// </summary>
		private static bool AreValidPoints(xyz[] Points, double Tolerance, bool ChangeNormAxisToY)
		{
			for (int i = 0; i < Points.Length; i++)
			{
				if (ChangeNormAxisToY && Math.Abs(Points[i].y) >= Tolerance)
				{
					return false;
				}
				if (!ChangeNormAxisToY && Math.Abs(Points[i].z) >= Tolerance)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// One pass yields the coordinate sum, the per-coordinate sums of squares in Sum2, and the
		/// three mixed-product sums.
		/// </summary>
		private static void CalculateSums(xyz[] Points, out xyz Sum, out xyz Sum2, out double SumXY, out double SumXZ, out double SumYZ)
		{
			Sum = xyz.ZERO;
			SumXY = 0.0;
			SumXZ = 0.0;
			SumYZ = 0.0;
			double valueX = 0.0;
			double valueY = 0.0;
			double valueZ = 0.0;
			for (int i = 0; i < Points.Length; i++)
			{
				Sum += Points[i];
				valueX += Points[i].x * Points[i].x;
				valueY += Points[i].y * Points[i].y;
				valueZ += Points[i].z * Points[i].z;
				SumXY += Points[i].x * Points[i].y;
				SumXZ += Points[i].x * Points[i].z;
				SumYZ += Points[i].y * Points[i].z;
			}
			Sum2 = new xyz(valueX, valueY, valueZ);
		}

		/// <summary>
		/// Keeps the first two points and picks as third the point giving the largest triangle area
		/// with them. A later point must beat the best by more than MathEx.ZERO, so near-ties keep
		/// the earlier point. Needs at least three points.
		/// </summary>
		private static void CreateForPolygon_FindBestPoints(xyz[] Points, out xyz Point1, out xyz Point2, out xyz Point3)
		{
			Point1 = Points[0];
			Point2 = Points[1];
			Point3 = Points[2];
			double maxArea = MathXYZ.Area(Point1, Point2, Point3);
			for (int i = 3; i < Points.Length; i++)
			{
				double area = MathXYZ.Area(Point1, Point2, Points[i]);
				if (area > maxArea + MathEx.ZERO)
				{
					Point3 = Points[i];
					maxArea = area;
				}
			}
		}

		/// <summary>
		/// Flattens a point into the polygon's plane. With Y as normal the axis rows are u, w and
		/// -v, so -local.z is the in-plane v coordinate.
		/// </summary>
		private static xyz CreateForPolygon_PointToLocal(Axis Axis, xyz Point, bool UseYAsNormalVector)
		{
			xyz local = Axis.ToLocal(Point);
			if (UseYAsNormalVector)
			{
				return new xyz(local.x, -local.z);
			}
			return new xyz(local.x, local.y);
		}

		/// <summary>
		/// Point1 is the local origin, so the two test points lie 1% and 99% of the way toward the
		/// midpoint of Point2 and Point3. When neither is inside the polygon, a 180 degree turn
		/// about Point1→Point2 keeps u and negates v and w, which moves the normal to the other
		/// side.
		/// </summary>
		private static void CreateForPolygon_CorrectDueToConcavePolygons(Axis Axis, xyz[] Points, xyz Point1, xyz Point2, xyz Point3, bool UseYAsNormalVector)
		{
			xyz[] localPoints = new xyz[Points.Length];
			for (int i = 0; i < Points.Length; i++)
			{
				localPoints[i] = CreateForPolygon_PointToLocal(Axis, Points[i], UseYAsNormalVector);
			}
			xyz middle = CreateForPolygon_PointToLocal(Axis, MathXYZ.MiddlePoint(Point2, Point3), UseYAsNormalVector);
			if (!MathXYZ.IsPointInPolygonExcludingContoursXY(0.01 * middle, localPoints, MathEx.ZERO) && !MathXYZ.IsPointInPolygonExcludingContoursXY(0.99 * middle, localPoints, MathEx.ZERO))
			{
				Axis.Rotate(180.0, Point2 - Point1);
			}
		}

		private static void Create_CalculateSums(xyz[] Points, out SSumVars SumVars)
		{
			SumVars.SumX = 0.0;
			SumVars.SumY = 0.0;
			SumVars.SumZ = 0.0;
			SumVars.SumX2 = 0.0;
			SumVars.SumY2 = 0.0;
			SumVars.SumZ2 = 0.0;
			SumVars.SumXY = 0.0;
			SumVars.SumXZ = 0.0;
			SumVars.SumYZ = 0.0;
			for (int i = 0; i < Points.Length; i++)
			{
				SumVars.SumX += Points[i].x;
				SumVars.SumY += Points[i].y;
				SumVars.SumZ += Points[i].z;
				SumVars.SumX2 += Points[i].x * Points[i].x;
				SumVars.SumY2 += Points[i].y * Points[i].y;
				SumVars.SumZ2 += Points[i].z * Points[i].z;
				SumVars.SumXY += Points[i].x * Points[i].y;
				SumVars.SumXZ += Points[i].x * Points[i].z;
				SumVars.SumYZ += Points[i].y * Points[i].z;
			}
		}

		/// <summary>
		/// Accepts the axis only if every point's local normal coordinate (Y with
		/// ChangeNormAxisToY, else Z) is below Tolerance in absolute value.
		/// </summary>
		private static bool Create_AxisIsValid(Axis Axis, xyz[] Points, bool ChangeNormAxisToY, double Tolerance)
		{
			for (int i = 0; i < Points.Length; i++)
			{
				xyz local = Axis.ToLocal(Points[i]);
				if (ChangeNormAxisToY && Math.Abs(local.y) >= Tolerance)
				{
					return false;
				}
				if (!ChangeNormAxisToY && Math.Abs(local.z) >= Tolerance)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Planar frame with the origin at the first point, u along the segment and w as global Z.
		/// Returns null when the two points are closer than MathEx.ZERO.
		/// </summary>
		public static Axis Create(double X1, double Y1, double X2, double Y2)
		{
			xyz origin = new xyz(X1, Y1);
			xyz delta = new xyz(X2, Y2) - origin;
			if (delta.Length() < MathEx.ZERO)
			{
				return null;
			}
			xyz u = delta.Unitary();
			xyz w = new xyz(0.0, 0.0, 1.0);
			xyz v = w * u;
			return new Axis(u, v, w, origin);
		}

		public static Axis Create(xyz Point1, xyz Point2, xyz Point3)
		{
			return Create(Point1, Point2, Point3, UseYAsNormalVector: false);
		}

		/// <summary>
		/// Chooses a third point for the three-point Create. Example: Point1 (0,0,0) and Point2
		/// (0,5,0) have an XZ length of 0, so Point1 - Z is used with Y as normal and Point1 - X
		/// otherwise. Any XZ length over Tolerance uses Point1 + Y.
		/// </summary>
		public static Axis Create(xyz Point1, xyz Point2, bool UseYAsNormalVector, double Tolerance)
		{
			xyz delta = Point2 - Point1;
			double lengthXZ = Math.Sqrt(Math.Pow(delta.x, 2.0) + Math.Pow(delta.z, 2.0));
			if (lengthXZ > Tolerance)
			{
				return Create(Point1, Point2, Point1 + xyz.UNITARY_Y, UseYAsNormalVector);
			}
			if (UseYAsNormalVector)
			{
				return Create(Point1, Point2, Point1 - xyz.UNITARY_Z, UseYAsNormalVector: true);
			}
			return Create(Point1, Point2, Point1 - xyz.UNITARY_X);
		}

		public static Axis Create(xyz Point1, xyz Point2, bool UseYAsNormalVector)
		{
			return Create(Point1, Point2, UseYAsNormalVector, MathEx.ZERO);
		}

		/// <summary>
		/// Example: the points (0,0,0), (2,0,0) and (1,3,0) give u = (1,0,0). The unit third
		/// direction (1,3,0)/√10 minus its u part of 1/√10 leaves (0,3/√10,0), so v = (0,1,0). A w
		/// shorter than 1 - MathEx.ZERO returns null.
		/// </summary>
		public static Axis Create(xyz Point1, xyz Point2, xyz Point3, bool UseYAsNormalVector)
		{
			xyz direction = Point2 - Point1;
			xyz u = direction.Unitary();
			xyz second = Point3 - Point1;
			xyz secondUnit = second.Unitary();
			double dot = secondUnit.x * u.x + secondUnit.y * u.y + secondUnit.z * u.z;
			xyz v = (secondUnit - dot * u).Unitary();
			xyz w = u * v;
			if (w.Length() < 1.0 - MathEx.ZERO)
			{
				return null;
			}
			if (UseYAsNormalVector)
			{
				return new Axis(u, w, v.Inverted(), Point1);
			}
			return new Axis(u, v, w, Point1);
		}

		public static Axis CreateForPolygon(xyz[] Points)
		{
			return CreateForPolygon(Points, UseYAsNormalVector: false);
		}

		/// <summary>
		/// Returns null for fewer than three points or when the chosen three give no frame.
		/// Otherwise the axis may be flipped by the concave-polygon check.
		/// </summary>
		public static Axis CreateForPolygon(xyz[] Points, bool UseYAsNormalVector)
		{
			if (Points.Length < 3)
			{
				return null;
			}
			CreateForPolygon_FindBestPoints(Points, out var Point, out var Point2, out var Point3);
			Axis axis = Create(Point, Point2, Point3, UseYAsNormalVector);
			if (axis == null)
			{
				return null;
			}
			CreateForPolygon_CorrectDueToConcavePolygons(axis, Points, Point, Point2, Point3, UseYAsNormalVector);
			return axis;
		}

		/// <summary>
		/// Normal is the global direction of the third axis of the frame through the three points,
		/// or ZERO when that frame is null. The returned axis sits at global zero, with u along
		/// direction and v taken from Normal minus its part along direction. Non-local mode
		/// multiplies Normal by Y and falls back to X when that product is zero.
		/// </summary>
		public static Axis CreateOrigin(out xyz Normal, xyz Point1, xyz Point2, xyz Point3, bool Local)
		{
			Normal = xyz.ZERO;
			Axis axis = Create(Point1, Point2, Point3);
			if (axis == null)
			{
				return null;
			}
			Normal = axis.ToGlobal(xyz.UNITARY_Z, Translate: false);
			xyz direction;
			if (Local)
			{
				direction = Point2 - Point1;
			}
			else
			{
				xyz reference = xyz.UNITARY_Y;
				direction = Normal * reference;
				if (direction == xyz.ZERO)
				{
					reference = xyz.UNITARY_X;
					direction = Normal * reference;
				}
			}
			return Create(xyz.ZERO, direction, Normal);
		}

		public static Axis CreateDirect(xyz U1, xyz U2, xyz U3)
		{
			return new Axis(U1, U2, U3, xyz.ZERO);
		}

		public static Axis Create()
		{
			return CreateDirect(xyz.UNITARY_X, xyz.UNITARY_Y, xyz.UNITARY_Z);
		}

		/// <summary>
		/// Fits z = a + bx + cy, then y = a + bx + cz, then x = a + by + cz. It moves on when a
		/// solve fails or when any point lies Tolerance or more off the fitted plane. Each fit puts
		/// the origin at the centroid and builds two points one unit away along the free
		/// coordinates. The last fit is not checked, and null comes back if all three fail. Exactly
		/// three points skip fitting.
		/// </summary>
		public static Axis Create(xyz[] Points, double Tolerance, bool ChangeNormAxisToY)
		{
			Axis axis = null;
			int count = Points.Length;
			if (count == 3)
			{
				return Create(Points[0], Points[1], Points[2], ChangeNormAxisToY);
			}
			Create_CalculateSums(Points, out var SumVars);
			double[,] matrix = new double[3, 3];
			double[] vector = new double[3];
			xyz centroid = MathXYZ.Centroid(Points);
			matrix[0, 0] = count;
			matrix[0, 1] = SumVars.SumX;
			matrix[0, 2] = SumVars.SumY;
			matrix[1, 0] = SumVars.SumX;
			matrix[1, 1] = SumVars.SumX2;
			matrix[1, 2] = SumVars.SumXY;
			matrix[2, 0] = SumVars.SumY;
			matrix[2, 1] = SumVars.SumXY;
			matrix[2, 2] = SumVars.SumY2;
			vector[0] = SumVars.SumZ;
			vector[1] = SumVars.SumXZ;
			vector[2] = SumVars.SumYZ;
			bool solved = Matrixes.SolverGaussPivot(ref matrix, ref vector);
			double coefA = vector[0];
			double coefB = vector[1];
			double coefC = vector[2];
			if (solved)
			{
				xyz Point = new xyz(centroid.x + 1.0, centroid.y, coefA + coefB * (centroid.x + 1.0) + coefC * centroid.y);
				xyz Point2 = new xyz(centroid.x, centroid.y + 1.0, coefA + coefB * centroid.x + coefC * (centroid.y + 1.0));
				axis = Create(centroid, Point, Point2, ChangeNormAxisToY);
				if (axis != null && !Create_AxisIsValid(axis, Points, ChangeNormAxisToY, Tolerance))
				{
					axis = null;
					solved = false;
				}
			}
			// A plane such as x = 5 makes the first two matrices singular, since their Σx column
			// is then 5 times the count column; only the x fit below can describe it.
			if (!solved)
			{
				matrix[0, 0] = count;
				matrix[0, 1] = SumVars.SumX;
				matrix[0, 2] = SumVars.SumZ;
				matrix[1, 0] = SumVars.SumX;
				matrix[1, 1] = SumVars.SumX2;
				matrix[1, 2] = SumVars.SumXZ;
				matrix[2, 0] = SumVars.SumZ;
				matrix[2, 1] = SumVars.SumXZ;
				matrix[2, 2] = SumVars.SumZ2;
				vector[0] = SumVars.SumY;
				vector[1] = SumVars.SumXY;
				vector[2] = SumVars.SumYZ;
				solved = Matrixes.SolverGaussPivot(ref matrix, ref vector);
				coefA = vector[0];
				coefB = vector[1];
				coefC = vector[2];
				if (solved)
				{
					xyz Point3 = new xyz(centroid.x + 1.0, coefA + coefB * (centroid.x + 1.0) + coefC * centroid.z, centroid.z);
					xyz Point4 = new xyz(centroid.x, coefA + coefB * centroid.x + coefC * (centroid.z + 1.0), centroid.z + 1.0);
					axis = Create(centroid, Point3, Point4, ChangeNormAxisToY);
					if (axis != null && !Create_AxisIsValid(axis, Points, ChangeNormAxisToY, Tolerance))
					{
						axis = null;
						solved = false;
					}
				}
			}
			if (!solved)
			{
				matrix[0, 0] = count;
				matrix[0, 1] = SumVars.SumY;
				matrix[0, 2] = SumVars.SumZ;
				matrix[1, 0] = SumVars.SumY;
				matrix[1, 1] = SumVars.SumY2;
				matrix[1, 2] = SumVars.SumYZ;
				matrix[2, 0] = SumVars.SumZ;
				matrix[2, 1] = SumVars.SumYZ;
				matrix[2, 2] = SumVars.SumZ2;
				vector[0] = SumVars.SumX;
				vector[1] = SumVars.SumXY;
				vector[2] = SumVars.SumXZ;
				solved = Matrixes.SolverGaussPivot(ref matrix, ref vector);
				coefA = vector[0];
				coefB = vector[1];
				coefC = vector[2];
				if (solved)
				{
					xyz Point5 = new xyz(coefA + coefB * (centroid.y + 1.0) + coefC * centroid.z, centroid.y + 1.0, centroid.z);
					xyz Point6 = new xyz(coefA + coefB * centroid.y + coefC * (centroid.z + 1.0), centroid.y, centroid.z + 1.0);
					axis = Create(centroid, Point5, Point6, ChangeNormAxisToY);
				}
			}
			return axis;
		}

		/// <summary>
		/// Like the tolerance overload, but always with the non-Y layout and with separate x and z
		/// checks against MathEx.ZERO. A vertical pair uses Point1 - X as the third point; any
		/// other pair uses Point1 + Y.
		/// </summary>
		public static Axis Create(xyz Point1, xyz Point2)
		{
			xyz Point3;
			if (Math.Abs(Point1.x - Point2.x) < MathEx.ZERO && Math.Abs(Point1.z - Point2.z) < MathEx.ZERO)
			{
				Point3 = new xyz(-1.0, 0.0, 0.0);
			}
			else
			{
				Point3 = new xyz(0.0, 1.0, 0.0);
			}
			return Create(Point1, Point2, Point1 + Point3);
		}
	}
}
