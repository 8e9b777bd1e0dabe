/*
 * Shifts a closed polygon sideways by Offset within its plane and keeps the resulting closed loops
 * that share the input's orientation. The constructor runs the steps in a fixed order.
 * CalculateLines moves each edge, CalculateIntersections joins consecutive moved edges into offset
 * vertices, and CalculatePolygons traces loops through those vertices, cutting at crossings.
 * PolygonsCount and the indexer read the stored loops.
 */
using System;

namespace MathExtensions.XYZ
{
	class TOffsetPolygon
	{

		private MathExtensions.XYZ.xyz[] FPoints;
		private MathExtensions.XYZ.xyz FNormal;
		private MathExtensions.XYZ.xyz[][] FLines = new xyz[2][];
		private xyz[] FOffsetPoints;
		private bool[] FUsedPoints;
		private xyz[][] FPolygons;

		public int PolygonsCount
		{ get { return this.FPolygons.Length; } }

		public xyz[]  this [int Index]
		{ get { return this.FPolygons[Index]; } }

		public TOffsetPolygon(xyz[]  Points, double Offset)
		{
			FPoints = Points;
			// When no normal can be computed, unit Z orients both the offset and the loop filter.
			if (!MathXYZ.Normal(Points, out FNormal)) FNormal = xyz.UNITARY_Z;
			CalculateLines(Offset);

			CalculateIntersections();
			CalculatePolygons();
		}

		private int GetPointCount()
		{
			int result = FPoints.Length;
			return result;
		}

		/// <summary>
		/// Indexes at or above the count wrap by modulo (count 5: 7 and 12 give 2); negative
		/// indexes wrap one lap only (-1 gives 4).
		/// </summary>
		private xyz GetOffsetPointClosed(int Index)
		{
			xyz result;

			if (Index >= this.GetPointCount())
				result = this.FOffsetPoints[Index - Index/this.GetPointCount() * this.GetPointCount()];
			else if (Index < 0)
				result = this.FOffsetPoints[Index + this.GetPointCount()];
			else result = this.FOffsetPoints[Index];

			return result;
		}

		private void FindClosedArea_AddPoint(ref int Count, ref xyz[] ClosedArea, xyz Point)
		{
			ClosedArea[Count] = Point;
			Count = Count + 1;
		}

		/// <summary>
		/// Traces one loop from offset vertex Index. The current segment is tested against later
		/// segments. On the first crossing inside both, the loop takes the crossing and the vertex
		/// after the crossed segment and jumps past it; with no crossing it takes the next vertex.
		/// Every vertex taken is marked used.
		/// </summary>
		private MathExtensions.XYZ.xyz[] FindClosedArea(int Index)
		{
			xyz[] result;

			int Count = 0;
			result = new xyz[this.GetPointCount()];
			this.FindClosedArea_AddPoint(ref Count, ref result, this.GetOffsetPointClosed(Index));
			this.SetUsedPointClosed(Index);

			int j = 0;
			do
			{
				int i;
				xyz Inters;
				bool IsIntersection = false;
				int IndexA = Index + j;

				for (i = 1; i < this.GetPointCount(); i++)
				{
					int IndexB = Index + j + i;

					if (MathXYZ.Intersection(this.GetOffsetPointClosed(IndexA), this.GetOffsetPointClosed(IndexA + 1),
							this.GetOffsetPointClosed(IndexB), this.GetOffsetPointClosed(IndexB + 1), true, out Inters) &&
							MathXYZ.PointWithinLine(Inters, this.GetOffsetPointClosed(IndexA), this.GetOffsetPointClosed(IndexA + 1)) &&
							MathXYZ.PointWithinLine(Inters, this.GetOffsetPointClosed(IndexB), this.GetOffsetPointClosed(IndexB + 1)))
					{
						j = IndexB + 1 - Index;
						IsIntersection = true;

						this.FindClosedArea_AddPoint(ref Count, ref result, Inters);
						// A jump that reaches the start again does not repeat the start vertex.
						if (j >= this.GetPointCount()) break;
						this.FindClosedArea_AddPoint(ref Count, ref result, this.GetOffsetPointClosed(IndexB + 1));
						this.SetUsedPointClosed(IndexB + 1);
						break;
					}
				}

				if (!IsIntersection)
				{
					this.FindClosedArea_AddPoint(ref Count, ref result, this.GetOffsetPointClosed(IndexA + 1));
					this.SetUsedPointClosed(IndexA + 1);
					j++;
				}
			}
			while (j + 1 < this.GetPointCount());

			Array.Resize(ref result, Count);
			return result;
		}

