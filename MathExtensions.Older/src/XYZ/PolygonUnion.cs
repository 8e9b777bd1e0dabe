/*
 * Builds the outline of the union of two planar polygons given as xyz arrays. The constructor
 * removes collinear vertices. Union first settles the trivial cases, then SegmentPolygon adds
 * every edge crossing to both outlines. CreatePolygons picks a start vertex that is extreme across
 * both shapes. A walk then follows one outline and switches to the other at shared points where
 * the other's next edge runs outside. The result has its collinear points removed again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MathExtensions.XYZ
{
	class PolygonUnion
	{
		/// <summary>
		/// Sorts in ascending order and treats values within MathEx.ZERO as the same key, so
		/// near-identical distances along an edge collapse into one entry.
		/// </summary>
		private class CompareDouble : IComparer<double>
		{
			#region IComparer<double> Members

			public int Compare(double x, double y)
			{
				if ( Math.Abs(x - y) < MathEx.ZERO)
					return 0;
				else if (x > y)
					return 1;
				else
					return -1;
			}

			#endregion
		}

		/// <summary>
		/// These cleaned copies are the only inputs Union reads.
		/// </summary>
		private MathExtensions.XYZ.xyz[] FPolygon1;
		private MathExtensions.XYZ.xyz[] FPolygon2;

		public PolygonUnion(MathExtensions.XYZ.xyz[] Polygon1, MathExtensions.XYZ.xyz[] Polygon2)
		{
			FPolygon1 = DeleteCollinearPoints(Polygon1);
			FPolygon2 = DeleteCollinearPoints(Polygon2);
		}

		private Polygon CreatePolygon(xyz[] Points)
		{
			Polygon result = new Polygon();
			for (int i = 0; i < Points.Length; i++)
				result.AddNode(Points[i]);

			return result;
		}

		/// <summary>
		/// Poly1 is always built from the array that owns the start vertex, so Index is valid for
		/// it; the two arrays swap roles when the start comes from the second one.
		/// </summary>
		private void CreatePolygons(xyz[] PointArray1, xyz[] PointArray2,
				out Polygon Poly1, out Polygon Poly2, out Node InitialNode)
		{
			int Index;
			bool IsFirstPolygonNode;
			
			CalculateExtremeNodeIndexesInTwoPolygons(PointArray1, PointArray2, out Index, out IsFirstPolygonNode);

			if (IsFirstPolygonNode)
			{
				Poly1 = CreatePolygon(PointArray1);
				Poly2 = CreatePolygon(PointArray2);

				InitialNode = Poly1[Index];
			}
			else
			{
				Poly1 = CreatePolygon(PointArray2);
				Poly2 = CreatePolygon(PointArray1);

				InitialNode = Poly1[Index];
			}
		}
	
		private bool IsPolygon1InsidePolygon2(xyz[] Polygon1, xyz[] Polygon2)
		{
			bool result = false;
			// Every vertex is tested. Boundary points do not count as
			// inside.
			for (int i = 0; i < Polygon1.Length; i++)
			{
				if (!(MathXYZ.IsPointInPolygonExcludingContours(Polygon1[i], Polygon2, true, MathEx.ZERO))) return result;
			}
			result = true;

			return result;
		}

		/// <summary>
		/// Maps index Length back to 0 so the last edge closes on vertex 0; any other index passes
		/// through.
		/// </summary>
		public int ArePolygonsIntersecting_CloseNode(xyz[] Polygon, int index)
		{
			int result = index;
			if (index == Polygon.Length) result = 0;
			return result;
		}

		private bool ArePolygonsIntersecting(xyz[] Polygon1, xyz[] Polygon2)
		{
			bool result = true;

			// Returns true at the first edge pair that MathXYZ.Intersection reports, checking
			// every edge against every edge.
			for (int i = 0; i < Polygon1.Length; i++)
			{
				for (int j = 0; j < Polygon2.Length; j++)
				{
					xyz result1;
					if (MathXYZ.Intersection(Polygon1[i], Polygon1[ArePolygonsIntersecting_CloseNode(Polygon1, i + 1)], 
							Polygon2[j], Polygon2[ArePolygonsIntersecting_CloseNode(Polygon2, j + 1)], true, out result1))
						return result;
				}
			}
			result = false;

			return result;
		}

		private void SwapPolygons(ref Polygon Polygon1, ref Polygon Polygon2)
		{
			Polygon Temp = Polygon1;
			Polygon1 = Polygon2;
			Polygon2 = Temp;
		}

		/// <summary>
		/// Wraps one lap only: for 4 points, 4 becomes 0 and -1 becomes 3.
		/// </summary>
		public int DeleteCollinearPoints_GetAnchorIndex(xyz[] Points, int AnchorIndex)
		{
			int result;

			if (AnchorIndex > Points.Length - 1)
				result = AnchorIndex - Points.Length;
			else
				result = AnchorIndex;

			if (AnchorIndex == -1)
				result = Points.Length - 1;


			return result;
		}

		private xyz[] DeleteCollinearPoints(xyz[] Points)
		{
			xyz[] result = null;
			List<xyz> PointsList = new List<xyz>();
			int i;

			for (i = 0; i < Points.Length; i ++)
			{
				// A vertex is dropped when PointWithinLine puts it on the segment between its
				// input neighbours, not its kept neighbours. A square with an extra midpoint on
				// one side loses only that midpoint.
				if (!MathXYZ.PointWithinLine(Points[this.DeleteCollinearPoints_GetAnchorIndex(Points, i)],
						Points[this.DeleteCollinearPoints_GetAnchorIndex(Points, i - 1)],
						Points[this.DeleteCollinearPoints_GetAnchorIndex(Points, i + 1)])) PointsList.Add(Points[i]);
			}

			result = new xyz[PointsList.Count];
			for (i = 0; i < PointsList.Count; i++)
				result[i] = PointsList[i];

			return result;
		}

		/// <summary>
		/// Strict comparisons keep the first index on ties; an empty array leaves all four at 0.
		/// </summary>
		private void CalculateExtremeNodesIndexesInPolygon(xyz[] Polygon, out int MinxIndex, out int MaxxIndex, out int MinyIndex, out int MaxyIndex)
		{
			MinxIndex = 0;
			MaxxIndex = 0;
			MinyIndex = 0;
			MaxyIndex = 0;

			int i;

			for (i = 1; i < Polygon.Length; i++)
			{
				if (Polygon[i].x < Polygon[MinxIndex].x) MinxIndex = i;
			}
			for (i = 1; i < Polygon.Length; i++)
			{
				if (Polygon[i].x > Polygon[MaxxIndex].x) MaxxIndex = i;
			}
			for (i = 1; i < Polygon.Length; i++)
			{
				if (Polygon[i].y < Polygon[MinyIndex].y) MinyIndex = i;
			}
			for (i = 1; i < Polygon.Length; i++)
			{
				if (Polygon[i].y > Polygon[MaxyIndex].y) MaxyIndex = i;
			}
		}

		private void CalculateExtremeNodeIndexesInTwoPolygons(xyz[] Polygon1, xyz[] Polygon2, out int Index, out bool IsFirstPolygonNode)
		{
			IsFirstPolygonNode = true;
			Index = 0;
			int Polygon1MinxIndex;
			int Polygon1MaxxIndex;
			int Polygon1MinyIndex;
			int Polygon1MaxyIndex;
			int Polygon2MinxIndex;
			int Polygon2MaxxIndex;
			int Polygon2MinyIndex;
			int Polygon2MaxyIndex;
			this.CalculateExtremeNodesIndexesInPolygon(Polygon1, out Polygon1MinxIndex, out Polygon1MaxxIndex, out Polygon1MinyIndex, out Polygon1MaxyIndex);
			this.CalculateExtremeNodesIndexesInPolygon(Polygon2, out Polygon2MinxIndex, out Polygon2MaxxIndex, out Polygon2MinyIndex, out Polygon2MaxyIndex);

			// Tries leftmost, then rightmost, lowest and highest. The first axis on which one
			// polygon's extreme lies beyond the other's by more than ZERO supplies the start, a
			// point the other polygon cannot cover. Example: a leftmost x of 0 against 2 picks
			// polygon 1.
			if (Polygon1[Polygon1MinxIndex] != Polygon2[Polygon2MinxIndex])
			{
				if (Polygon1[Polygon1MinxIndex].x < Polygon2[Polygon2MinxIndex].x - MathEx.ZERO)
				{
					IsFirstPolygonNode = true;
					Index = Polygon1MinxIndex;
					return;
				}
				else if (Polygon1[Polygon1MinxIndex].x > Polygon2[Polygon2MinxIndex].x + MathEx.ZERO)
				{
					IsFirstPolygonNode = false;
					Index = Polygon2MinxIndex;
					return;
				}
			}

			if (Polygon1[Polygon1MaxxIndex] != Polygon2[Polygon2MaxxIndex])
			{
				if (Polygon1[Polygon1MaxxIndex].x > Polygon2[Polygon2MaxxIndex].x + MathEx.ZERO)
				{
					IsFirstPolygonNode = true;
					Index = Polygon1MaxxIndex;
					return;
				}
				else if (Polygon1[Polygon1MaxxIndex].x < Polygon2[Polygon2MaxxIndex].x - MathEx.ZERO)
				{
					IsFirstPolygonNode = false;
					Index = Polygon2MaxxIndex;
					return;
				}
			}

			if (Polygon1[Polygon1MinyIndex] != Polygon2[Polygon2MinyIndex])
			{
				if (Polygon1[Polygon1MinyIndex].y < Polygon2[Polygon2MinyIndex].y - MathEx.ZERO)
				{
					IsFirstPolygonNode = true;
					Index = Polygon1MinyIndex;
					return;
				}
				else if (Polygon1[Polygon1MinyIndex].y > Polygon2[Polygon2MinyIndex].y + MathEx.ZERO)
				{
					IsFirstPolygonNode = false;
					Index = Polygon2MinyIndex;
					return;
				}
			}

			if (Polygon1[Polygon1MaxyIndex] != Polygon2[Polygon2MaxyIndex])
			{
				if (Polygon1[Polygon1MaxyIndex].y > Polygon2[Polygon2MaxyIndex].y + MathEx.ZERO)
				{
					IsFirstPolygonNode = true;
					Index = Polygon1MaxyIndex;
					return;
				}
				else if (Polygon1[Polygon1MaxyIndex].y < Polygon2[Polygon2MaxyIndex].y - MathEx.ZERO)
				{
					IsFirstPolygonNode = false;
					Index = Polygon2MaxyIndex;
					return;
				}
			}

			// When all four extremes tie, the top vertex with the smaller x starts; on an x tie
			// the second polygon's is used.
			if (Polygon1[Polygon1MaxyIndex].x < Polygon2[Polygon2MaxyIndex].x - MathEx.ZERO)
			{
				IsFirstPolygonNode = true;
				Index = Polygon1MaxyIndex;
			}
			else
			{
				IsFirstPolygonNode = false;
				Index = Polygon2MaxyIndex;
			}
		}

		/// <summary>
		/// An Index equal to Length wraps to vertex 0, so the last edge ends at the first vertex.
		/// </summary>
		public xyz SegmentPolygon_GetPolygonPoint(xyz[] Polygon, int Index)
		{
			xyz result;

			if (Index == Polygon.Length) result = Polygon[0];
			else result = Polygon[Index];

			return result;
		}

		private xyz SegmentPolygon_GetPolygon1Point(xyz[] Polygon1, int Index)
		{
			return this.SegmentPolygon_GetPolygonPoint(Polygon1, Index);
		}

		private xyz SegmentPolygon_GetPolygon2Point(xyz[] Polygon2, int Index)
		{
			return this.SegmentPolygon_GetPolygonPoint(Polygon2, Index);
		}

		/// <summary>
		/// Keys come out in ascending order, so points follow the edge. A point already in the list
		/// is skipped, so a crossing at an edge end is not added again as the next edge's start.
		/// </summary>
		private void SegmentPolygon_AddSegmentPointsToPointList(SortedList<double, xyz> SegmentPoints, List<xyz> PointsList)
		{
			double SortedListKey;
			xyz Intersection;

			foreach (double SortedListKey_loopVariable in SegmentPoints.Keys)
			{
				SortedListKey = SortedListKey_loopVariable;
				Intersection = SegmentPoints[SortedListKey];

				if (PointsList.IndexOf(Intersection) == -1) PointsList.Add(Intersection);
			}
		}

		private xyz[] SegmentPolygon(xyz[] Polygon1, xyz[] Polygon2)
		{
			xyz[] result;

			double Distance;
			xyz Intersec;
			List<xyz> PointsList = new List<xyz>();
			int i;
			SortedList<double, xyz> SegmentPoints;
			int j;

			for (i = 0; i < Polygon1.Length; i ++)
			{
				// The edge start has key 0, and each crossing has its distance from the start. An
				// edge from (0,0) to (10,0) crossed at x 7 and x 3 gives (0,0), (3,0), (7,0).
				// CompareDouble merges keys within ZERO, and the IndexOfKey check keeps
				// SortedList.Add from throwing on them.
				SegmentPoints = new SortedList<double, xyz>(new PolygonUnion.CompareDouble());
				SegmentPoints.Add(0.0, this.SegmentPolygon_GetPolygonPoint(Polygon1, i));

				for(j = 0; j < Polygon2.Length; j ++)
				{
					if (MathXYZ.Intersection(this.SegmentPolygon_GetPolygonPoint(Polygon1, i), this.SegmentPolygon_GetPolygonPoint(Polygon1, i + 1),
							this.SegmentPolygon_GetPolygonPoint(Polygon2, j), this.SegmentPolygon_GetPolygon2Point(Polygon2, j + 1), true, out Intersec))
					{
						{
							Distance = this.SegmentPolygon_GetPolygonPoint(Polygon1, i).DistanceToPoint(Intersec);
							if (SegmentPoints.IndexOfKey(Distance) == -1) SegmentPoints.Add(Distance, Intersec);
						}
					}
				}

				this.SegmentPolygon_AddSegmentPointsToPointList(SegmentPoints, PointsList);
			}

			result = new xyz[PointsList.Count];
			for (i = 0; i < PointsList.Count; i ++)
				result[i] = PointsList[i];
			return result;
		}

		/// <summary>
		/// Returns the node of Polygon at CurrentNode's coordinate, or null when Polygon has no
		/// vertex there.
		/// </summary>
		public Node PolygonUnion_GetNextNode(Node CurrentNode, Polygon Polygon)
		{
			Node result = null;

			int Temp = Polygon.IndexOf(CurrentNode.Coord);
			if (Temp != -1) result = Polygon[Temp];

			return result;
		}

		/// <summary>
		/// Tests the midpoint of the edge leaving NextNode, not its end, so an end on the boundary
		/// does not decide the result.
		/// </summary>
		public bool PolygonUnion_IsNextNodeInsidePolygon(Node NextNode, Polygon Polygon)
		{
			return MathXYZ.IsPointInPolygonXY(MathXYZ.MiddlePoint(NextNode.Coord, NextNode.NextNode.Coord), Polygon.ToArray(), MathEx.ZERO);
		}


		public bool Union(out xyz[] Union)
		{
			bool result = false;
			Union = null;

			// Fewer than three vertices encloses no area, so the method fails with Union null.
			if (FPolygon1.Length < 3 || FPolygon2.Length < 3) return result;

			// If one polygon contains the other, the outer one is returned as it is. Polygons that
			// neither contain each other nor cross fail.
			if (this.IsPolygon1InsidePolygon2(FPolygon1, FPolygon2))
			{
				Union = FPolygon2;
				result = true;
				return result;
			}
			else if (this.IsPolygon1InsidePolygon2(FPolygon2, FPolygon1))
			{
				Union = FPolygon1;
				result = true;
				return result;
			}
			else if (!ArePolygonsIntersecting(FPolygon1, FPolygon2)) return result;
			
			xyz[] SegmentedPolygon1 = this.SegmentPolygon(FPolygon1, FPolygon2);
			xyz[] SegmentedPolygon2 = this.SegmentPolygon(FPolygon2, FPolygon1);

			Polygon Polygon1;
			Polygon Polygon2;
			Node InitialNode;

			this.CreatePolygons(SegmentedPolygon1, SegmentedPolygon2, out Polygon1, out Polygon2, out InitialNode);

			List<xyz> UnionList = new List<xyz>();
			
			// Each step emits the current vertex. If the point is not shared, or the other
			// outline's next edge runs inside the current polygon, the walk continues along the
			// current outline; otherwise it swaps roles and continues from the other outline's
			// next vertex.
			Node Current = InitialNode;
			int Aux = 0;

			do
			{
				UnionList.Add(Current.Coord);
				Node NextNode = this.PolygonUnion_GetNextNode(Current, Polygon2);

				if (NextNode == null || this.PolygonUnion_IsNextNodeInsidePolygon(NextNode, Polygon1))
					Current = Current.NextNode;
				else
				{
					this.SwapPolygons(ref Polygon1, ref Polygon2);
					Current = NextNode.NextNode;
				}
				// When the step count reaches both node counts together without closing, the
				// method returns false with Union null.
				if (Aux == Polygon1.NodeCount + Polygon2.NodeCount) return result;
				Aux++;
			}
			while (Current.Coord != InitialNode.Coord);

			Union = new xyz[UnionList.Count];
			for (int i = 0; i < UnionList.Count; i ++)
				Union[i] = UnionList[i];

			// Crossing points that SegmentPolygon added and that now lie mid-edge are removed
			// here.
			Union = DeleteCollinearPoints(Union);

			return true;
		}
	}
}
