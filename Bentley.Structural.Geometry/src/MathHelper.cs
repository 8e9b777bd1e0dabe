using System;
using Bentley.GeometryNET.Common;

namespace Bentley.Structural.Geometry
{
	/// <summary>
	/// Static class with useful math methods.
	/// </summary>
	public static class MathHelper
	{
		/// <summary>
		/// Returns true if the second argument is between first and third in ascending or descending order.
		/// </summary>
		/// <param name="a">First number</param>
		/// <param name="b">Second number</param>
		/// <param name="c">Third number</param>
		/// <returns>True if b is between a and c</returns>
		public static bool Between(double a, double b, double c)
		{
			return (a <= b && b <= c) || (a >= b && b >= c);
		}

		/// <summary>
		/// Returns the square.
		/// </summary>
		/// <param name="value">Value to square</param>
		/// <returns>Square of the value</returns>
		public static double Sqr(double value)
		{
			return value * value;
		}

		/// <summary>
		/// Normalizes angle to the interval between 0 and 2*PI.
		/// </summary>
		/// <param name="angle">Input angle</param>
		/// <returns>Normalized angle</returns>
		public static double NormalizeAngle(double angle)
		{
			double normalizedAngle;
			if (angle >= 0.0)
			{
				// Values already in [0, 2*PI) come back unchanged, skipping the modulo.
				if (angle < 2 * Math.PI)
				{
					normalizedAngle = angle;
				}
				else
				{
					normalizedAngle = angle%(2 * Math.PI);
				}
			}
			else
			{
				if (angle >= -2 * Math.PI)
				{
					// For -PI/2 this gives 3*PI/2; the modulo maps exactly -2*PI to 0 instead of
					// 2*PI.
					normalizedAngle = (angle + 2*Math.PI) % (2*Math.PI);
				}
				else
				{
					// C# % keeps the dividend's sign, so -5*PI/2 % 2*PI is -PI/2 and adding 2*PI
					// gives 3*PI/2.
					normalizedAngle = (angle%(2*Math.PI) + 2*Math.PI);
				}
			}
			return normalizedAngle;
		}

		/// <summary>
		/// Returns true if given angle is between start angle and start angle + sweep angle.
		/// </summary>
		/// <param name="startAngle">Start angle</param>
		/// <param name="sweepAngle">Sweep angle</param>
		/// <param name="testAngle">Tested angle</param>
		/// <returns>True if testAngle is between startAngle and startAngle + sweepAngle</returns>
		public static bool AngleInSweep(double startAngle, double sweepAngle, double testAngle)
		{
			// calculate angles
			double endAngle = startAngle + sweepAngle;
			// if sweep angle is positive
			if (sweepAngle >= 0.0)
			{
				// Test angles behind the start are moved one turn forward, so start 3*PI/2, sweep
				// PI and test PI/4 becomes 9*PI/4, which is within the end of 5*PI/2. Only one
				// turn is added, so inputs are expected to be roughly within one turn of the
				// start.
				if (testAngle < startAngle)
				{
					testAngle = testAngle + 2 * Math.PI;
				}
				return testAngle <= endAngle;
			}
				// angle in negative sweep
			else
			{
				// Mirror of the positive case: test angles ahead of the start are moved one turn
				// back before comparing against the lower end.
				if (testAngle > startAngle)
				{
					testAngle = testAngle - 2 * Math.PI;
				}
				return testAngle >= endAngle;
			}
		}

        /// <summary>
        /// Returns fraction of the arc at which is the test angle.
        /// </summary>
        /// <remarks>
        /// This function deals with angle overlapping (early and later). 
        /// Similar as in AngleInSweep, but this returns ratio.
        /// </remarks>
        /// <param name="startAngle">Start angle</param>
        /// <param name="sweepAngle">Sweep angle</param>
        /// <param name="testAngle">Tested angle</param>
        /// <returns>Fraction of the ellipse at which the angle projects</returns>
	    public static double SweepAngleRatio(double startAngle, double sweepAngle, double testAngle)
	    {
            // check sweep
            if (sweepAngle == 0.0)
            {
                // Dividing by a zero sweep would give infinity or NaN, so this case is rejected
                // first.
                ExceptionHelper.ThrowInvalidOperation("Cannot calculate ratio for zero sweep angle");
            }

            // calculate normalized difference
            double normalized = NormalizeAngle(testAngle - startAngle);

            // shifted angle for angles in the later interval
            double shifted = normalized - 2*Math.PI;

            // calculate ratios
            double ratioNormalized = normalized/sweepAngle; // fine for increasing sweeps and also for early angles for decreasing sweeps
            // The difference is tried both as its [0, 2*PI) value and one turn lower, so angles on
            // either side of the arc give a candidate ratio.
            double ratioShifted = shifted/sweepAngle; // fine for later angles for decreasing sweeps
  
            // get max and min
            double ratioMax = Math.Max(ratioNormalized, ratioShifted);
            // For start 0, sweep PI and test -PI/4 the ratios are 7/4 and -1/4; 7/4 overshoots by
            // 3/4 and -1/4 undershoots by 1/4, so the nearer overflow, -1/4, is returned.
            double ratioMin = Math.Min(ratioNormalized, ratioShifted);

            // first check half (these are regular for increasing sweep)
            if (ratioMax <= 1.0)
            {
                // return positive value
                return ratioMax;
            }
            // compare overlap
            else if (ratioMax - 1 < 0.0 - ratioMin)
            {
                // return overlap for increasing sweep
                return ratioMax;
            }
            else
            {
                // overlap for decreasing sweep (return negative in this case)
                return ratioMin;
            }
	    }

