using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// This tools permits rounding of values to a given incremental value, normally used for span ratio values
	/// </summary>
	public class SpanRatioTools
	{
		/// <summary>
		/// The increment is 2^-20, a power of two, so multiples of it are exact in a double and
		/// snapped ratios compare equal with ==.
		/// </summary>
		private static readonly double snapValue = 0.00000095367431640625; // (1/1024)/1024 = (1/2^10)^2

		public static double SnapValue { get => snapValue; }

		public static double SnapSpanRatio(double spanRatio)
		{
			// Rounds half up to the nearest multiple; for example 0.3 / 2^-20 is about 314572.8,
			// which rounds to 314573, giving 314573 * 2^-20.
			return Math.Floor((spanRatio / snapValue) + 0.5) * snapValue;
		}

		public static double SnapSpanRatioUp(double spanRatio)
		{
			// Rounds up to the next multiple; a value already on a multiple is returned unchanged.
			return Math.Ceiling(spanRatio / snapValue) * snapValue;
		}

		public static double SnapSpanRatioDown(double spanRatio)
		{
			// Rounds down to the previous multiple; negative ratios move further from zero.
			return Math.Floor(spanRatio / snapValue) * snapValue;
		}

		/// <summary>
		/// Calculate start and end indexes in given ratio list that bound the given ratio. This is useful for interpolation
		/// </summary>
		/// <param name="spanRatioList"></param>
		/// <param name="spanRatio"></param>
		/// <param name="endRegionTolerance"></param>
		/// <param name="startIndex"></param>
		/// <param name="endIndex"></param>
		public static void CalcBoundingIndexesForRatio(IEnumerable<double> spanRatioList, double spanRatio,
			double endRegionTolerance, out int startIndex, out int endIndex)
		{
			// First and Last assume the list is sorted ascending and not empty; an empty list
			// throws from First.
			if (spanRatio < spanRatioList.First() || spanRatio > spanRatioList.Last())
			{
				// A ratio just outside the range but within the tolerance of an end is clamped to
				// that end, and both indexes point at it.
				if (spanRatio.ToleranceEquals(spanRatioList.First(), endRegionTolerance))
				{
					startIndex = 0;
					endIndex = 0;
					return;
				}

				if (spanRatio.ToleranceEquals(spanRatioList.Last(), endRegionTolerance))
				{
					startIndex = spanRatioList.Count() - 1;
					endIndex = spanRatioList.Count() - 1;
					return;
				}

				// Anything further outside the range than the tolerance is rejected.
				throw new Exception("span ratio outside valid range in SpanRatioTools::CalcBoundingIndexesForRatio()");
			}

			// When the ratio equals a stored value, both bounds are that value and the two indexes
			// are equal.
			var startRatio = spanRatioList.Last(x => x <= spanRatio);
			var endRatio = spanRatioList.First(x => x >= spanRatio);

			var tmpList = spanRatioList.ToList();
			// IndexOf returns the first match, so with duplicate ratios both indexes point at the
			// first copy.
			startIndex = tmpList.IndexOf(startRatio);
			endIndex = tmpList.IndexOf(endRatio);

		}

		public static void CalcSnappedSpanRatio(double frameRatio, out int spanNum, out double spanRatio)
		{
			// The integer part of the frame ratio is the span number; for example 2.25 gives span
			// 2 and an in-span ratio of 0.25.
			spanNum = (int)Math.Floor((double)frameRatio);
			var unsnappedSpanRatio = frameRatio - spanNum;
			spanRatio = SnapSpanRatio(unsnappedSpanRatio);

			// check for 1.0 roundoff st. spanRatio = SnapSpanRatio(0.99999999...) = 0 for end of previous span and increment span num if needed
			if (spanRatio == 0.0 && spanNum > 0)
			{
				--spanNum;
				spanRatio = 1.0;
			}
		}
	}
}
