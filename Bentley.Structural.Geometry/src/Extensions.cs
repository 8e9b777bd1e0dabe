/*
 * Extension helpers: a cast-copy from any non-generic sequence to a typed list, in-place duplicate
 * removal for lists, a comparison and a midpoint for DRange3d, and boundary-type tests for
 * CurveVector regions. Each works only on the values passed in and keeps no state.
 */
using Bentley.GeometryNET;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Bentley.Structural.Geometry
{
    public static class Extensions
    {
        #region *** IEnumerable<T>

        /// <summary>
        /// Copies the items of this <code>IEnumerable&lt;TSource&gt;</code> sequence to a <code>List&lt;TResult&gt;</code>,
        /// assuming that each item of the source (TSource) can be cast to the resulting type (TResult).
        /// </summary>
        /// <typeparam name="TResult">The item type of the destination <code>List&lt;TResult&gt;</code>.</typeparam>
        /// <param name="self">The source (enumerable) items.</param>
        /// <returns>A list with the source items.</returns>
        public static List<TResult> CastToList<TResult>(this System.Collections.IEnumerable self)
        {
            List<TResult> result = new List<TResult>();
            foreach (object item in self)
            {
                // An item that cannot be cast to TResult throws here, and the partly filled list
                // is never returned.
                result.Add((TResult)item);
            }

            return result;
        }

        #endregion

        #region *** List<T>

        /// <summary>
        /// Keeps the first occurrence of each value and removes later ones, comparing with
        /// object.Equals in O(n²) time. Walking from the end means a removal never shifts an item
        /// still to be checked. Example: [a, b, a, c, b] loses index 4, then index 2, giving [a, b,
        /// c].
        /// </summary>
        public static void RemoveDuplicates<T>(this List<T> list)
        {
            int count = list.Count;

            for (int checkIndex = count - 1; checkIndex > 0; checkIndex--)
            {
                T checkItem = list[checkIndex];
                for (int againstIndex = 0; againstIndex < checkIndex; againstIndex++)
                {
                    T againstItem = list[againstIndex];
                    if (object.Equals(checkItem, againstItem))
                    {
                        list.RemoveAt(checkIndex);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Collapses runs of equal neighbours to one item, so [a, a, a, b] becomes [a, b], while
        /// equal values that are not adjacent stay. Removing at checkIndex leaves the lower indices
        /// still to be compared unchanged.
        /// </summary>
        public static void RemoveAdjacentDuplicates<T>(this List<T> list)
        {
            int count = list.Count;

            for (int checkIndex = count - 1; checkIndex > 0; checkIndex--)
            {
                int againstIndex = checkIndex - 1;

                T checkItem = list[checkIndex];
                T againstItem = list[againstIndex];
                if (object.Equals(checkItem, againstItem))
                {
                    list.RemoveAt(checkIndex);
                }
            }
        }

        #endregion

        #region *** DRange3d

        public static bool Equals(this DRange3d range, ref DRange3d other)
        {
            // Both corners must match exactly; no tolerance is applied.
            return range.High == other.High && range.Low == other.Low;
        }

        public static DPoint3d Center(this DRange3d range)
        {
            // Midpoint of the two corners: low (0, 0, 0) and high (4, 2, 6) give (2, 1, 3).
            return (range.High + range.Low) * 0.5;
        }

        #endregion

        #region *** CurveVector

        public static bool IsRegion(this CurveVector vector)
        {
            switch (vector.GetBoundaryType())
            {
                case CurveVector.BoundaryType.Outer:
                case CurveVector.BoundaryType.ParityRegion:
                case CurveVector.BoundaryType.UnionRegion:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Unlike IsRegion, this excludes union regions, whose children can be separate areas.
        /// </summary>
        public static bool IsSingleContiguousRegion(this CurveVector vector)
        {
            switch (vector.GetBoundaryType())
            {
                case CurveVector.BoundaryType.Outer:
                case CurveVector.BoundaryType.ParityRegion:
                    return true;
                default:
                    return false;
            }
        }


        #endregion

    }

}