        /// <summary>
        /// Returns true if the angles are equal within given dot product tolerance.
        /// </summary>
        /// <remarks>
        /// If you want to compare angles in degrees, convert them to radians first.
        /// Dot product tolerance should be between 0 and 1.
        /// </remarks>
        /// <param name="angle1">First angle</param>
        /// <param name="angle2">Second angle</param>
        /// <param name="dotProductTolerance">Angle difference tolerance</param>
        /// <returns>True if angles are equal within tolerance</returns>
		public static bool AngleEquals(double angle1, double angle2, double dotProductTolerance)
		{
			// The tolerance is measured against 1 - cos(angle1 - angle2), which lies between 0 and
			// 2.
			if (dotProductTolerance > 1.0 || dotProductTolerance < 0.0)
			{
				ExceptionHelper.ThrowArgumentInvalid("dotProductTolerance",
				                                     "DotProductTolerance must be between 0 and 1.");
			}
			// use dot product to distinguish if angles are difference
			// in this version the vectors are saved as sin and cos because it follows computer representation
			// alternatively we could pass vectors instead of angles
			double dotProduct = Math.Sin(angle1)*Math.Sin(angle2) + Math.Cos(angle1)*Math.Cos(angle2);
			// two vectors have identical direction if the dot product is close to unity
			// we chose relative tolerance to do so: distance is 1 - dotProduct
			return Math.Abs(1 - dotProduct) <= dotProductTolerance;
		}

		/// <summary>
		/// Returns true if the doubles are equal within absolute tolerance.
		/// </summary>
		/// <param name="value1">First value</param>
		/// <param name="value2">Second value</param>
		/// <param name="absoluteTolerance">Tolerance</param>
		/// <returns>True if the values are equal within the given limit</returns>
		public static bool DoubleEquals(double value1, double value2, double absoluteTolerance)
		{
			return (Math.Abs(value1 - value2) <= absoluteTolerance);
		}

		/// <summary>
		/// Returns signed area of a triangle given by three points.
		/// </summary>
		/// <param name="pointA">First point</param>
		/// <param name="pointB">Second point</param>
		/// <param name="pointC">Third point</param>
		/// <returns>Signed area of the triangle</returns>
		public static double ThreePointSignedArea(Point2D pointA, Point2D pointB, Point2D pointC)
		{
			// extract coordinates
			double ax = pointA.X;
			// The doubled signed area is the cross product of AB and AC; it is positive when A, B,
			// C run counterclockwise and zero when they are collinear.
			double ay = pointA.Y;
			double bx = pointB.X;
			double by = pointB.Y;
			double cx = pointC.X;
			double cy = pointC.Y;
			// calculate area
			double result = (bx - ax) * (cy - ay) - (cx - ax) * (by - ay);
			// return half of it (area of a triangle)
			return result/2.0;
		}

		/// <summary>
		/// Returns true when the two infinite lines have intersection, and store the intersection coordinate (x,y).
		/// Use start and end points of the line segments to calculate the interX and interY.
		/// </summary>
		/// <param name="a0x">Line A start point x coordinate</param>
		/// <param name="a0y">Line A start point y coordinate</param>
		/// <param name="a1x">Line A end point x coordinate</param>
		/// <param name="a1y">Line A end point y coordinate</param>
		/// <param name="b0x">Line B start point x coordinate</param>
		/// <param name="b0y">Line B start point y coordinate</param>
		/// <param name="b1x">Line B end point x coordinate</param>
		/// <param name="b1y">Line B end point y coordinate</param>
		/// <param name="interX">Intersection point x coordinate</param>
		/// <param name="interY">Intersection point y coordinate</param>
		/// <returns>True if the lines are not parallel</returns>
		public static bool InfiniteLineIntersection(double a0x, double a0y, double a1x, double a1y,
													double b0x, double b0y, double b1x, double b1y, out double interX, out double interY)
		{
			double ax = a1x - a0x;
			double ay = a1y - a0y;
			double by = b1y - b0y;
			// The determinant of the two direction vectors; exactly zero means parallel or
			// degenerate lines, with no tolerance.
			double denominator = a0x * by - a1x * by + b1x * ay - b0x * ay;
			if (denominator == 0.0)
			{
				interX = 0.0;
				interY = 0.0;
				return false;
			}
			// s1 / denominator is the parameter along line A; exact 0 or 1 are returned as the
			// stored endpoints so shared vertices come back without rounding.
			double s1 = a0x * by + b0x * (a0y - b1y) + b1x * (b0y - a0y);
			if (s1 == 0.0)
			{
				interX = a0x;
				interY = a0y;
				return true;
			}
			if (s1 == denominator)
			{
				interX = a1x;
				interY = a1y;
				return true;
			}
			double s1Fraction = s1/denominator;
			// s2 measures the position along line B; exact ends snap to B's endpoints, but only
			// when A's parameter was not already at 0 or 1.
			double s2 = -(a0x * (b0y - a1y) + a1x * (a0y - b0y) + b0x * ay);
			if (s2 == 0.0)
			{
				interX = b0x;
				interY = b0y;
				return true;
			}
			if (s2 == denominator)
			{
				interX = b1x;
				interY = b1y;
				return true;
			}
			// The general point is taken along line A, e.g. a fraction of 0.5 on A from (0,0) to
			// (2,0) gives (1,0).
			interX = a0x + s1Fraction*ax;
			interY = a0y + s1Fraction*ay;
			return true;
		}
    }
}