		private void CalculatePolygons()
		{
			// There is at most one loop per unused start vertex, so the array is sized to the
			// vertex count and trimmed to the loops kept.
			this.FPolygons = new MathExtensions.XYZ.xyz[this.GetPointCount()][];
			this.FUsedPoints = new bool[this.GetPointCount()];
			int i;
			int Index = 0;

			for (i = 0; i < this.GetPointCount(); i++)
			{
				if (this.FUsedPoints[i]) continue;

				xyz[] Area = this.FindClosedArea(i);

				xyz Normal;
				// A loop with no normal, or with a normal unlike the input's, is dropped.
				if (!MathXYZ.Normal(Area, out Normal) || Normal != this.FNormal) continue;

				this.FPolygons[Index] = Area;
				Index = Index + 1;
			}

			Array.Resize(ref this.FPolygons, Index);
		}

		private void CalculateIntersections()
		{
			this.FOffsetPoints = new xyz[this.GetPointCount()];

			for (int i = 0; i < this.GetPointCount(); i++)
			{
				xyz P;

				// Offset vertex i is where moved edge i−1 meets moved edge i, with edge −1 being
				// the last. Moved edges that already touch end to start use that point; otherwise
				// the original vertex is kept.
				if (MathXYZ.CoplanarIntersection(this.GetLineClosed(0, i - 1), this.GetLineClosed(1, i - 1),
						this.GetLineClosed(0, i), this.GetLineClosed(1, i), out P))
					this.FOffsetPoints[i] = P;
				else if (this.GetLineClosed(1, i - 1) == this.GetLineClosed(0, i)) this.FOffsetPoints[i] = this.GetLineClosed(0, i);
				else this.FOffsetPoints[i] = this.FPoints[i];
			}
		}

		private void CalculateLines(double Offset)
		{
			// FLines[0][i] and FLines[1][i] are the start and end of edge i after the move.
			for (int i = 0; i <= 1; i++)
				FLines[i] = new MathExtensions.XYZ.xyz[this.GetPointCount()];

			for (int i = 0; i < this.GetPointCount(); i++)
			{
				xyz Vector;
				Axis Eje = AxisBuilder.Create(this.GetPointClosed(i), this.GetPointClosed(i + 1), this.GetPointClosed(i) + this.FNormal);
				// A degenerate edge keeps its unmoved points; the later edges are still moved.
				if (Eje == null)
				{
					this.FLines[0][i] = this.GetPointClosed(i);
					this.FLines[1][i] = this.GetPointClosed(i + 1);
					continue;
				}
				// (0, 0, Offset) in the edge's local frame becomes one global vector that shifts
				// both ends of the edge equally.
				Vector = Eje.ToGlobal(new xyz(0, 0, Offset), false);
				this.FLines[0][i] = this.GetPointClosed(i) + Vector;
				this.FLines[1][i] = this.GetPointClosed(i + 1) + Vector;
			}
		}

		private void CorrectBucles(ref xyz[] Points)
		{
			int i;
			xyz P;
			bool IsCorrected = false;

			for (i = 0; i < this.GetPointCount(); i ++)
			{
				if (this.GetOffsetPointClosed(i) == this.GetOffsetPointClosed(i + 1)) continue;
				if (this.GetPointClosed(i + 1) - this.GetPointClosed(i).Unitary() ==
						(this.GetOffsetPointClosed(i + 1) - this.GetOffsetPointClosed(i)).Unitary()) continue;

				if (MathXYZ.CoplanarIntersection(
						this.GetOffsetPointClosed(i), this.GetOffsetPointClosed(i - 1), 
						this.GetOffsetPointClosed(i + 1), this.GetOffsetPointClosed(i + 2), out P))
				{
					this.FOffsetPoints[i] = P;
					this.FOffsetPoints[i + 1] = P;
					IsCorrected = true;
				}
			}

			if (IsCorrected) this.CorrectBucles(ref this.FOffsetPoints);
		}

		private void SetUsedPointClosed(int Index)
		{
			// Uses the same wrapping rule as GetOffsetPointClosed.
			if (Index >= this.GetPointCount()) this.FUsedPoints[Index - Index/this.GetPointCount() * this.GetPointCount()] = true;
			else if (Index < 0) this.FUsedPoints[Index + this.GetPointCount()] = true;
			else this.FUsedPoints[Index] = true;
		}

		private xyz GetLineClosed(int Coord, int Index)
		{
			xyz result;

			// Only -1 wraps, to the last edge, because CalculateIntersections asks for nothing
			// lower.
			if (Index == -1) result = this.FLines[Coord][this.GetPointCount() - 1];
			else result = this.FLines[Coord][Index];

			return result;
		}

		private MathExtensions.XYZ.xyz GetPointClosed(int Index)
		{
			xyz result;
			// Only an index equal to the count wraps, to vertex 0, the end of the last edge.
			if (Index == this.GetPointCount()) result = this.FPoints[0];
			else result = this.FPoints[Index];
			return result;
		}
	}
}
