using System;

namespace MathExtensions.XYZ
{
    /// <summary>
    /// Mathematical functions that handle xyz objects
    /// </summary>
    public static class MathXYZ
    {
        #region Functions

        /// <summary>
        /// Swaps the points
        /// </summary>
        /// <param name="Point1">First point</param>
        /// <param name="Point2">Second point</param>
        private static void Swap(ref xyz Point1, ref xyz Point2)
        {
            xyz tempXYZ = Point1;
            Point1 = Point2;
            Point2 = tempXYZ;
        }

        /// <summary>
        /// Returns if a point is within a polygon 
        /// The polygon is described in Points
        /// </summary>
        /// <param name="P">Point</param>
        /// <param name="Polygon">Points that describes a polygon</param>
        /// <returns>True if the point is within the polygon</returns>
        private static bool IsPointInPolygonXY_PointInPolygonXY(
            xyz P, xyz[] Polygon)
        {
            bool Result = false;

            if (Polygon.Length < 3)
            {
                return Result;
            }

            for (int i = 0; i < Polygon.Length; i++)
            {
                int j = (i == Polygon.Length - 1) ? 0 : i + 1;

                // Even-odd ray test. An edge counts when it straddles P.y, using a strict > on
                // both ends so that a vertex exactly at P.y is counted once, not twice, and when
                // the crossing lies to the right of P. The division cannot be by zero, because
                // straddling edges always have different y values.
                if (((Polygon[i].y > P.y) != (Polygon[j].y > P.y)) &&
                    (P.x < ((P.y - Polygon[i].y) * (Polygon[j].x - Polygon[i].x)) / (Polygon[j].y - Polygon[i].y) + Polygon[i].x))
                {
                    // Each crossing toggles the state, so an odd number of crossings means inside.
                    Result = !Result;
                }
            }

            return Result;
        }

        /// <summary>
        /// Distance between a point and a line
        /// </summary>
        /// <param name="P">Point</param>
        /// <param name="L1">Point of the line</param>
        /// <param name="L2">Point of the line</param>
        /// <returns>The minimum distance between a point and a line</returns>
        private static double DistancePointAndPolygonXY_DistancePointAndLine(
            xyz P, xyz L1, xyz L2)
        {
            if (L1 == L2)
            {
                return P.DistanceToPoint(L1);
            }

            // L1 + Z as the third point makes local x run along the segment and local z across it
            // in plan, so |z| is the sideways distance in XY.
            Axis Axis = AxisBuilder.Create(L1, L2, L1 + xyz.UNITARY_Z);

            // A failed axis gives 0, so this edge then wins the minimum in the caller.
            if (Axis == null)
            {
                return 0.0;
            }

            xyz PAxis = Axis.ToLocal(P);

            // Past either end, the distance is to the nearer end point rather than to the endless
            // line.
            if (PAxis.x < -MathEx.ZERO)
            {
                return P.DistanceToPoint(L1);
            }

            if (PAxis.x > L1.DistanceToPoint(L2) + MathEx.ZERO)
            {
                return P.DistanceToPoint(L2);
            }

            return Math.Abs(PAxis.z);
        }

        /// <summary>
        /// Creates polygon
        /// </summary>
        /// <param name="Polygon">Points</param>
        /// <returns>Polygon</returns>
        private static Polygon ConvexPolygonIntersection_CreatePolygon(xyz[] Polygon)
        {
            Polygon GPolygon = new Polygon();

            for (int i = 0; i < Polygon.Length; i++)
            {
                GPolygon.AddNode(Polygon[i]);
            }

            return GPolygon;
        }

        /// <summary>
        /// Converts all points to the local axis
        /// </summary>
        /// <param name="Points">Points in global axis</param>
        /// <param name="Axis">Axis local </param>
        /// <returns>All points in the local axis</returns>
        private static xyz[] FirstNonConvexIndexInVector_LocalPoints(xyz[] Points, Axis Axis)
        {
            xyz[] Result = new xyz[Points.Length];

            for (int i = 0; i < Points.Length; i++)
            {
                Result[i] = Axis.ToLocal(Points[i]);
            }

            return Result;
        }

        /// <summary>
        /// Inertia of the line
        /// </summary>
        /// <param name="Points"></param>
        /// <param name="Index"></param>
        /// <param name="IwwL"></param>
        /// <param name="IvvL"></param>
        /// <param name="IwvL"></param>
        private static void InertiasXY_CalculateLineInertia(xyz[] Points, int Index, out double IwwL,
                                                                        out double IvvL, out double IwvL)
        {
            xyz P1 = Points[Index];
            // The last vertex pairs with the first to close the loop.
            xyz P2 = (Index == Points.Length - 1) ? Points[0] : Points[Index + 1];

            // Edge contributions to the second moments about x and y, accumulated around the
            // closed loop. The total's sign follows the loop orientation.
            IwwL = ((P1.x - P2.x) * (P2.y + P1.y) / 24.0) *
                    (Math.Pow(P2.y + P1.y, 2.0) + Math.Pow(P2.y - P1.y, 2.0));

            IvvL = ((P2.y - P1.y) * (P2.x + P1.x) / 24.0) *
                    (Math.Pow(P2.x + P1.x, 2.0) + Math.Pow(P2.x - P1.x, 2.0));

            IwvL = 0;

            if (Math.Abs(P2.x - P1.x) > MathEx.ZERO)
            {
                // Product of inertia contribution, taken for every non-vertical edge, so that
                // 1/(P1.x - P2.x) has a non-zero divisor.
                IwvL = (1.0 / (P1.x - P2.x)) * (0.125 * Math.Pow(P2.y - P1.y, 2.0) * (P2.x + P1.x) *
                        (P2.x * P2.x + P1.x * P1.x) +
                        (1.0 / 3.0) * (P1.y - P2.y) * (-P2.x * P1.y + P1.x * P2.y) *
                        (P2.x * P2.x + P2.x * P1.x + P1.x * P1.x) +
                        0.25 * Math.Pow(-P2.x * P1.y + P1.x * P2.y, 2.0) * (P2.x + P1.x));
            }
        }

        /// <summary>
        /// Compoentes for intersection between two planes
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <param name="A1"></param>
        /// <param name="B1"></param>
        /// <param name="A2"></param>
        /// <param name="B2"></param>
        /// <param name="Component1"></param>
        /// <param name="Component2"></param>
        private static void IntersectionBetweenTwoPlanes_CalculateComponents(double d1, double d2,
                                        double A1, double B1, double A2, double B2, out double Component1, out double Component2)
        {

            // Cramer's rule for A1*u + B1*v = d1, A2*u + B2*v = d2, with Component1 = v. The
            // determinant A1*B2 - A2*B1 is the component of the intersection direction that the
            // caller has checked is non-zero.
            Component1 = (A1 * d2 - A2 * d1) / (A1 * B2 - A2 * B1);

            // Back-substitutes into whichever equation has a usable coefficient for u.
            if (Math.Abs(A1) > MathEx.ZERO)
            {
                Component2 = (d1 - B1 * Component1) / A1;
            }
            else
            {
                Component2 = (d2 - B2 * Component1) / A2;
            }

        }

        /// <summary>
        /// Gets the closed point
        /// </summary>
        /// <param name="Index">Index</param>
        /// <param name="Polygon">Points</param>
        /// <returns>Point</returns>
        private static xyz ArePolygonsIntersect_GetClosedPoint(int Index, xyz[] Polygon)
        {
            // Index == Length wraps to vertex 0, which lets i + 1 close the last edge.
            if (Index == Polygon.Length)
            {
                return Polygon[0];
            }
            else
            {
                return Polygon[Index];
            }
        }

