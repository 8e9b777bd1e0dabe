/*
 * Generates points along an elliptical arc from a fixed lookup table with 36 divisions per turn.
 * It adds interpolated end points where the arc's ends fall between table entries. Angles are
 * turned into ellipse parameters, clamped to [0, 360] and scaled to fractional table indices
 * before the walk.
 */
using System;
using System.Collections.Generic;

namespace MathExtensions.XYZ
{
	public static class EllipsePoints
	{
		private const int GFX_MAX_CIRCLE_DIVS = 36;

		/// <summary>
		/// Has 37 entries so that rounding up an index just below 36 stays in range; the wrapping
		/// walk also uses index 36.
		/// </summary>
		private static double[] GFX_SIN = new double[37]
		{
			0.0, 0.17365, 0.34202, 0.5, 0.64279, 0.76604, 0.86603, 0.93969, 0.98481, 1.0,
			0.98481, 0.93969, 0.86603, 0.76604, 0.64279, 0.5, 0.34202, 0.17365, 0.0, -0.17365,
			-0.34202, -0.5, -0.64279, -0.76604, -0.86603, -0.93969, -0.98481, -1.0, -0.98481, -0.93969,
			-0.86603, -0.76604, -0.64279, -0.5, -0.34202, -0.17365, 0.0
		};

		private static double[] GFX_COS = new double[37]
		{
			1.0, 0.98481, 0.93969, 0.86603, 0.76604, 0.64279, 0.5, 0.34202, 0.17365, 0.0,
			-0.17365, -0.34202, -0.5, -0.64279, -0.76604, -0.86603, -0.93969, -0.98481, -1.0, -0.98481,
			-0.93969, -0.86603, -0.76604, -0.64279, -0.5, -0.34202, -0.17365, 0.0, 0.17365, 0.34202,
			0.5, 0.64279, 0.76604, 0.86603, 0.93969, 0.98481, 1.0
		};

		/// <summary>
		/// Convert.ToInt32 rounds to nearest with ties to even, so whole turns are removed by
		/// rounding. For example, -90 gives 270, 540 gives 180, and 200 gives -160 and then 200. A
		/// value at 360 is returned unchanged, so a full-turn end keeps index 36.
		/// </summary>
		private static double ClampAngleTo360(double Angle)
		{
			if (Math.Abs(Angle - 360.0) < MathEx.ZERO)
			{
				return Angle;
			}
			double clamped = Angle - Convert.ToInt32(Angle / 360.0) * 360.0;
			if (clamped < 0.0)
			{
				clamped += 360.0;
			}
			return clamped;
		}

		/// <summary>
		/// Interpolates linearly between the table entries at the floor and ceiling of the
		/// fractional index, scaled by the absolute radii.
		/// </summary>
		private static xyz InterpolateAngle(double AngleIndex, double RadiusX, double RadiusY)
		{
			return new xyz(Math.Abs(RadiusX) * (GFX_COS[MathEx.Ceil(AngleIndex)] - GFX_COS[MathEx.Floor(AngleIndex)]) * (AngleIndex - Math.Floor(AngleIndex)) + Math.Abs(RadiusX) * GFX_COS[MathEx.Floor(AngleIndex)], Math.Abs(RadiusY) * (GFX_SIN[MathEx.Ceil(AngleIndex)] - GFX_SIN[MathEx.Floor(AngleIndex)]) * (AngleIndex - Math.Floor(AngleIndex)) + Math.Abs(RadiusY) * GFX_SIN[MathEx.Floor(AngleIndex)]);
		}

		/// <summary>
		/// Atan2 of (Rx·sin a, Ry·cos a) gives the ellipse parameter whose point lies at polar
		/// angle a for positive radii. Example with equal radii from 45 to 65 degrees: the indices
		/// are 4.5 and 6.5, giving an interpolated start, entries 5 and 6, and an interpolated end.
		/// From 355 to 25 degrees the indices are 35.5 and 2.5, and the wrapping loop adds entries
		/// 36, 1 and 2 between the interpolated ends.
		/// </summary>
		public static xyz[] Points(double RadiusX, double RadiusY, double InitialAngle, double FinalAngle)
		{
			List<xyz> list = new List<xyz>();
			double initialIndex = MathEx.RadToDeg(Math.Atan2(RadiusX * MathEx.SinDeg(InitialAngle), RadiusY * MathEx.CosDeg(InitialAngle)));
			double finalIndex = MathEx.RadToDeg(Math.Atan2(RadiusX * MathEx.SinDeg(FinalAngle), RadiusY * MathEx.CosDeg(FinalAngle)));
			initialIndex = ClampAngleTo360(initialIndex) / 360.0 * GFX_MAX_CIRCLE_DIVS;
			finalIndex = ClampAngleTo360(finalIndex) / 360.0 * GFX_MAX_CIRCLE_DIVS;
			if (Math.Abs(initialIndex - Math.Ceiling(initialIndex)) > MathEx.ZERO)
			{
				list.Add(InterpolateAngle(initialIndex, RadiusX, RadiusY));
			}
			int index;
			if (initialIndex < finalIndex)
			{
				for (int i = MathEx.Ceil(initialIndex); i <= MathEx.Floor(finalIndex); i++)
				{
					index = ((i <= GFX_MAX_CIRCLE_DIVS) ? i : (i - GFX_MAX_CIRCLE_DIVS));
					list.Add(new xyz(Math.Abs(RadiusX) * GFX_COS[index], Math.Abs(RadiusY) * GFX_SIN[index]));
				}
			}
			else
			{
				// When the final index is at or below the initial one, the table is walked
				// upward through 360 and wraps back to the start.
				for (int i = MathEx.Ceil(initialIndex); i <= MathEx.Floor(finalIndex) + GFX_MAX_CIRCLE_DIVS; i++)
				{
					index = ((i <= GFX_MAX_CIRCLE_DIVS) ? i : (i - GFX_MAX_CIRCLE_DIVS));
					list.Add(new xyz(Math.Abs(RadiusX) * GFX_COS[index], Math.Abs(RadiusY) * GFX_SIN[index]));
				}
			}
			if (Math.Abs(finalIndex - Math.Floor(finalIndex)) > MathEx.ZERO)
			{
				list.Add(InterpolateAngle(finalIndex, RadiusX, RadiusY));
			}
			return list.ToArray();
		}
	}
}