        /// <summary>
        /// Is the point is in a polygon?
        /// </summary>
        /// <param name="Polygon"></param>
        /// <param name="Point"></param>
        /// <param name="Tolerance"></param>
        /// <returns>True if any of the points equals to the intersection point</returns>
        private static bool ArePolygonsIntersect_PointIsInPolygon(
                    xyz[] Polygon, xyz Point, double Tolerance)
        {
            for (int i = 0; i < Polygon.Length; i++)
            {
                if (Polygon[i].CloseTo(Point, Tolerance))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Is the point is an opening points (in any polygon)?
        /// </summary>
        /// <param name="Polygon1"></param>
        /// <param name="Polygon2"></param>
        /// /// <param name="PointIntersection"></param>
        /// <param name="Tolerance"></param>
        /// <returns>True if the Intersection point is within any of the polygons</returns>
        private static bool ArePolygonsIntersect_PointIsInOpeningsPoints(
                    xyz[] Polygon1, xyz[] Polygon2, xyz PointIntersection, double Tolerance)
        {
            return ArePolygonsIntersect_PointIsInPolygon(Polygon1, PointIntersection, Tolerance) ||
                ArePolygonsIntersect_PointIsInPolygon(Polygon2, PointIntersection, Tolerance);
        }

        /// <summary>
        /// Intersect
        /// </summary>
        /// <param name="Polygon1"></param>
        /// <param name="Polygon2"></param>
        /// <param name="A1"></param>
        /// <param name="A2"></param>
        /// <param name="Tolerance"></param>
        /// <returns>True if intersects</returns>
        private static bool ArePolygonsIntersect_Intersect(
                    xyz[] Polygon1, xyz[] Polygon2, xyz A1, xyz A2, double Tolerance)
        {
            xyz IntersectionPoint;
            for (int j = 0; j < Polygon2.Length; j++)
            {
                if (Intersection(
                    A1, A2,
                    ArePolygonsIntersect_GetClosedPoint(j, Polygon2),
                    ArePolygonsIntersect_GetClosedPoint(j + 1, Polygon2),
                    true, Tolerance, out IntersectionPoint))
                {
                    // Crossings at a vertex of either polygon, within Tolerance, do not count as
                    // intersecting.
                    if (!ArePolygonsIntersect_PointIsInOpeningsPoints(Polygon1, Polygon2,
                                                        IntersectionPoint, Tolerance))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Average of a set of points
        /// </summary>
        /// <param name="Points">Points</param>
        /// <returns>Average Point</returns>
        public static xyz Average(xyz[] Points)
        {
            xyz Result = xyz.ZERO;

            if (Points.Length == 0)
            {
                return Result;
            }

            for (int i = 0; i < Points.Length; i++)
            {
                Result += Points[i];
            }

            // Each coordinate is the plain mean of the points. For example, (0,0) and (2,4) give
            // (1,2).
            Result = (1.0 / Points.Length) * Result;

            return Result;
        }

        /// <summary>
        /// Area of a polygon
        /// </summary>
        /// <param name="Points">Closed polygon points</param>
        /// <returns>Area</returns>
        public static double Area(xyz[] Points)
        {
            xyz GCenter;
            double Area;

            GravityCenterAndArea(Points, out GCenter, out Area);
            return Area;
        }

        /// <summary>
        /// Invert coordinates
        /// </summary>
        /// <param name="Points">Points</param>
        public static void Invert(xyz[] Points)
        {
            // Swaps mirrored pairs in place; for odd lengths the middle point stays where it is.
            for (int i = 0; i < Points.Length / 2; i++)
            {
                Swap(ref Points[i], ref Points[Points.Length - 1 - i]);
            }
        }

        /// <summary>
        /// Catenary points along a horizontal axis
        /// </summary>
        /// <param name="Number">Number of calculated points</param>
        /// <param name="Base">Base of the Catenary</param>
        /// <param name="Height">Height of the Catenary</param>
        /// <returns>Points</returns>
        public static xyz[] Catenary(int Number, double Base, double Height)
        {
            int Max_Number = 100000;
            double A = Base;
            double dA = A / 10.0;
            double SqErr;
            double Prev_SqErr = 0;
            double tol;
            int i, j, k;

            // Point number for calculated catenarytolerance calculation

            tol = 1.0e-15 * Math.Max(Base, Height);

            xyz[] Result = new xyz[Number];

            // Exceptional cases

            if (Math.Abs(Height / Base) < 1E-4 ||
                Math.Abs(Height / Base) > 1E+4)
            {
                for (i = 0; i < Number; i++)
                {
                    // Samples are evenly spaced from x = 0 to x = Base, both ends included.
                    double x = Base * i / (Number - 1);
                    // Number / 2 is integer division. With Number = 5, i = 0 and 1 use the rising
                    // line, and i = 2 (x = Base/2) takes the falling branch, which gives exactly
                    // Height there.
                    double y = (i < Number / 2) ? 2.0 * Height / Base * x : Height - 2.0 * Height / Base * (x - Base / 2.0);
                    Result[i] = new xyz(x, y);
                }
                return Result;
            }

            // General case

            for (k = 0; k < Max_Number; k++)
            {
                // The residual is the curve height at x = 0, since y(0) = A + Height -
                // A*cosh(Base/2/A); the search drives it to zero so both ends sit at y = 0 and the
                // midpoint at y = Height.
                SqErr = Height + A - A * Math.Cosh(Base / 2.0 / A);

                if (k > 0)
                {
                    // If the residual grew, the last step went the wrong way, so the step
                    // direction flips.
                    if (Math.Abs(SqErr) > Math.Abs(Prev_SqErr))
                        dA = -dA;
                    // A sign change means the root was stepped over, so the step is halved and the
                    // search narrows around it.
                    if (Math.Sign(SqErr) != Math.Sign(Prev_SqErr))
                        dA = dA / 2;
                }
                // A is clamped to at least MathEx.ZERO because it divides inside Cosh; a zero or
                // negative A would give infinity or a reversed curve.
                A = Math.Max(MathEx.ZERO, A + dA);
                Prev_SqErr = SqErr;
                // The loop stops early once the residual is within tol; otherwise it runs
                // Max_Number steps and the last A is used as it stands.
                if (Math.Abs(SqErr) < tol)
                    break;
            }

            for (i = 0; i < Number; i++)
            {
                double x = Base * i / (Number - 1);
                // The arch is symmetric about x = Base/2. For example, at the midpoint the cosh
                // term is A*cosh(0) = A, so y = Height.
                double y = A + Height - A * Math.Cosh((x - Base / 2.0) / A);
                Result[i] = new xyz(x, y);
            }

            return Result;
        }

        /// <summary>
        /// Sets a new matrix (all values in 0.0)
        /// </summary>
        /// <param name="M"></param>
        /// <param name="Rows"></param>
        /// <param name="Columns"></param>
        public static void SetMatrix(ref double[,] M, int Rows, int Columns)
        {
            M = new double[Rows, Columns];
        }

        /// <summary>
        /// Sets a new vector
        /// </summary>
        /// <param name="V"></param>
        /// <param name="Longitud"></param>
        public static void SetVector(ref double[] V, int Longitud)
        {
            V = new double[Longitud];
        }

        /// <summary>
        /// Is the point equal to any points inside the array?
        /// </summary>
        /// <param name="Point"></param>
        /// <param name="Points"></param>
        /// <returns></returns>
        public static bool EqualToAny(xyz Point, xyz[] Points)
        {
            for (int i = 0; i < Points.Length; i++)
            {
                if (Point == Points[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Equal polygons
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="Tolerance"></param>
        /// <returns></returns>
        public static bool EqualPolygon(xyz[] P1, xyz[] P2, double Tolerance)
        {
            if (P1.Length != P2.Length)
            {
                return false;
            }

            int Offset = 0;
            // Finds the first vertex of P2 matching P1[0]. If none matches, Offset ends at Length,
            // and the modulo below turns it into 0.
            for (; Offset < P1.Length; ++Offset)
            {
                if (P1[0].CloseTo(P2[Offset], Tolerance))
                {
                    break;
                }
            }

            for (int i = 0; i < P1.Length; ++i)
            {
                // Compares cyclically in the same direction only, so a reversed copy of the same
                // polygon is not equal.
                if (!P1[i].CloseTo(P2[(Offset + i) % P1.Length], Tolerance))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Equal polygons
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <returns></returns>
        public static bool EqualPolygon(xyz[] P1, xyz[] P2)
        {
            return EqualPolygon(P1, P2, MathEx.ZERO);
        }

        /// <summary>
        /// Checks if V1 & V2 are Opposite vectors to the Angle MathEx.Zero
        /// </summary>
        /// <param name="V1">Vector 1</param>
        /// <param name="V2">Vector 2</param>
        /// <returns>True if they are opposite</returns>
        public static bool AreOpposite(xyz V1, xyz V2)
        {
            return V1.OppositeTo(V2);
        }

        /// <summary>
        /// Checks if Three Points are Collinear
        /// </summary>
        /// <param name="P1">First point</param>
        /// <param name="P2">Second point</param>
        /// <param name="P3">Third point</param>
        /// <returns>True if they are Collinear</returns>
        public static bool IsCollinear(xyz P1, xyz P2, xyz P3)
        {
            xyz UV1, UV2, CrossP;

            xyz Difference = P2 - P1;
            UV1 = Difference.Unitary();
            UV2 = (P3 - P1).Unitary();
            CrossP = UV1 * UV2;
            return ((Math.Abs(CrossP.x) < MathEx.ZERO) && (Math.Abs(CrossP.y) < MathEx.ZERO)
                && (Math.Abs(CrossP.z) < MathEx.ZERO));
        }

        /// <summary>
        /// Rotates the current axis about any axis
        /// </summary>
        /// <param name="Axis">Axis</param>
        /// <param name="AngleDeg">Angle to rotate in degrees</param>
        /// <param name="Vector">Vector about it rotate</param>
        /// <returns>Points rotated</returns>
        public static void RotateAxis(Axis Axis, double AngleDeg, xyz Vector)
        {
            Axis.Rotate(AngleDeg, Vector);
        }

        /// <summary>
        /// Rotates the current axis about X
        /// </summary>
        /// <param name="Axis">Axis</param>
        /// <param name="AngleDeg">Angle to rotate in degrees</param>
        public static void RotateAxisAboutX(Axis Axis, double AngleDeg)
        {
            Axis.RotateAboutX(AngleDeg);
        }

        /// <summary>
        /// Rotates the current axis about Y
        /// </summary>
        /// <param name="Axis">Axis</param>
        /// <param name="AngleDeg">Angle to rotate in degrees</param>
        public static void RotateAxisAboutY(Axis Axis, double AngleDeg)
        {
            Axis.RotateAboutY(AngleDeg);
        }

        /// <summary>
        /// Rotates the current axis about Z
        /// </summary>
        /// <param name="Axis">Axis</param>
        /// <param name="AngleDeg">Angle to rotate in degrees</param>
        public static void RotateAxisAboutZ(Axis Axis, double AngleDeg)
        {
            Axis.RotateAboutZ(AngleDeg);
        }

        /// <summary>
        /// Gets the geometric center of the polygons
        /// </summary>
        /// <param name="Points">Points</param>
        /// <returns>Geometric center</returns>
        public static xyz GeometricCenter(xyz[] Points)
        {
            if (Points.Length == 0)
            {
                return xyz.ZERO;
            }

            double minx = Points[0].x;
            double maxx = Points[0].x;
            double miny = Points[0].y;
            double maxy = Points[0].y;
            double minz = Points[0].z;
            double maxz = Points[0].z;

            for (int i = 1; i < Points.Length; i++)
            {
                minx = Math.Min(minx, Points[i].x);
                maxx = Math.Max(maxx, Points[i].x);
                miny = Math.Min(miny, Points[i].y);
                maxy = Math.Max(maxy, Points[i].y);
                minz = Math.Min(minz, Points[i].z);
                maxz = Math.Max(maxz, Points[i].z);
            }

            // This is the center of the bounding box, not the vertex mean.
            return new xyz((maxx + minx) / 2.0, (maxy + miny) / 2.0, (maxz + minz) / 2.0);
        }

        /// <summary>
        /// Gets the Centroid of the polygon
        /// </summary>
        /// <param name="Points">Points that makes the polygon</param>
        /// <returns>The centroid of the polygon</returns>
        public static xyz Centroid(xyz[] Points)
        {
            int n = Points.Length;

            if (n == 0)
            {
                return xyz.ZERO;
            }

            xyz Sum = xyz.ZERO;
            for (int i = 0; i < n; i++)
            {
                Sum += Points[i];
            }

            Sum /= (double)n;

            return Sum;
        }

        /// <summary>
        /// Given 2 coplanar paralell lines in a 2D space, 
        /// this routine will try to find an intersecting point.
        /// </summary>
        /// <param name="A1">First end of Line 1</param>
        /// <param name="A2">Opposite end of Line 1</param>
        /// <param name="B1">First end of Line 2</param>
        /// <param name="B2">Opposite end of Line 2</param>
        /// <param name="Intersection">Intersecting point of lines within provided tolerance</param>
        /// <returns>
        /// The function applies to endless lines, i.e., Line 1 and/or Line 2
        /// can intersect outside the segments delimited by end points.
        /// This means that a point provided as an intersection, must be in the proximity
        /// to one end of the segment within tolerance.
        /// </returns>
        public static bool CoplanarIntersection(xyz A1, xyz A2, xyz B1, xyz B2, out xyz Intersection)
        {
            Intersection = xyz.ZERO;

            xyz da = A2 - A1;
            xyz db = B2 - B1;
            // With the vector product, t = |(B1-A1) x db| / |da x db| is the parameter of the
            // crossing along A. For example, A1=(0,0), A2=(1,0), B1=(2,-1), B2=(2,1) gives 4/2 =
            // 2, so the crossing is at (2,0).
            xyz dc = da * db;
            xyz dd = (B1 - A1) * db;

            double aa = dc.Length();
            double cc = dd.Length();

            // Parallel or zero-length directions have no single crossing.
            if (aa < MathEx.ZERO)
            {
                return false;
            }

            double tt = cc / aa;

            // depending on sign, intersect direction is the same or reverse
            if (dc.DotBy(dd) < 0)
            {
                tt = -tt;
            }

            // finally, the intersect point
            Intersection = A1 + (tt * da);

            return (true);
        }

        /// <summary>
        /// Given two lines two points each, find the intersection point on a 2D plane
        /// Lines are assumed to be endless
        /// </summary>
        /// <param name="A1">1st point line A</param>
        /// <param name="A2">2nd point line A</param>
        /// <param name="B1">1st point line B</param>
        /// <param name="B2">2nd point line B</param>
        /// <param name="Tolerance"></param>
        /// <returns>True if both lines are intersected</returns>
        public static bool LineIntersection(xyz A1, xyz A2, xyz B1, xyz B2, double Tolerance)
        {
            // get direction vector for A & B
            xyz dirA = A2 - A1;
            xyz dirB = B2 - B1;

            // get cross vector for the plane
            xyz dirC = dirA * dirB;

            // create a plane perpendicular to this vector so that any two
            // vectors parallel to the plane can be tested for intersection.
            // find the length of B1 on the vector defined by A1 + I * dirC
            xyz sdim = (A1 - B1).DotBy(dirC) * dirC;

            xyz B1p = B1 + sdim;
            xyz B2p = B2 + sdim;

            xyz IntP;

            // Now knowing lines A&B is on a coplanar plane, the
            // function below will return the intersect point

            return (CoplanarIntersection(A1, A2, B1p, B2p, out IntP));
        }

        /// <summary>
        /// Check if the intersection point belongs to any line.
        /// Lines are assumed to be endless
        /// Tolerance = 0.0
        /// </summary>
        /// <param name="A1">1st point line A</param>
        /// <param name="A2">2nd point line A</param>
        /// <param name="B1">1st point line B</param>
        /// <param name="B2">2nd point line B</param>
        /// <param name="IntP">The intersection point</param>
        /// <returns>True if both lines are intersected</returns>
        public static bool Intersection(xyz A1, xyz A2, xyz B1, xyz B2, out xyz IntP)
        {
            return Intersection(A1, A2, B1, B2, PointBelongsTo.BothLines, MathEx.ZERO, out IntP);
        }

        /// <summary>
        /// Check if the intersection point belongs to any line.
        /// Lines are assumed to be endless
        /// Tolerance = 0.0
        /// </summary>
        /// <param name="A1">1st point line A</param>
        /// <param name="A2">2nd point line A</param>
        /// <param name="B1">1st point line B</param>
        /// <param name="B2">2nd point line B</param>
        /// <param name="BelongBothLines">Point belongs to both lines</param>
        /// <param name="IntP">The intersection point</param>
        /// <returns>True if both lines are intersected</returns>
        public static bool Intersection(xyz A1, xyz A2, xyz B1, xyz B2,
                                        bool BelongBothLines, out xyz IntP)
        {
            return Intersection(A1, A2, B1, B2, BelongBothLines, MathEx.ZERO, out IntP);
        }

        /// <summary>
        /// Check if the intersection point belongs to any line.
        /// Lines are assumed to be endless
        /// </summary>
        /// <param name="A1">1st point line A</param>
        /// <param name="A2">2nd point line A</param>
        /// <param name="B1">1st point line B</param>
        /// <param name="B2">2nd point line B</param>
        /// <param name="BelongBothLines">Point belongs to both lines</param>
        /// <param name="Tolerance">Tolerance in decimal units</param>
        /// <param name="IntP">The intersection point</param>
        /// <returns>True it intersects, false if it does not intersect</returns>
        public static bool Intersection(xyz A1, xyz A2, xyz B1, xyz B2,
                                                bool BelongBothLines, double Tolerance, out xyz IntP)
        {
            return Intersection(A1, A2, B1, B2,
                BelongBothLines ? PointBelongsTo.BothLines : PointBelongsTo.AnyLine, Tolerance, out IntP);
        }

        /// <summary>
        /// Returns how intersection point belongs to lines
        /// </summary>
        /// <param name="A1">1st point line A</param>
        /// <param name="A2">2nd point line A</param>
        /// <param name="B1">1st point line B</param>
        /// <param name="B2">2nd point line B</param>
        /// <param name="BelongsToLine"> Type of belonging</param>
        /// <param name="Tolerance">Tolerance in decimal units</param>
        /// <param name="IntP">The intersection point</param>
        /// <returns>True it intersects, false if it does not intersect</returns>
        public static bool Intersection(xyz A1, xyz A2, xyz B1, xyz B2,
                                                PointBelongsTo BelongsToLine, double Tolerance, out xyz IntP)
        {
            bool Result = false;
            xyz DA, DB, VPerp, SDimA, P1, P2;

            // When the lines share an endpoint, within Tolerance, that endpoint is the answer.
            // They intersect only if they are not parallel, that is, if the vector product of the
            // directions is longer than Tolerance.
            if (A1.CloseTo(B1, Tolerance) || A1.CloseTo(B2, Tolerance))
            {
                IntP = A1;
                return ((A2 - A1) * (B2 - B1)).Length() > Tolerance;
            }
            else if (A2.CloseTo(B1, Tolerance) || A2.CloseTo(B2, Tolerance))
            {
                IntP = A2;
                return ((A2 - A1) * (B2 - B1)).Length() > Tolerance;
            }

            DA = A2 - A1;
            DB = B2 - B1;

            // This is the common perpendicular of the two directions. Moving B by A's offset along
            // it places B in a plane that contains A, so the 2D crossing routine can be used even
            // for skew lines.
            VPerp = (DA * DB).Unitary();
            SDimA = (A1 - B1).DotBy(VPerp) * VPerp;

            P1 = B1 + SDimA;
            P2 = B2 + SDimA;

            // find the coplanar point from lines A1,A2 to said points P1,P2
            Result = (CoplanarIntersection(A1, A2, P1, P2, out IntP));

            // If the lines are parallel, IntP stays at the zero point set by CoplanarIntersection.
            if (!Result)
            {
                return Result;
            }

            switch (BelongsToLine)
            {
                case PointBelongsTo.AnyLine:
                    return Result;

                case PointBelongsTo.InitialLine:
                    // Tests the crossing against segment A only, ends included; IntP may be
                    // snapped to an end of A.
                    return PointAndLineIntersection(IntP, A1, A2, Tolerance, out IntP);

                case PointBelongsTo.FinalLine:
                    return PointAndLineIntersection(IntP, B1, B2, Tolerance, out IntP);

                case PointBelongsTo.BothLines:
                    // Segment B is tested using the IntP already snapped by the test against
                    // segment A.
                    return PointAndLineIntersection(IntP, A1, A2, Tolerance, out IntP) &&
                            PointAndLineIntersection(IntP, B1, B2, Tolerance, out IntP);

                default:
                    // Any other enum value counts as no intersection.
                    return false;
            }
        }

        /// <summary>
        /// Intersection between a plane and a line
        /// </summary>
        /// <param name="L1">Point 1 of the line</param>
        /// <param name="L2">Point 2 of the line</param>
        /// <param name="P">Point of the plane</param>
        /// <param name="N">Normal of the plane</param>
        /// <param name="Intersection">Point intersection</param>
        /// <returns>True it intersects, false if it does not intersect</returns>
        public static bool IntersectionLineAndPlane(xyz L1, xyz L2, xyz P, xyz N,
                                                        out xyz Intersection)
        {
            double D = N.DotBy(L2 - L1);
            Intersection = xyz.ZERO;

            // A line parallel to the plane, or of zero length, has no single crossing.
            if (Math.Abs(D) < MathEx.ZERO)
            {
                return false;
            }

            // Line parameter where the line meets the plane. A value of 0 gives L1 and 1 gives L2,
            // and values outside that range lie beyond the ends.
            double intersection_distance = N.DotBy(P - L1) / D;
            Intersection = L1 + (intersection_distance * (L2 - L1));
            return true;
        }

        /// <summary>
        /// Given a point P within a line, rectangle, square or triangle,
        /// this function returns either true or false, depending on whether or not
        /// the point is within the boundaries of the geometric shape
        /// </summary>
        /// <param name="P">Point to check</param>
        /// <param name="L1">First end of the line</param>
        /// <param name="L2">Second end of the line</param>
        /// <param name="Tolerance">Tolerance in decimals</param>
        /// <returns></returns>
        public static bool PointWithinLine(xyz P, xyz L1, xyz L2, double Tolerance)
        {
            xyz UV1 = (L1 - P).Unitary();
            xyz UV2 = (L2 - P).Unitary();
            double m = UV1.DotBy(UV2);

            // Unit vectors from P to the two ends point in opposite directions (a negative dot)
            // only when P lies strictly between them. For example, P=(1,0) between (0,0) and (2,0)
            // gives -1. P on an end or outside the segment gives a dot of at least 0 and fails.
            if ((m >= 0) || (DistancePointAndLine(P, L1, L2) > Tolerance))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Given a point P within a line, rectangle, square or triangle,
        /// this function returns either true or false, depending on whether or not
        /// the point is within the boundaries of the geometric shape
        /// 
        /// Tolerance = 0.0
        /// </summary>
        /// <param name="p">Point to check</param>
        /// <param name="l1">First end of the line</param>
        /// <param name="l2">Second end of the line</param>
        /// <returns></returns>
        public static bool PointWithinLine(xyz p, xyz l1, xyz l2)
        {
            return PointWithinLine(p, l1, l2, MathEx.ZERO);
        }

        /// <summary>
        /// Returns true it if point belongs to any line, including the ENDS of each
        /// line. If it does, InterDist is a value that measures how closs or far is
        /// the point from the L1 - L2 line. If the value is zero, then the Point is
        /// in the line. If it returns -1.0, the point belongs to L1, if it returns
        /// 1.0, then it belongs to L2.
        /// </summary>
        /// <param name="Point">Point</param>
        /// <param name="L1">Point of the line</param>
        /// <param name="L2">Point of the line</param>
        /// <param name="Tolerance">Tolerance</param>
        /// <param name="Intersection">Intersection</param>
        /// <returns>True if point is in the line</returns>
        public static bool PointAndLineIntersection(xyz Point, xyz L1, xyz L2, double Tolerance, out xyz Intersection)
        {
            // The ends are checked first with CloseTo, because PointWithinLine rejects exact end
            // points.
            if (Point.CloseTo(L1, Tolerance))
            {
                Intersection = L1;
                return true;
            }

            if (Point.CloseTo(L2, Tolerance))
            {
                Intersection = L2;
                return true;
            }

            // When P is not at an end, the returned point is P itself, not its projection onto the
            // line.
            Intersection = Point;
            return PointWithinLine(Point, L1, L2, Tolerance);
        }

        /// <summary>
        /// True if point belongs to the line or one of its ends
        /// </summary>
        /// <param name="P">Point</param>
        /// <param name="L1">Point of the line</param>
        /// <param name="L2">Point of the line</param>
        /// <param name="Tolerance">Tolerance</param>
        /// <returns>True if it is within in the line</returns>
        public static bool PointWithinLineOrEnds(xyz P, xyz L1, xyz L2, double Tolerance)
        {
            xyz Intersection;

            return PointAndLineIntersection(P, L1, L2, Tolerance, out Intersection);
        }

        /// <summary>
        /// True if point belongs to the line or one of its ends
        /// </summary>
        /// <param name="P">Point</param>
        /// <param name="L1">Point of the line</param>
        /// <param name="L2">Point of the line</param>
        /// <returns>True it is within in the line</returns>
        public static bool PointWithinLineOrEnds(xyz P, xyz L1, xyz L2)
        {
            return PointWithinLineOrEnds(P, L1, L2, MathEx.ZERO);
        }

        /// <summary>
        /// Returns a boolean of whether the point is within the contour of the
        /// tube defined by both points
        /// </summary>
        /// <param name="P">Point</param>
        /// <param name="L1">Point of the line</param>
        /// <param name="L2">Point of the line</param>
        /// <param name="Radius">Radius</param>
        /// <returns>Returns if point belongs to the cylinder</returns>
        public static bool PointWithinCylinder(xyz P, xyz L1, xyz L2, double Radius)
        {
            if (L1 == L2)
                return false;

            // The axis starts at L1 with x along L1->L2, so the local x is the position along the
            // segment and y, z are the radial offset.
            Axis Axis = AxisBuilder.Create(L1, L2);

            if (Axis == null)
            {
                return false;
            }

            xyz PAxis = Axis.ToLocal(P);

            // The ends are exclusive by MathEx.ZERO along the axis, while the radius bound is
            // inclusive.
            return ((PAxis.x > MathEx.ZERO) &&
                    (PAxis.x < L1.DistanceToPoint(L2) - MathEx.ZERO) &&
                    ((Radius - Math.Sqrt(PAxis.y * PAxis.y + PAxis.z * PAxis.z)) > -MathEx.ZERO));
        }

        /// <summary>
        /// Calculates the middle point between the points
        /// </summary>
        /// <param name="P1">First point</param>
        /// <param name="P2">Second point</param>
        /// <returns>Middle point</returns>
        public static xyz MiddlePoint(xyz P1, xyz P2)
        {
            xyz Difference = P2 - P1;
            // Equals (P1 + P2)/2 written along the unit direction. Coincident points make
            // Difference zero-length.
            return P1 + 0.5 * Difference.Length() * (Difference).Unitary();
        }

        /// <summary>
        /// Offset polygon in XY - A clockwise polygon is assumed to be a cut out
        /// </summary>
        /// <param name="dist"></param>
        /// <param name="Points"></param>
        /// <returns></returns>
        public static bool OffsetXY(double dist, ref xyz[] Points)
        {
            return OffsetXY(dist, ref Points, MathEx.ZERO);
        }

        /// <summary>
        /// Offset polygon in XY - A clockwise polygon is assumed to be a cut out
        /// </summary>
        /// <param name="dist"></param>
        /// <param name="Points"></param>
        /// <param name="Tolerance"></param>
        /// <returns></returns>
        public static bool OffsetXY(double dist, ref xyz[] Points, double Tolerance)
        {
            // An offset needs at least three vertices to form a closed loop.
            if (Points.Length < 3)
            {
                return false;
            }

            xyz[] PointsAux = new xyz[2 * Points.Length];
            xyz P1, P2;

            for (int i = 0; i < Points.Length; ++i)
            {
                P1 = Points[i];
                P2 = (i == Points.Length - 1) ? Points[0] : Points[i + 1];

                Axis Axis = AxisBuilder.Create(P1, P2, P1 + xyz.UNITARY_Z);

                if (Axis == null)
                {
                    return false;
                }

                // In the edge's local axis, P1 is the origin and P2 lies on local x at the edge
                // length. Adding dist to local z moves the edge sideways within XY, because the
                // axis was built with P1 + Z.
                P2 = new xyz(P1.DistanceToPoint(P2), 0.0, 0.0);
                P1 = xyz.ZERO;
                P1 = Axis.ToGlobal(new xyz(P1.x, P1.y, P1.z + dist));
                P2 = Axis.ToGlobal(new xyz(P2.x, P2.y, P2.z + dist));

                // The offset edges are kept apart from Points so that writing new vertices below
                // does not disturb edges still to be intersected.
                PointsAux[2 * i] = P1;
                PointsAux[2 * i + 1] = P2;
            }

            xyz P3, P4;
            for (int i = 0; i < Points.Length; ++i)
            {
                P1 = PointsAux[2 * i];
                P2 = PointsAux[2 * i + 1];

                // Vertex 0 joins the last edge to the first edge.
                if (i == 0)
                {
                    P3 = PointsAux[2 * Points.Length - 2];
                    P4 = PointsAux[2 * Points.Length - 1];
                }
                else
                {
                    P3 = PointsAux[2 * (i - 1)];
                    P4 = PointsAux[2 * (i - 1) + 1];
                }

                xyz IntP;

                // Adjacent offset edges that are parallel have no crossing. The method then
                // returns false, and Points may already be partly overwritten.
                if (!CoplanarIntersection(P1, P2, P3, P4, out IntP))
                {
                    return false;
                }

                // Each new vertex is where the offset edge ending at it meets the offset edge
                // starting at it.
                Points[i] = IntP;
            }

            return true;
        }

        /// <summary>
        /// Contract the polygon according the gravity center with a factor (0,1)
        /// </summary>
        /// <param name="factor">factor (0,1)</param>
        /// <param name="Points">Polygon to contrate</param>
        public static void Contract(double factor, ref xyz[] Points)
        {
            xyz GCenter = GravityCenter(Points);

            for (int i = 0; i < Points.Length; i++)
            {
                // factor 0.5 halves every vertex's distance to the gravity center; 1 leaves the
                // polygon unchanged.
                Points[i] = factor * (Points[i] - GCenter) + GCenter;
            }
        }

        /// <summary>
        /// Copy a range of points
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Target"></param>
        public static void Copy(xyz[] Source, out xyz[] Target)
        {
            Target = new xyz[Source.Length];
            for (int i = 0; i < Source.Length; ++i)
            {
                Target[i] = Source[i];
            }
        }

        /// <summary>
        /// Collapses duplicate points in a polygon,
        /// so there is only one point in a location
        /// </summary>
        /// <param name="Points">Points</param>
        public static void CollapseDuplicates(ref xyz[] Points)
        {
            int Dup = 0;
            for (int i = 1; i < Points.Length; ++i)
            {
                // Compares each point with the last kept point at index i - Dup - 1, not with the
                // raw neighbour. For example, [A, A, B, B, C] compacts to [A, B, C] with Dup = 2.
                // Only consecutive repeats collapse, and the first and last points are never
                // compared with each other.
                if (Points[i] == Points[i - Dup - 1])
                {
                    ++Dup;
                }
                else
                {
                    // Shifts the kept point left over the Dup removed slots. This is safe in place
                    // because i - Dup never exceeds i.
                    Points[i - Dup] = Points[i];
                }
            }
            // Array.Resize replaces the caller's array, which is why Points is passed by ref.
            Array.Resize(ref Points, Points.Length - Dup);
        }

        /// <summary>
        /// Gets the limits of a set of points in every axis
        /// </summary>
        /// <param name="Points">Points</param>
        /// <param name="Minx">Minimum X</param>
        /// <param name="Maxx">Maximum X</param>
        /// <param name="Miny">Minimum Y</param>
        /// <param name="Maxy">Maximum Y</param>
        /// <param name="Minz">Minimum Z</param>
        /// <param name="Maxz">Maximum Z</param>
        public static bool Limits(xyz[] Points, out double Minx, out double Maxx,
                            out double Miny, out double Maxy, out double Minz, out double Maxz)
        {
            Minx = 0.0;
            Maxx = 0.0;
            Miny = 0.0;
            Maxy = 0.0;
            Minz = 0.0;
            Maxz = 0.0;

            // On failure all limits stay 0.0.
            if (Points == null || Points.Length == 0)
            {
                return false;
            }

            Minx = Points[0].x;
            Miny = Points[0].y;
            Minz = Points[0].z;

            Maxx = Points[0].x;
            Maxy = Points[0].y;
            Maxz = Points[0].z;

            for (int i = 1; i < Points.Length; ++i)
            {
                Minx = Math.Min(Minx, Points[i].x);
                Miny = Math.Min(Miny, Points[i].y);
                Minz = Math.Min(Minz, Points[i].z);

                Maxx = Math.Max(Maxx, Points[i].x);
                Maxy = Math.Max(Maxy, Points[i].y);
                Maxz = Math.Max(Maxz, Points[i].z);
            }

            return true;
        }

        /// <summary>
        /// Gets the limits of a set of points in every axis
        /// </summary>
        /// <param name="Polygons">Several polygons</param>
        /// <param name="Minx">Minimum X</param>
        /// <param name="Maxx">Maximum X</param>
        /// <param name="Miny">Minimum Y</param>
        /// <param name="Maxy">Maximum Y</param>
        /// <param name="Minz">Minimum Z</param>
        /// <param name="Maxz">Maximum Z</param>
        public static bool Limits(xyz[][] Polygons, out double Minx, out double Maxx,
                            out double Miny, out double Maxy, out double Minz, out double Maxz)
        {
            Minx = 0.0;
            Maxx = 0.0;
            Miny = 0.0;
            Maxy = 0.0;
            Minz = 0.0;
            Maxz = 0.0;

            if (Polygons == null || Polygons.Length == 0)
            {
                return false;
            }

            // Set once the first non-empty polygon seeds the limits. Null or empty entries are
            // skipped, and the result is false only if none gave points.
            bool First = false;

            for (int i = 0; i < Polygons.Length; i++)
            {
                double MinxL, MaxxL, MinyL, MaxyL, MinzL, MaxzL;

                if (Limits(Polygons[i], out MinxL, out MaxxL, out MinyL, out MaxyL, out MinzL, out MaxzL))
                {
                    if (First)
                    {
                        Minx = Math.Min(Minx, MinxL);
                        Maxx = Math.Max(Maxx, MaxxL);
                        Miny = Math.Min(Miny, MinyL);
                        Maxy = Math.Max(Maxy, MaxyL);
                        Minz = Math.Min(Minz, MinzL);
                        Maxz = Math.Max(Maxz, MaxzL);
                    }
                    else
                    {
                        Minx = MinxL;
                        Maxx = MaxxL;
                        Miny = MinyL;
                        Maxy = MaxyL;
                        Minz = MinzL;
                        Maxz = MaxzL;
                        First = true;
                    }
                }
            }

            return First;
        }

        /// <summary>
        /// Gets the limits of a set of points in X and Y
        /// </summary>
        /// <param name="Points">Points</param>
        /// <param name="Minx">Minimum X</param>
        /// <param name="Maxx">Maximum X</param>
        /// <param name="Miny">Minimum Y</param>
        /// <param name="Maxy">Maximum Y</param>
        /// <returns></returns>
        public static bool LimitsXY(xyz[] Points, out double Minx, out double Maxx,
                                                out double Miny, out double Maxy)
        {
            double Minz, Maxz;

            return Limits(Points, out Minx, out Maxx, out Miny, out Maxy, out Minz, out Maxz);
        }

        /// <summary>
        /// Gets the limits of a set of points in X and Y
        /// </summary>
        /// <param name="Polygons">Points</param>
        /// <param name="Minx">Minimum X</param>
        /// <param name="Maxx">Maximum X</param>
        /// <param name="Miny">Minimum Y</param>
        /// <param name="Maxy">Maximum Y</param>
        /// <returns></returns>
        public static bool LimitsXY(xyz[][] Polygons, out double Minx, out double Maxx,
                                                out double Miny, out double Maxy)
        {
            double Minz, Maxz;

            return Limits(Polygons, out Minx, out Maxx, out Miny, out Maxy, out Minz, out Maxz);
        }

        /// <summary>
        /// This function checks if a point definied by P, is within the plane
        /// definied by len points in PlaneVtxs
        /// </summary>
        /// <param name="Point">Point in global axis</param>
        /// <param name="PlaneVtxs">Points of the plane in global axis</param>
        /// <param name="Tolerance">Tolerance of the point</param>
        /// <returns></returns>
        public static bool IsPointInPolygonPlane(xyz Point, xyz[] PlaneVtxs, double Tolerance)
        {
            Axis Axis = AxisBuilder.CreateForPolygon(PlaneVtxs);
            xyz PAxis = Axis.ToLocal(Point);

            if (Math.Abs(PAxis.z) > Tolerance)
            {
                return false;
            }

            xyz[] Points2D = new xyz[PlaneVtxs.Length];

            int ii;
            for (ii = 0; ii < PlaneVtxs.Length; ++ii)
            {
                Points2D[ii] = Axis.ToLocal(PlaneVtxs[ii]);
            }

            // The plain vertex average serves as an interior reference point; for a convex polygon
            // it is always inside.
            xyz QVec = Centroid(Points2D);

            // Vertices that do not lie in the fitted plane make the polygon fail.
            if (Math.Abs(QVec.z) > Tolerance)
            {
                return false;
            }

            for (int i = 0; i < Points2D.Length; ++i)
            {
                int j = (i < Points2D.Length - 1) ? i + 1 : 0;

                // A point equal to a vertex stops the edge tests and is reported inside.
                if (Points2D[i] == PAxis)
                {
                    break;
                }

                // c0 and cp are the side of edge i->j on which the vertex average and the point
                // fall. A point is outside as soon as it lies on the other side of any edge from
                // the average, so the test assumes a convex polygon.
                double c0 = ((QVec.y - Points2D[i].y) * (Points2D[j].x - Points2D[i].x)) -
                            ((Points2D[j].y - Points2D[i].y) * (QVec.x - Points2D[i].x));

                double cp = ((PAxis.y - Points2D[i].y) * (Points2D[j].x - Points2D[i].x)) -
                            ((Points2D[j].y - Points2D[i].y) * (PAxis.x - Points2D[i].x));

                // The sign of Cp vs C0 determines whether Q is on the internal or external side of line P0P1
                if (!(Math.Abs(cp) < MathEx.ZERO))
                    if (Math.Sign(c0) != Math.Sign(cp))
                        return false;
            }

            return true;
        }

        /// <summary>
        /// This function checks if a point definied by P, is within the plane
        /// definied by len points in PlaneVtxs
        /// 
        /// Tolerance = 0.0
        /// </summary>
        /// <param name="Point">Point in global axis</param>
        /// <param name="PlaneVtxs">Points of the plane in global axis</param>
        /// <returns></returns>
        public static bool IsPointInPolygonPlane(xyz Point, xyz[] PlaneVtxs)
        {
            return IsPointInPolygonPlane(Point, PlaneVtxs, MathEx.ZERO);
        }

        /// <summary>
        /// This function checks if the point P is inside the polygon
        /// defined by Polygon
        /// It assumes Points is a list of xyz, presumably mapping the XYZ
        /// of a 3D convex or concave polygon. It checks if the point is coplanar
        /// to the polygon first.
        /// </summary>
        /// <param name="P"></param>
        /// <param name="Polygon"></param>
        /// <param name="VerifyCoplanarity"></param>
        /// <param name="Tolerance"></param>
        /// <returns></returns>
        public static bool IsPointInPolygonExcludingContours(xyz P, xyz[] Polygon,
                                                    bool VerifyCoplanarity, double Tolerance)
        {
            // The boundary, within Tolerance, counts as outside.
            if (IsPointInContour(P, Polygon, Tolerance))
            {
                return false;
            }

            return IsPointInPolygon(P, Polygon, VerifyCoplanarity, Tolerance);
        }

        /// <summary>
        /// This function checks if the point P is inside the polygon
        /// defined by Polygon. It does not check if the point is inside
        /// the plane defined by polygon
        /// </summary>
        /// <param name="P">2D Point in weird XY?</param>
        /// <param name="Polygon">2D Polygon in weird XY?</param>
        /// <param name="Tolerance">Tolerance</param>
        /// <returns>True if P is inside Polygon2D</returns>
        public static bool IsPointInPolygonExcludingContoursXY(xyz P, xyz[] Polygon,
                                                                        double Tolerance)
        {
            // Here the boundary counts as outside, the opposite rule to IsPointInPolygonXY.
            if (IsPointInContour(P, Polygon, Tolerance))
            {
                return false;
            }

            return IsPointInPolygonXY(P, Polygon, Tolerance);
        }

        /// <summary>
        /// This function checks if the point P is inside the polygon
        /// defined by Polygon; It assumes Points is a list of xyz, presumably
        /// mapping the XYZ of a 3D convex or concave polygon.
        /// 
        /// MathEx.ZERO = 0.0
        /// Global = true
        /// VerifyCoplanarity = true
        /// </summary>
        /// <param name="P">Point to check if it is inside the polygon</param>
        /// <param name="Polygon">Points that describe the polygon</param>
        /// <returns>True if point is within the polygon</returns>
        public static bool IsPointInPolygon(xyz P, xyz[] Polygon)
        {
            return IsPointInPolygon(P, Polygon, true, MathEx.ZERO);
        }

        /// <summary>
        /// This function checks if the point P is inside the polygon
        /// defined by Polygon; It assumes Points is a list of xyz, presumably
        /// mapping the XYZ of a 3D convex or concave polygon.
        /// 
        /// Global = true
        /// VerifyCoplanarity = true
        /// </summary>
        /// <param name="P">Point to check if it is inside the polygon</param>
        /// <param name="Polygon">Points that describe the polygon</param>
        /// <param name="Tolerance">Tolerance</param>
        /// <returns>True if point is within the polygon</returns>
        public static bool IsPointInPolygon(xyz P, xyz[] Polygon, double Tolerance)
        {
            return IsPointInPolygon(P, Polygon, true, Tolerance);
        }

        /// <summary>
        /// This function checks if the point P is inside the polygon
        /// defined by Polygon; It assumes Points is a list of xyz, presumably
        /// mapping the XYZ of a 3D convex or concave polygon.
        /// 
        /// Global = true
        /// </summary>
        /// <param name="P">Point to check if it is inside the polygon</param>
        /// <param name="Polygon">Points that describe the polygon</param>
        /// <param name="VerifyCoplanarity">Verify if the polygon and point are coplanar</param>
        /// <param name="Tolerance">Tolerance</param>
        /// <returns>True if point is within the polygon</returns>
        public static bool IsPointInPolygon(xyz P, xyz[] Polygon,
                            bool VerifyCoplanarity, double Tolerance)
        {
            // Fewer than three points cannot enclose anything.
            if (Polygon.Length < 3)
            {
                return false;
            }

            Axis Axis = AxisBuilder.CreateForPolygon(Polygon);

            if (Axis == null)
            {
                return false;
            }

            xyz PAxis = Axis.ToLocal(P);

            // The coplanarity test is optional. Without it, the point is projected straight down
            // onto the polygon's plane.
            if (VerifyCoplanarity && Math.Abs(PAxis.z) > Tolerance)
            {
                return false;
            }

            // Other wise, project down to plane XY
            xyz[] PlanePoints = new xyz[Polygon.Length];

            for (int i = 0; i < Polygon.Length; i++)
            {
                PlanePoints[i] = Axis.ToLocal(Polygon[i]);
            }

            return IsPointInPolygonXY(PAxis, PlanePoints, Tolerance);
        }

        /// <summary>
        /// This function checks if the point P is inside the polygon
        /// defined by Polygon; It assumes Points is a list of xyz, presumably
        /// mapping the XYZ of a 3D convex or concave polygon.
        /// </summary>
        /// <param name="P">2D Point in Weird XY</param>
        /// <param name="Polygon">2D Polygon in Weird XY</param>
        /// <param name="Tolerance">Tolerance</param>
        /// <returns>True if it is inside of the polygon</returns>
        public static bool IsPointInPolygonXY(xyz P, xyz[] Polygon, double Tolerance)
        {
            // The boundary is checked first and counts as inside. The crossing test alone gives an
            // arbitrary answer for points lying exactly on an edge.
            if (IsPointInContour(P, Polygon, Tolerance))
            {
                return true;
            }

            return IsPointInPolygonXY_PointInPolygonXY(P, Polygon);
        }

        /// <summary>
        /// Verify if a point belongs to a quad
        /// </summary>
        /// <param name="P"></param>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="P3"></param>
        /// <param name="P4"></param>
        /// <param name="Tolerance"></param>
        /// <returns></returns>
        public static bool IsPointInQuad(xyz P, xyz P1, xyz P2, xyz P3, xyz P4, double Tolerance)
        {
            xyz[] Pts = new xyz[] { P1, P2, P3, P4 };
            return IsPointInPolygonPlane(P, Pts, Tolerance);
        }

        /// <summary>
        /// Verify if a point belongs to a quad
        /// </summary>
        /// <param name="p"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <returns></returns>
        public static bool IsPointInQuad(xyz p, xyz p1, xyz p2, xyz p3, xyz p4)
        {
            return IsPointInQuad(p, p1, p2, p3, p4, MathEx.ZERO);
        }

        /// <summary>
        /// Arc Distance from a point and a line. Tolerance goes from 0.0 to one
        /// value that is less heterogeneous from the radius
        /// </summary>
        /// <param name="p">Point</param>
        /// <param name="l1">Point of the line</param>
        /// <param name="l2">Point of the line</param>
        /// <returns>The distance between point and line</returns>
        public static double DistancePointAndLine(xyz p, xyz l1, xyz l2)
        {
            // With p as the third point, p lies in the local XY plane, so its local y is the
            // perpendicular distance to the endless line.
            Axis Axis = AxisBuilder.Create(l1, l2, p);

            if (Axis == null)
            {
                // Collinear or coincident input gives no axis, and the result is 0, which matches
                // a point on the line.
                return 0.0;
            }

            return Axis.ToLocal(p).y;
        }

        /// <summary>
        /// Distance between a point and a plane
        /// </summary>
        /// <param name="Point"></param>
        /// <param name="Polygon"></param>
        /// <returns></returns>
        public static double DistancePointAndPolygonPlane(xyz Point, xyz[] Polygon)
        {
            Axis Axis = AxisBuilder.CreateForPolygon(Polygon);

            if (Axis == null)
            {
                return 0.0;
            }

            return Math.Abs(Axis.ToLocal(Point).z);
        }

        /// <summary>
        /// Returns the minimum distance between a point and a polygon in XY axis.
        /// If the a clone point is in the contour, then the result is the distance to the contour
        /// </summary>
        /// <param name="P"></param>
        /// <param name="Polygon"></param>
        /// <returns></returns>
        public static double DistancePointAndPolygonXY(xyz P, xyz[] Polygon)
        {
            if (Polygon.Length < 3)
            {
                return 0;
            }

            double lngMinDist = DistancePointAndPolygonXY_DistancePointAndLine(
                                                                P, Polygon[0], Polygon[1]);

            // Covers edges 1->2 up to (n-2)->(n-1); edge 0->1 was taken above and the closing edge
            // follows below.
            for (int i = 1; i <= Polygon.Length - 2; i++)
            {
                lngMinDist = Math.Min(lngMinDist,
                    DistancePointAndPolygonXY_DistancePointAndLine(
                                                P, Polygon[i], Polygon[i + 1]));
            }

            lngMinDist = Math.Min(lngMinDist,
                DistancePointAndPolygonXY_DistancePointAndLine(
                                                P, Polygon[Polygon.Length - 1], Polygon[0]));

            return lngMinDist;
        }
        /// <summary>
        /// Is the point within the polygon?
        /// </summary>
        /// <param name="P">Point</param>
        /// <param name="Polygon">Polygon</param>
        /// <param name="Tolerance">Tolerance to calculate is the point is within</param>
        /// <returns></returns>
        public static bool IsPointInContour(xyz P, xyz[] Polygon, double Tolerance)
        {
            for (int i = 0, j; i < Polygon.Length; i++)
            {
                if (i == Polygon.Length - 1)
                {
                    j = 0;
                }
                else
                {
                    j = i + 1;
                }

                if (P.CloseTo(Polygon[i], Tolerance) || P.CloseTo(Polygon[j], Tolerance)
                    || PointWithinCylinder(P, Polygon[i], Polygon[j], Tolerance))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Is the point within the polygon?
        /// </summary>
        /// <param name="P">Point</param>
        /// <param name="Polygon">Polygon</param>
        /// <returns></returns>
        public static bool IsPointInContour(xyz P, xyz[] Polygon)
        {
            return IsPointInContour(P, Polygon, MathEx.ZERO);
        }

        /// <summary>
        /// Calculates the angle between two vectors
        /// </summary>
        /// <param name="P1">Vector 1</param>
        /// <param name="P2">Vector 2</param>
        /// <param name="InRadians">True if the result will be in Radians</param>
        /// <returns>Angle between vectors</returns>
        public static double AngleBetweenVectors(xyz P1, xyz P2, bool InRadians)
        {
            double Result;
            double Rate = P1.DotBy(P2) / (P1.Length() * P2.Length());

            // Rounding can push Rate slightly beyond ±1, where Acos returns NaN, so values near
            // the limits are snapped to 0 or π.
            if (Math.Abs(Rate - 1.0) < MathEx.ZERO)
            {
                Result = 0.0;
            }
            else if (Math.Abs(Rate + 1.0) < MathEx.ZERO)
            {
                Result = Math.PI;
            }
            else
            {
                Result = Math.Acos(Rate);
            }

            if (!InRadians)
            {
                // Converts radians to degrees. For example, π gives 180.
                Result *= 360.0 / (2.0 * Math.PI);
            }

            return Result;
        }

        /// <summary>
        /// Calculates the angle between two vectors
        /// </summary>
        /// <param name="P1">Vector 1</param>
        /// <param name="P2">Vector 2</param>
        /// <returns>Angle between vectors</returns>
        public static double AngleBetweenVectors(xyz P1, xyz P2)
        {
            return AngleBetweenVectors(P1, P2, true);
        }

        /// <summary>
        /// Swap points
        /// </summary>
        /// <param name="V1"></param>
        /// <param name="V2"></param>
        public static void SwapXYZ(ref xyz V1, ref xyz V2)
        {
            xyz Aux = V1;
            V1 = V2;
            V2 = Aux;
        }

        /// <summary>
        /// Sort points by X
        /// </summary>
        /// <param name="Points"></param>
        public static void SortByX(ref xyz[] Points)
        {
            for (int r = 0; r < Points.Length; r++)
            {
                // Adjacent swaps for n passes, in place. Equal x values never swap, so their order
                // is kept.
                for (int h = 0; h <= Points.Length - 2; h++)
                {
                    if (Points[h].x > Points[h + 1].x)
                        SwapXYZ(ref Points[h], ref Points[h + 1]);
                }
            }
        }

        /// <summary>
        /// Sort points by Y
        /// </summary>
        /// <param name="Points"></param>
        public static void SortByY(ref xyz[] Points)
        {
            for (int r = 0; r < Points.Length; r++)
            {
                for (int h = 0; h <= Points.Length - 2; h++)
                {
                    if (Points[h].y > Points[h + 1].y)
                        SwapXYZ(ref Points[h], ref Points[h + 1]);
                }
            }
        }

        /// <summary>
        /// Check if a point is within the limits of a cuboid
        /// </summary>
        /// <param name="P">Point</param>
        /// <param name="L1">Point that make the cuboid</param>
        /// <param name="L2">Point that make the cuboid</param>
        /// <returns>True if the point is within</returns>
        public static bool IsPointInLimits(xyz P, xyz L1, xyz L2)
        {
            double Maxx = Math.Max(L1.x, L2.x) + MathEx.ZERO;
            double Maxy = Math.Max(L1.y, L2.y) + MathEx.ZERO;
            double Maxz = Math.Max(L1.z, L2.z) + MathEx.ZERO;

            double Minx = Math.Min(L1.x, L2.x) - MathEx.ZERO;
            double Miny = Math.Min(L1.y, L2.y) - MathEx.ZERO;
            double Minz = Math.Min(L1.z, L2.z) - MathEx.ZERO;

            return ((P.x > Minx) && (P.x < Maxx) && (P.y > Miny) && (P.y < Maxy) && (P.z > Minz) && (P.z < Maxz));
        }

        /// <summary>
        /// Rotates a point about Z
        /// </summary>
        /// <param name="AngleDeg">Angle to rotate in degrees</param>
        /// <param name="P">Point</param>
        /// <returns>Point rotated</returns>
        public static xyz RotateAboutZ(double AngleDeg, xyz P)
        {
            double Sn = MathEx.SinDeg(AngleDeg);
            double Cs = MathEx.CosDeg(AngleDeg);

            return new xyz(P.x * Cs - P.y * Sn, P.x * Sn + P.y * Cs, P.z);
        }

        /// <summary>
        /// Rotates a set of points about Z
        /// </summary>
        /// <param name="AngleDeg">Angle to sotate in degrees</param>
        /// <param name="Vector">Vectors</param>
        /// <returns>Vectors rotated</returns>
        public static xyz[] RotateAboutZ(double AngleDeg, xyz[] Vector)
        {
            xyz[] Result = new xyz[Vector.Length];
            for (int index = 0; index < Vector.Length; index++)
            {
                Result[index] = RotateAboutZ(AngleDeg, Vector[index]);
            }
            return Result;
        }

        /// <summary>
        /// Rotates a point about X
        /// </summary>
        /// <param name="AngleDeg">Angle to rotate in degrees</param>
        /// <param name="P">Point</param>
        /// <returns>Point rotated</returns>
        public static xyz RotateAboutX(double AngleDeg, xyz P)
        {
            double Sn = MathEx.SinDeg(AngleDeg);
            double Cs = MathEx.CosDeg(AngleDeg);

            return new xyz(P.x, P.y * Cs - P.z * Sn, P.y * Sn + P.z * Cs);
        }

        /// <summary>
        /// Rotates a point about Y
        /// </summary>
        /// <param name="AngleDeg">Angle to rotate in degrees</param>
        /// <param name="P">Point</param>
        /// <returns>Point rotated</returns>
        public static xyz RotateAboutY(double AngleDeg, xyz P)
        {
            double Sn = MathEx.SinDeg(AngleDeg);
            double Cs = MathEx.CosDeg(AngleDeg);

            return new xyz(P.x * Cs + P.z * Sn, P.y, -P.x * Sn + P.z * Cs);
        }

        /// <summary>
        /// Area of a closed polygon.
        /// </summary>
        /// <param name="Points">Points of the closed polygon</param>
        /// <returns>Area</returns>
        public static double LoopArea(xyz[] Points)
        {
            double Sum = 0;
            xyz P1, P2;

            for (int i = 0; i < Points.Length; i++)
            {
                P1 = Points[i];
                P2 = (i == Points.Length - 1) ? Points[0] : Points[i + 1];
                // Signed shoelace sum over all edges, closing edge included. Counterclockwise
                // loops in XY are positive, and Z is ignored.
                Sum -= (P2.x - P1.x) * (P1.y + P2.y) / 2.0;
            }
            return Sum;
        }


        /// <summary>
        /// Area of a triangle
        /// </summary>
        /// <param name="Point1">Point of the triangle</param>
        /// <param name="Point2">Point of the triangle</param>
        /// <param name="Point3">Point of the triangle</param>
        /// <returns>Returns the area of the triangle</returns>
        public static double Area(xyz Point1, xyz Point2, xyz Point3)
        {
            xyz P1P2 = Point2 - Point1;
            xyz P1P3 = Point3 - Point1;

            return (P1P2 * P1P3).Length() / 2.0;
        }

        /// <summary>
        /// Gravity center and area in global axis
        /// </summary>
        /// <param name="Points">Points of the polygon to get the gravity center</param>
        /// <param name="GravityCenter">Gravity center</param>
        /// <param name="Area">Area</param>
        public static void GravityCenterAndArea(xyz[] Points,
                                        out xyz GravityCenter, out double Area)
        {
            GravityCenter = xyz.ZERO;
            Area = 0.0;

            if (Points.Length < 3)
            {
                return;
            }

            Axis Axis = AxisBuilder.CreateForPolygon(Points);

            if (Axis == null)
            {
                return;
            }

            xyz[] A = new xyz[Points.Length];

            for (int i = 0; i < Points.Length; i++)
            {
                // Points go into the polygon's own plane, so the XY formulas apply to tilted
                // polygons, and the center is mapped back afterwards.
                A[i] = Axis.ToLocal(Points[i]);
            }

            GravityCenterAndAreaXY(A, out GravityCenter, out Area);
            GravityCenter = Axis.ToGlobal(GravityCenter);
        }

        /// <summary>
        /// Gravity center and area in global axis
        /// </summary>
        /// <param name="Points">Points of the polygon to get the gravity center</param>
        /// <param name="GravityCenter">Gravity center</param>
        /// <param name="Area">Area</param>
        public static void GravityCenterAndArea(xyz[][] Points,
                                        out xyz GravityCenter, out double Area)
        {
            Area = 0.0;
            GravityCenter = xyz.ZERO;

            xyz L;
            double A;

            foreach (xyz[] points in Points)
            {
                GravityCenterAndArea(points, out L, out A);
                Area += A;
                // Area-weighted sum. Polygons with opposite winding have negative area and so
                // subtract, which lets a reversed loop act as a hole.
                GravityCenter += (A * L);
            }
            // If the areas cancel to zero, the center is left as the unnormalised sum of moments.
            if (!Area.IsZero())
            {
                GravityCenter /= Area;
            }
        }

        /// <summary>
        /// Gravity center and area in weird axis XY
        /// </summary>
        /// <param name="Points">Points of the polygon to get the gravity center</param>
        /// <param name="GravityCenter">Gravity center</param>
        /// <param name="Area">Area</param>
        public static void GravityCenterAndAreaXY(xyz[] Points,
                                        out xyz GravityCenter, out double Area)
        {
            GravityCenter = xyz.ZERO;
            Area = 0.0;

            if (Points == null)
                return;

            // With exactly two points only the edge 0->1 is used. Otherwise the closing edge 1->0
            // would cancel it and the area would always be zero. For example, (0,0),(2,1) gives a
            // trapezoid term of 2*1/2 = 1, so Area = -1.
            int Limit = Points.Length == 2 ? 1 : Points.Length;

            for (int i = 0, j; i < Limit; i++)
            {
                j = i == Points.Length - 1 ? 0 : i + 1;

                // This is the signed trapezoid between the edge and the line y = 0. It is
                // subtracted, so counterclockwise loops come out positive. For example, the unit
                // square (0,0),(1,0),(1,1),(0,1) gives 0 + 0 - (-1) + 0 = 1.
                double A = (Points[j].x - Points[i].x) * (Points[j].y + Points[i].y) / 2.0;

                // Edges with a zero trapezoid are skipped. These include vertical edges and edges
                // with yi + yj = 0, which would otherwise divide by zero in the centroid terms
                // below.
                if (!A.IsZero())
                {
                    Area -= A;
                    // Adds the trapezoid's area-weighted centroid: the x offset from Points[i]
                    // along the edge, and the y moment (yi^2 + yi*yj + yj^2) / (3*(yi + yj)). Both
                    // use the same sign convention as Area.
                    GravityCenter -= new xyz(
                                    A * (Points[i].x +
                                        ((Points[j].x - Points[i].x) * (2 * Points[j].y + Points[i].y) /
                                        (3 * (Points[j].y + Points[i].y)))),
                                    A * (Points[i].y * Points[i].y + Points[i].y * Points[j].y + Points[j].y * Points[j].y) /
                                       (3 * (Points[j].y + Points[i].y)));
                }
            }

            if (Area.IsZero())
            {
                // For a degenerate polygon with no area there is no centroid, so the bounding-box
                // center is used instead.
                GravityCenter = GeometricCenter(Points);
            }
            else
            {
                // Dividing the summed moments by the signed area makes the orientation cancel, so
                // clockwise and counterclockwise loops give the same center.
                GravityCenter /= Area;
            }
        }

        /// <summary>
        /// Gravity center and area in weird axis XY
        /// </summary>
        /// <param name="Points">Points of the polygon to get the gravity center</param>
        /// <param name="GravityCenter">Gravity center</param>
        /// <param name="Area">Area</param>
        public static void GravityCenterAndAreaXY(xyz[][] Points,
                                        out xyz GravityCenter, out double Area)
        {
            Area = 0.0;
            GravityCenter = xyz.ZERO;

            xyz L;
            double A;

            foreach (xyz[] points in Points)
            {
                GravityCenterAndAreaXY(points, out L, out A);
                Area += A;
                // Same weighting as the global version: reversed loops subtract, and a zero total
                // leaves the raw sum.
                GravityCenter += (A * L);
            }
            if (!Area.IsZero())
            {
                GravityCenter /= Area;
            }
        }

        /// <summary>
        /// Gravity center in global axis
        /// </summary>
        /// <param name="Points">Points of the polygon to get the gravity center</param>
        /// <returns>Gravity center</returns>
        public static xyz GravityCenter(xyz[] Points)
        {
            xyz GravityCenter;
            double Area;

            GravityCenterAndArea(Points, out GravityCenter, out Area);
            return GravityCenter;
        }

        /// <summary>
        /// Gravity center in weird axis XY
        /// </summary>
        /// <param name="Points">Points of the polygon to get the gravity center</param>
        /// <returns>Gravity center</returns>
        public static xyz GravityCenterXY(xyz[] Points)
        {
            xyz GravityCenter;
            double Area;

            GravityCenterAndAreaXY(Points, out GravityCenter, out Area);
            return GravityCenter;
        }

        /// <summary>
        /// Reverse points
        /// </summary>
        /// <param name="Vector">Points</param>
        /// <returns>Reversed points</returns>
        public static xyz[] Reverse(xyz[] Vector)
        {
            xyz[] Result = new xyz[Vector.Length];
            for (int index = 0; index < Vector.Length; index++)
            {
                Result[index] = Vector[Vector.Length - 1 - index];
            }
            return Result;
        }

        /// <summary>
        /// Calculates the intersection between two 2D polygons
        /// </summary>
        /// <param name="Polygon1">Polygon 1 to be intersected</param>
        /// <param name="Polygon2">Polygon 2 to be intersected</param>
        /// <param name="Intersection">Intersection polygon</param>
        /// <returns>True if the polygons are intersected</returns>
        public static bool ConvexPolygonIntersection(xyz[] Polygon1, xyz[] Polygon2,
                                                            out xyz[] Intersection)
        {
            Intersection = null;
            Polygon Polygon1A = ConvexPolygonIntersection_CreatePolygon(Polygon1);
            Polygon Polygon2A = ConvexPolygonIntersection_CreatePolygon(Polygon2);

            ConvexPolygonIntersection CPI = new ConvexPolygonIntersection(
                                                                Polygon1A, Polygon2A);

            Polygon P = CPI.CreateIntersectionPolygon();

            if (P == null)
            {
                return false;
            }

            // An empty result polygon means the two polygons do not overlap.
            if (P.NodeCount == 0)
            {
                return false;
            }

            Intersection = new xyz[P.NodeCount];
            for (int i = 0; i < P.NodeCount; i++)
            {
                // Only the coordinates of the resulting nodes are copied out.
                Intersection[i] = P[i].Coord;
            }

            return true;
        }

        /// <summary>
        /// Union of Polygon 1 and Polygon 2
        /// </summary>
        /// <param name="Polygon1">Polygon 1</param>
        /// <param name="Polygon2">Polygon 2</param>
        /// <param name="Union">Union polygon</param>
        /// <returns>True if the union could be calculated</returns>
        public static bool PolygonUnion(xyz[] Polygon1, xyz[] Polygon2, out xyz[] Union)
        {
            PolygonUnion PU = new PolygonUnion(Polygon1, Polygon2);
            return PU.Union(out Union);
        }

        /// <summary>
        /// Rotate a 4x4 matrix
        /// </summary>
        /// <param name="AngleDeg">Angle to rotate in degrees</param>
        /// <param name="Vector">Vector around it rotate</param>
        /// <param name="Matrix">Matrix to rotate</param>
        public static void RotateMatrix(double AngleDeg, xyz Vector, ref double[,] Matrix)
        {
            // The sign of the angle is negated before building the matrix.
            double Sn = MathEx.SinDeg(-AngleDeg);
            double Cs = MathEx.CosDeg(-AngleDeg);
            xyz Uv = Vector.Unitary();

            double[,] A = new double[4, 4];
            A[0, 0] = 1.0 + (1.0 - Cs) * (Uv.x * Uv.x - 1.0);
            A[0, 1] = -Uv.z * Sn + (1.0 - Cs) * Uv.x * Uv.y;
            A[0, 2] = Uv.y * Sn + (1.0 - Cs) * Uv.x * Uv.z;
            A[0, 3] = 0;
            A[1, 0] = Uv.z * Sn + (1.0 - Cs) * Uv.x * Uv.y;
            A[1, 1] = 1.0 + (1.0 - Cs) * (Uv.y * Uv.y - 1.0);
            A[1, 2] = -Uv.x * Sn + (1.0 - Cs) * Uv.y * Uv.z;
            A[1, 3] = 0;
            A[2, 0] = -Uv.y * Sn + (1.0 - Cs) * Uv.x * Uv.z;
            A[2, 1] = Uv.x * Sn + (1.0 - Cs) * Uv.y * Uv.z;
            A[2, 2] = 1.0 + (1.0 - Cs) * (Uv.z * Uv.z - 1.0);
            A[2, 3] = 0;
            A[3, 0] = 0;
            A[3, 1] = 0;
            A[3, 2] = 0;
            A[3, 3] = 1;

            // This matrix multiplies on the left, while the single-axis rotations below multiply
            // on the right.
            Matrix = Matrixes.Multiply(A, Matrix);
        }

        /// <summary>
        /// Rotate a xyz about X - A prefered method is to use the functions about
        /// the axis points
        /// </summary>
        /// <param name="AngleDeg">Angle in degrees</param>
        /// <param name="Matrix">Matrix to rotate</param>
        public static void RotateMatrixAboutX(double AngleDeg, ref double[,] Matrix)
        {
            double Sn = MathEx.SinDeg(-AngleDeg);
            double Cs = MathEx.CosDeg(-AngleDeg);

            double[,] A = new double[4, 4];
            A[0, 0] = 1;
            A[0, 1] = 0;
            A[0, 2] = 0;
            A[0, 3] = 0;
            A[1, 0] = 0;
            A[1, 1] = Cs;
            A[1, 2] = -Sn;
            A[1, 3] = 0;
            A[2, 0] = 0;
            A[2, 1] = Sn;
            A[2, 2] = Cs;
            A[2, 3] = 0;
            A[3, 0] = 0;
            A[3, 1] = 0;
            A[3, 2] = 0;
            A[3, 3] = 1;

            Matrix = Matrixes.Multiply(Matrix, A);
        }

        /// <summary>
        /// Rotate a xyz about Y - A prefered method is to use the functions about
        /// the axis points
        /// </summary>
        /// <param name="AngleDeg">Angle in degrees</param>
        /// <param name="Matrix">Matrix to rotate</param>
        public static void RotateMatrixAboutY(double AngleDeg, ref double[,] Matrix)
        {
            double Sn = MathEx.SinDeg(-AngleDeg);
            double Cs = MathEx.CosDeg(-AngleDeg);

            double[,] A = new double[4, 4];
            A[0, 0] = Cs;
            A[0, 1] = 0;
            A[0, 2] = Sn;
            A[0, 3] = 0;
            A[1, 0] = 0;
            A[1, 1] = 1;
            A[1, 2] = 0;
            A[1, 3] = 0;
            A[2, 0] = -Sn;
            A[2, 1] = 0;
            A[2, 2] = Cs;
            A[2, 3] = 0;
            A[3, 0] = 0;
            A[3, 1] = 0;
            A[3, 2] = 0;
            A[3, 3] = 1;

            Matrix = Matrixes.Multiply(Matrix, A);
        }

        /// <summary>
        /// Rotate a xyz about Z - A prefered method is to use the functions about
        /// the axis points
        /// </summary>
        /// <param name="AngleDeg">Angle in degrees</param>
        /// <param name="Matrix">Matrix to rotate</param>
        public static void RotateMatrixAboutZ(double AngleDeg, ref double[,] Matrix)
        {
            double Sn = MathEx.SinDeg(-AngleDeg);
            double Cs = MathEx.CosDeg(-AngleDeg);

            double[,] A = new double[4, 4];
            A[0, 0] = Cs;
            A[0, 1] = -Sn;
            A[0, 2] = 0;
            A[0, 3] = 0;
            A[1, 0] = Sn;
            A[1, 1] = Cs;
            A[1, 2] = 0;
            A[1, 3] = 0;
            A[2, 0] = 0;
            A[2, 1] = 0;
            A[2, 2] = 1;
            A[2, 3] = 0;
            A[3, 0] = 0;
            A[3, 1] = 0;
            A[3, 2] = 0;
            A[3, 3] = 1;

            Matrix = Matrixes.Multiply(Matrix, A);
        }

        /// <summary>
        /// Get the first non-convex point in a polygon
        /// </summary>
        /// <param name="Points">Points</param>
        /// <param name="FirstNonConvexIndex">Out parameter with th index of the first non-convex</param>
        public static void FirstNonConvexIndexInVector(xyz[] Points, out int FirstNonConvexIndex)
        {
            xyz P1, P2, P3;
            FirstNonConvexIndex = -1;

            for (int k = 0; k < Points.Length; k++)
            {

                P2 = Points[k];

                if (k == Points.Length - 1)
                {
                    P1 = Points[0];
                    P3 = Points[1];
                }
                else
                {
                    P1 = Points[k + 1];
                    P3 = (k == Points.Length - 2) ?
                        Points[0] : Points[k + 2];
                }

                // Tests the turn at Points[k] using the next two points. The local axis makes that
                // triangle's plane local XY.
                Axis Axis = AxisBuilder.Create(P1, P2, P3);

                if (Axis != null)
                {
                    P1 = Axis.ToLocal(P1);
                    P2 = Axis.ToLocal(P2);
                    P3 = Axis.ToLocal(P3);

                    xyz CP = (P2 - P1) * (P3 - P1);

                    // A vertex is non-convex when its turn sign in local z is opposite to the sign
                    // of the whole polygon's area in the same axis. The index returned is the
                    // first such k, and -1 if none is found or every triangle is degenerate.
                    if ((CP.z < 0.0 && AreaXY(FirstNonConvexIndexInVector_LocalPoints(
                                                                    Points, Axis)) > 0) ||
                        ((((P2 - P1) * (P3 - P1)).z > 0.0) &&
                                AreaXY(FirstNonConvexIndexInVector_LocalPoints(
                                                                    Points, Axis)) < 0))
                    {
                        FirstNonConvexIndex = k;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Polygon area in XY axis
        /// </summary>
        /// <param name="Points">Points of the polygon</param>
        /// <returns>Area</returns>
        public static double AreaXY(xyz[] Points)
        {
            double Result = 0.0;

            int Limit = Points.Length == 2 ? 1 : Points.Length;

            for (int i = 0, j; i < Limit; i++)
            {
                j = i == Points.Length - 1 ? 0 : i + 1;
                // Same signed trapezoid sum as GravityCenterAndAreaXY, so counterclockwise loops
                // are positive and two points use only one edge.
                Result -= (Points[j].x - Points[i].x) * (Points[i].y + Points[j].y) / 2.0;
            }

            return Result;
        }

        /// <summary>
        /// Linear Interpolation
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="Magnitud"></param>
        /// <returns></returns>
        public static xyz LinearInterpolation(xyz P1, xyz P2, double Magnitud)
        {
            // Moves Magnitud units from P1 toward P2, as a distance rather than a fraction.
            return P1 + Magnitud * (P2 - P1).Unitary();
        }

        /// <summary>
        /// Distance between a point and a line in XY axis. In addition, the XY axis are changed
        /// to the axis defined with the line points and the point. This ensure up to 90do rotations
        /// in the XY axis
        /// </summary>
        /// <param name="p">Points</param>
        /// <param name="l1">Points of the line</param>
        /// <param name="l2">Points of the line</param>
        /// <returns>Distance</returns>
        public static double XYPlaneDistancePointAndLine(xyz p, xyz l1, xyz l2)
        {
            // Without a third point the axis orientation is left to AxisBuilder, and the local y
            // is returned signed.
            Axis Axis = AxisBuilder.Create(l1, l2);

            if (Axis == null)
            {
                return 0.0;
            }

            return Axis.ToLocal(p).y;
        }

        /// <summary>
        /// Calculates the Circumscription cuboid of the given points
        /// </summary>
        /// <param name="Points">Points</param>
        /// <param name="MinCorner">Minimum corner</param>
        /// <param name="MaxCorner">Maximum corner</param>
        public static void CircumscriptionCuboid(xyz[] Points, out xyz MinCorner,
                                                out xyz MaxCorner)
        {
            double Minx, Miny, Minz, Maxx, Maxy, Maxz;
            Minx = Points[0].x;
            Miny = Points[0].y;
            Minz = Points[0].z;

            Maxx = Points[0].x;
            Maxy = Points[0].y;
            Maxz = Points[0].z;

            for (int i = 1; i < Points.Length; i++)
            {
                Minx = Math.Min(Minx, Points[i].x);
                Miny = Math.Min(Miny, Points[i].y);
                Minz = Math.Min(Minz, Points[i].z);

                Maxx = Math.Max(Maxx, Points[i].x);
                Maxy = Math.Max(Maxy, Points[i].y);
                Maxz = Math.Max(Maxz, Points[i].z);
            }

            MinCorner = new xyz(Minx, Miny, Minz);
            MaxCorner = new xyz(Maxx, Maxy, Maxz);
        }

        /// <summary>
        /// Calculates the Circumscription Rectangle of a polygon.
        /// The result is in 2D
        /// </summary>
        /// <param name="Points">Points</param>
        /// <param name="Rectangle">Rectangle of the Circumscription</param>
        public static void CircumscriptionCuboid(xyz[] Points, out xyz[] Rectangle)
        {
            Rectangle = new xyz[4];

            Axis Axis = AxisBuilder.CreateForPolygon(Points);

            if (Axis == null)
            {
                return;
            }

            xyz[] A = new xyz[Points.Length];

            for (int i = 0; i < Points.Length; i++)
            {
                A[i] = Axis.ToLocal(Points[i]);
            }

            for (int i = 0; i <= 3; i++)
            {
                Rectangle[i] = A[0];
            }

            for (int i = 1; i < A.Length; i++)
            {
                Rectangle[0] = new xyz(Math.Min(Rectangle[0].x, A[i].x),
                                    Math.Min(Rectangle[0].y, A[i].y));
                Rectangle[1] = new xyz(Math.Max(Rectangle[1].x, A[i].x),
                                    Math.Min(Rectangle[1].y, A[i].y));
                Rectangle[2] = new xyz(Math.Max(Rectangle[2].x, A[i].x),
                                    Math.Max(Rectangle[2].y, A[i].y));
                Rectangle[3] = new xyz(Math.Min(Rectangle[3].x, A[i].x),
                                    Math.Max(Rectangle[3].y, A[i].y));
            }

            for (int i = 0; i <= 3; i++)
            {
                Rectangle[i] = Axis.ToGlobal(Rectangle[i]);
            }
        }

        /// <summary>
        /// Gets the normal as a perpendicular vector of a plane (sets of 3 points)
        /// </summary>
        /// <param name="Points">Points</param>
        /// <param name="Normal">Normal</param>
        /// <returns>True if can stabilish the normal</returns>
        public static bool Normal(xyz[] Points, out xyz Normal)
        {
            Axis Axis = AxisBuilder.CreateForPolygon(Points);

            if (Axis == null)
            {
                Normal = xyz.ZERO;
                return false;
            }
            // The local Z unit vector mapped to global axes without translation is the plane
            // normal.
            Normal = Axis.ToGlobal(xyz.UNITARY_Z, false);

            return true;
        }

        /// <summary>
        /// Calculates the component of a vector in other vector
        /// </summary>
        /// <param name="Vector1">Vector 1</param>
        /// <param name="Vector2">Vector 2</param> 
        /// <returns>Module of the Component vector</returns>
        public static double ComponentOfVector1InDirectionOfVector2(
                           xyz Vector1, xyz Vector2)
        {
            return Vector1.DotBy(Vector2) / Vector2.Length();
        }

        /// <summary>
        /// Offset Polygon in Weird XY
        /// </summary>
        /// <param name="Points"></param>
        /// <param name="Offset"></param>
        /// <returns></returns>
        public static xyz[][] PolygonOffset(xyz[] Points, double Offset)
        {

            TOffsetPolygon OffsetPolygon = new TOffsetPolygon(Points, Offset);
            xyz[][] Result = new xyz[OffsetPolygon.PolygonsCount][];

            for (int i = 0; i < OffsetPolygon.PolygonsCount; i++)
            {
                Result[i] = OffsetPolygon[i];
            }

            return Result;
        }

        /// <summary>
        /// Inertia calculation of a polygon
        /// </summary>
        /// <param name="Points">Closed polygon points</param>
        /// <param name="Iww"></param>
        /// <param name="Ivv"></param>
        /// <param name="Iwv"></param>
        public static void InertiasXY(xyz[] Points, out double Iww,
                                                    out double Ivv, out double Iwv)
        {
            Iww = 0;
            Ivv = 0;
            Iwv = 0;
            for (int i = 0; i < Points.Length; ++i)
            {
                double IwwL, IvvL, IwvL;

                InertiasXY_CalculateLineInertia(Points,
                                                i, out IwwL, out IvvL, out IwvL);

                Iww += IwwL;
                Ivv += IvvL;
                Iwv += IwvL;
            }
        }

        /// <summary>
        /// Inertia at gravity center
        /// </summary>
        /// <param name="Points"></param>
        /// <param name="Iww"></param>
        /// <param name="Ivv"></param>
        /// <param name="Iwv"></param>
        public static void InertiasAtGravityCenter(xyz[] Points, out double Iww,
                                                    out double Ivv, out double Iwv)
        {
            Iww = 0;
            Ivv = 0;
            Iwv = 0;

            double Area;
            xyz GravityCenter;

            GravityCenterAndArea(Points, out GravityCenter, out Area);

            Axis Axis = AxisBuilder.CreateForPolygon(Points);

            if (Axis == null)
            {
                return;
            }

            xyz[] PAxis = new xyz[Points.Length];

            for (int i = 0; i < Points.Length; ++i)
            {
                // Coordinates are taken relative to the gravity center, so the inertias come out
                // about centroidal axes lying in the polygon's plane.
                PAxis[i] = Axis.ToLocal(Points[i] - GravityCenter, false);
            }

            InertiasXY(PAxis, out Iww, out Ivv, out Iwv);
        }

        /// <summary>
        /// Lagrange Interpolation - Finds the z of a point within a polygon
        /// </summary>
        /// <param name="Points"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns>z at X and Y coordinates</returns>
        public static double LagrangeInterpolation(xyz[] Points, double X, double Y)
        {
            double Z, Dprd, Dsum;
            double[] dist = new double[Points.Length];

            // Determine the distance from the reference point (X, Y) to each of the given points.

            for (int i = 0; i < Points.Length; i++)
            {
                dist[i] = Math.Sqrt(Math.Pow(Points[i].x - X, 2.0) + Math.Pow(Points[i].y - Y, 2.0));
            }

            Z = 0;
            Dsum = 0;

            // Calculate each Dprd value and sum the total, Dsum.

            for (int i = 0; i < Points.Length; i++)
            {
                Dprd = 1;
                for (int j = 0; j < Points.Length; j++)
                {
                    if (i != j)
                    {
                        // The weight for point i is the product of squared distances to all other
                        // points. A query on point i therefore zeroes every other weight, and Z
                        // becomes exactly Points[i].z.
                        Dprd *= Math.Pow(dist[j], 2.0);
                    }
                }
                Z += Dprd * Points[i].z;
                Dsum += Dprd;
            }

            // Normalises the weights so that they sum to 1.
            Z /= Dsum;

            return Z;
        }

        /// <summary>
        /// Intersection between two planes - Percentage and points equals to 0
        /// </summary>
        /// <param name="NormalVector1">Normal vector of the plane 1</param>
        /// <param name="PointInPlane1">Point in the plane 1</param>
        /// <param name="NormalVector2">Normal vector of the plane 2</param>
        /// <param name="PointInPlane2">Point in the plane 2</param>
        /// <param name="IntersectionLineVector"></param>
        /// <param name="PointInIntersection"></param>
        /// <returns></returns>
        public static bool IntersectionBetweenTwoPlanes(xyz NormalVector1, xyz PointInPlane1,
                                    xyz NormalVector2, xyz PointInPlane2,
                                    out xyz IntersectionLineVector, out xyz PointInIntersection)
        {
            PointInIntersection = xyz.ZERO;
            // The vector product of the normals is the line direction; it is too short when the
            // planes are parallel.
            IntersectionLineVector = NormalVector1 * NormalVector2;

            if (IntersectionLineVector.Length() < 0.001745329)
            {
                return false;
            }
            else
            {
                // d1 and d2 are the plane constants in N·X = d.
                double d1 = NormalVector1.DotBy(PointInPlane1);
                double d2 = NormalVector2.DotBy(PointInPlane2);

                double y, x, z, component1, component2;

                // One coordinate is set to 0, chosen so that the intersection line has a non-zero
                // component along it. The line therefore crosses that coordinate plane, and the
                // 2x2 system is solvable.
                if (Math.Abs(IntersectionLineVector.z) < MathEx.ZERO)
                {
                    if (Math.Abs(IntersectionLineVector.y) < MathEx.ZERO)
                    {
                        IntersectionBetweenTwoPlanes_CalculateComponents(d1, d2,
                            NormalVector1.y, NormalVector1.z,
                            NormalVector2.y, NormalVector2.z,
                            out component1, out component2);

                        z = component1;
                        y = component2;
                        PointInIntersection = new xyz(0, y, z);
                        return true;
                    }
                    else
                    {
                        IntersectionBetweenTwoPlanes_CalculateComponents(d1, d2,
                            NormalVector1.x, NormalVector1.z,
                            NormalVector2.x, NormalVector2.z,
                            out component1, out component2);

                        z = component1;
                        x = component2;
                        PointInIntersection = new xyz(x, 0, z);
                        return true;
                    }
                }
                else
                {
                    IntersectionBetweenTwoPlanes_CalculateComponents(d1, d2,
                            NormalVector1.x, NormalVector1.y,
                            NormalVector2.x, NormalVector2.y,
                            out component1, out component2);

                    y = component1;
                    x = component2;
                    PointInIntersection = new xyz(x, y, 0);
                    return true;
                }
            }
        }

        /// <summary>
        /// Is the polygon convex? - Concave polygons are not allowed with this method
        /// </summary>
        /// <param name="Points">Point of the polygon</param>
        /// <returns></returns>
        public static bool IsConvexPolygon(xyz[] Points)
        {
            xyz? dir = new xyz?();

            for (int i = 0; i < Points.Length; ++i)
            {
                int j = (i == Points.Length - 1) ? 0 : i + 1;
                int k = (i == 0) ? Points.Length - 1 : i - 1;
                // The vertex normal is the unit vector product of its two edges. Every
                // non-degenerate vertex must give the same normal, so collinear vertices, whose
                // normal is zero, are ignored.
                xyz Uv = ((Points[j] - Points[i]) * (Points[k] - Points[i])).Unitary();

                if (!(Uv == xyz.ZERO))
                {
                    // The first non-degenerate vertex sets the reference orientation.
                    if (!dir.HasValue)
                        dir = Uv;
                    else
                        if (Uv != dir.Value)
                            return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Max length of a polygon (limits)
        /// </summary>
        /// <param name="Points"></param>
        /// <returns></returns>
        public static double MaxPolygonLength(xyz[] Points)
        {
            double Minx, Maxx, Miny, Maxy, Minz, Maxz;
            // The limits are the bounding box, and the result is its diagonal length. Empty input
            // gives 0.
            Limits(Points, out Minx, out Maxx, out Miny, out Maxy, out Minz, out Maxz);
            return new xyz(Minx, Miny, Minz).DistanceToPoint(new xyz(Maxx, Maxy, Maxz));
        }

        /// <summary>
        /// Projects a point over a line between an origin and a vector
        /// </summary>
        /// <returns></returns>
        public static double ProjectingPointOverVector(xyz Origin, xyz Vector, xyz Point)
        {
            xyz OToPointVector = Point - Origin;
            double OToPointTModule = OToPointVector.Length();

            // A point at Origin has no direction, so its projection is 0.
            if (Math.Abs(OToPointTModule) < MathEx.ZERO)
            {
                return 0.0;
            }

            // |v|·cos(angle) is the signed scalar projection onto Vector. A point behind Origin
            // gives a negative value.
            return OToPointVector.Length() *
                   Math.Cos(AngleBetweenVectors(Vector, OToPointVector)); 
        }

        /// <summary>
        /// Are the polygons intersected?
        /// </summary>
        /// <param name="Polygon1"></param>
        /// <param name="Polygon2"></param>
        /// <param name="ExcludeContour"></param>
        /// <param name="Tolerance"></param>
        /// <returns></returns>
        public static bool ArePolygonsIntersect(xyz[] Polygon1, xyz[] Polygon2,
                                    bool ExcludeContour, double Tolerance)
        {
            for (int i = 0; i < Polygon1.Length; i++)
            {
                if (ArePolygonsIntersect_Intersect(
                                    Polygon1, Polygon2,
                                    ArePolygonsIntersect_GetClosedPoint(i, Polygon1),
                                    ArePolygonsIntersect_GetClosedPoint(i + 1, Polygon1),
                                    Tolerance))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares 2 points.
        /// </summary>
        /// <param name="A">First point.</param>
        /// <param name="B">Second point.</param>
        /// <returns>0 if the points are the same,
        /// 1 if A &gt; B, or -1 if A &lt; B.</returns>
        public static int Compare(xyz A, xyz B)
        {
            // Check X, Y, and Z

            if (A.x - B.x > MathEx.ZERO) return 1;
            if (B.x - A.x > MathEx.ZERO) return -1;
            if (A.y - B.y > MathEx.ZERO) return 1;
            if (B.y - A.y > MathEx.ZERO) return -1;
            if (A.z - B.z > MathEx.ZERO) return 1;
            if (B.z - A.z > MathEx.ZERO) return -1;

            return 0;
        }

        /// <summary>
        /// Verify if a line is vertical or not
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <returns></returns>
        public static bool IsVertical(xyz P1, xyz P2)
        {
            double Module = P1.DistanceToPoint(P2);
            // Vertical here means in the XY sense: |dy| exceeds 75% of the length. For example,
            // (0,0)-(0,1) is vertical and (0,0)-(1,1), with a ratio of about 0.707, is not.
            return Math.Abs(P1.y - P2.y) > Module * 0.75;
        }

        /// <summary>
        /// Triangulates a polygon with a concave point
        /// </summary>
        /// <param name="Points"></param>
        /// <returns></returns>
        public static xyz[,] Triangulate(xyz[] Points)
        {

            if (Points.Length < 3)
            {
                return null;
            }

            // A fan from Points[0] gives n - 2 triangles. This matches the polygon only when every
            // fan diagonal lies inside it.
            xyz[,] Result = new xyz[Points.Length - 2, 3];

            for (int i = 0; i < Points.Length - 2; i++)
            {
                Result[i, 0] = Points[0];
                Result[i, 1] = Points[i + 1];
                Result[i, 2] = Points[i + 2];
            }

            return Result;
        }

        /// <summary>
        /// Zero line
        /// </summary>
        public static Line ZEROLINE = new Line(xyz.ZERO, xyz.ZERO);

        #endregion Functions
    }
}
