/*
 * Moves each edge of a closed polygon by Offset, using an axis built from the edge and the polygon
 * normal, and splits the moved outline into separate closed loops. The constructor runs three
 * passes in a fixed order, each reading what the previous one filled. CalculateLines moves the
 * edges, CalculateIntersections meets neighbouring moved edges to get offset vertices, and
 * CalculatePolygons walks those vertices, cutting out crossings, and keeps loops whose normal
 * matches. Results are read through PolygonsCount and the indexer.
 */
using System;

namespace MathExtensions.XYZ
{
  internal class TOffsetPolygon
  {
    private xyz[] FPoints;
    private xyz FNormal;
    /// <summary>
    /// FLines[0][i] and FLines[1][i] are the start and end of edge i after the move.
    /// </summary>
    private xyz[][] FLines = new xyz[2][];
    private xyz[] FOffsetPoints;
    /// <summary>
    /// Marks offset vertices already placed in a loop, so CalculatePolygons starts no second loop
    /// from them.
    /// </summary>
    private bool[] FUsedPoints;
    private xyz[][] FPolygons;

    public int PolygonsCount
    {
      get
      {
        return this.FPolygons.Length;
      }
    }

    public xyz[] this[int Index]
    {
      get
      {
        return this.FPolygons[Index];
      }
    }

    private int GetPointCount()
    {
      int Result = this.FPoints.Length;
      return Result;
    }

    /// <summary>
    /// Wraps Index cyclically: Index - Index / n * n is Index mod n for non-negative Index, and a
    /// negative Index gets n added once. With 4 points, 9 gives 1 and -1 gives 3;
    /// SetUsedPointClosed wraps the same way.
    /// </summary>
    private xyz GetOffsetPointClosed(int Index)
    {
      xyz Result;
      if (Index >= this.GetPointCount())
      {
        Result = this.FOffsetPoints[Index - Index / this.GetPointCount() * this.GetPointCount()];
      }
      else
        if (Index < 0)
        {
          Result = this.FOffsetPoints[Index + this.GetPointCount()];
        }
        else
        {
          Result = this.FOffsetPoints[Index];
        }
      return Result;
    }

    private void FindClosedArea_AddPoint(ref int Count, ref xyz[] ClosedArea, xyz Point)
    {
      ClosedArea[Count] = Point;
      Count = Count + 1;
    }

    /// <summary>
    /// Builds one loop from Index. For the current edge Min to Min + 1 it scans the later edges. At
    /// the first crossing that PointWithinLine places on both edges, it adds the crossing and then
    /// jumps to the vertex after the crossed edge, unless that jump completes the ring; the part in
    /// between is cut out. Without a crossing it adds the next vertex, so 4 points with no
    /// crossings give Index through Index + 3.
    /// </summary>
    private xyz[] FindClosedArea(int Index)
    {
      xyz[] Result;
      int Count = 0;

      Result = new xyz[this.GetPointCount()];
      this.FindClosedArea_AddPoint(ref Count, ref Result, this.GetOffsetPointClosed(Index));
      this.SetUsedPointClosed(Index);

      int Cycle = 0;
      do
      {
        bool catched = false;
        int Min = Index + Cycle;
        for (int Cycle2 = 1; Cycle2 < this.GetPointCount(); Cycle2++)
        {
          int Max = Index + Cycle + Cycle2;
          xyz Point;
          if (MathXYZ.Intersection(this.GetOffsetPointClosed(Min), this.GetOffsetPointClosed(Min + 1), this.GetOffsetPointClosed(Max), this.GetOffsetPointClosed(Max + 1), true, out Point))
          {
            if (MathXYZ.PointWithinLine(Point, this.GetOffsetPointClosed(Min), this.GetOffsetPointClosed(Min + 1)) && MathXYZ.PointWithinLine(Point, this.GetOffsetPointClosed(Max), this.GetOffsetPointClosed(Max + 1)))
            {
              Cycle = Max + 1 - Index;
              catched = true;
              this.FindClosedArea_AddPoint(ref Count, ref Result, Point);
              if (Cycle >= this.GetPointCount())
              {
                break;
              }
              this.FindClosedArea_AddPoint(ref Count, ref Result, this.GetOffsetPointClosed(Max + 1));
              this.SetUsedPointClosed(Max + 1);
              break;
            }
          }
        }
        if (!catched)
        {
          this.FindClosedArea_AddPoint(ref Count, ref Result, this.GetOffsetPointClosed(Min + 1));
          this.SetUsedPointClosed(Min + 1);
          Cycle = Cycle + 1;
        }
      }
      while(!(Cycle + 1 >= this.GetPointCount()));

      Array.Resize(ref Result, Count);
      return Result;
    }

    /// <summary>
    /// A loop is kept only when MathXYZ.Normal succeeds and its normal equals FNormal within ZERO.
    /// The buffer, sized for one loop per vertex, is trimmed to the loops kept.
    /// </summary>
    private void CalculatePolygons()
    {
      int Index;
      this.FPolygons = new xyz[this.GetPointCount()][];
      this.FUsedPoints = new bool[this.GetPointCount()];

      int PolyIndx = 0;

      for (Index = 0; Index < this.GetPointCount(); Index++)
      {
        if (!this.FUsedPoints[Index])
        {
          xyz[] PolPoints = this.FindClosedArea(Index);
          xyz Normal;
          if (MathXYZ.Normal(PolPoints, out Normal))
          {
            if (Normal == this.FNormal)
            {
              this.FPolygons[PolyIndx] = PolPoints;
              PolyIndx++;
            }
          }
        }
      }

      Array.Resize(ref this.FPolygons, PolyIndx);
    }

    /// <summary>
    /// All the work happens here, so a built instance already holds its final loops. A polygon
    /// without a computable normal uses +Z.
    /// </summary>
    public TOffsetPolygon(xyz[] Points, double Offset)
    {
      this.FPoints = Points;
      if (!MathXYZ.Normal(Points, out this.FNormal))
      {
        this.FNormal = xyz.UNITARY_Z;
      }
      this.CalculateLines(Offset);
      this.CalculateIntersections();
      this.CalculatePolygons();
    }

    /// <summary>
    /// Offset vertex i is where moved edges i - 1 and i meet; for vertex 0, GetLineClosed wraps the
    /// -1. When they do not meet but the previous edge ends where this one starts, that shared
    /// point is used. Otherwise the unmoved source vertex is used.
    /// </summary>
    private void CalculateIntersections()
    {
      this.FOffsetPoints = new xyz[this.GetPointCount()];

      for (int Index = 0; Index < this.GetPointCount(); Index++)
      {
        xyz Point;
        if (MathXYZ.CoplanarIntersection(this.GetLineClosed(0, Index - 1), this.GetLineClosed(1, Index - 1), this.GetLineClosed(0, Index), this.GetLineClosed(1, Index), out Point))
        {
          this.FOffsetPoints[Index] = Point;
        }
        else
          if (this.GetLineClosed(1, Index - 1) == this.GetLineClosed(0, Index))
          {
            this.FOffsetPoints[Index] = this.GetLineClosed(0, Index);
          }
          else
          {
            this.FOffsetPoints[Index] = FPoints[Index];
          }
      }
    }

    private void CalculateLines(double Offset)
    {
      for (int Coord = 0; Coord <= 1; Coord++)
      {
        this.FLines[Coord] = new xyz[this.GetPointCount()];
      }

      for (int Index = 0; Index < this.GetPointCount(); Index++)
      {
        xyz Offset1;

        Axis LocalAxis = AxisBuilder.Create(this.GetPointClosed(Index), this.GetPointClosed(Index + 1), this.GetPointClosed(Index) + this.FNormal);
        if (LocalAxis == null)
        {
          // A degenerate edge keeps its unmoved points; the later edges are still moved.
          this.FLines[0][Index] = this.GetPointClosed(Index);
          this.FLines[1][Index] = this.GetPointClosed(Index + 1);
          continue;
        }

        // Both ends of an edge get the same vector, (0, 0, Offset) in the edge's local axis
        // expressed globally, so the moved edge stays parallel to the original.
        Offset1 = LocalAxis.ToGlobal(new xyz(0, 0, Offset), false);
        this.FLines[0][Index] = this.GetPointClosed(Index) + Offset1;
        this.FLines[1][Index] = this.GetPointClosed(Index + 1) + Offset1;
      }
    }

    /// <summary>
    /// Where an offset edge is neither zero-length nor passes the direction check, both its ends
    /// become the CoplanarIntersection of the lines through the edges before and after it. The pass
    /// repeats recursively until one pass makes no change.
    /// </summary>
    private void CorrectBucles(ref xyz[] Points)
    {
      int Index;
      xyz Point;
      bool Catch = false;
      for (Index = 0; Index < this.GetPointCount(); Index++)
      {
        if (GetOffsetPointClosed(Index) == GetOffsetPointClosed(Index + 1))
        {
          continue;
        }

        if (GetPointClosed(Index + 1) - GetPointClosed(Index).Unitary() == (GetOffsetPointClosed(Index + 1) - GetOffsetPointClosed(Index)).Unitary())
        {
          continue;
        }

        if (MathXYZ.CoplanarIntersection(this.GetOffsetPointClosed(Index), this.GetOffsetPointClosed(Index - 1), this.GetOffsetPointClosed(Index + 1), this.GetOffsetPointClosed(Index + 2), out Point))
        {
          this.FOffsetPoints[Index] = Point;
          this.FOffsetPoints[Index + 1] = Point;
          Catch = true;
        }
      }

      if (Catch)
      {
        this.CorrectBucles(ref FOffsetPoints);
      }
    }

    private void SetUsedPointClosed(int Index)
    {
      if (Index >= this.GetPointCount())
      {
        this.FUsedPoints[Index - Index / this.GetPointCount() * this.GetPointCount()] = true;
        return;
      }
      if (Index < 0)
      {
        this.FUsedPoints[Index + this.GetPointCount()] = true;
        return;
      }
      this.FUsedPoints[Index] = true;
    }

    private xyz GetLineClosed(int Coord, int Index)
    {
      xyz Result;
      if (Index == -1)
      {
        Result = this.FLines[Coord][this.GetPointCount() - 1];
      }
      else
      {
        Result = this.FLines[Coord][Index];
      }
      return Result;
    }

    /// <summary>
    /// Only n wraps, because n is the value Index + 1 reaches on the last edge.
    /// </summary>
    private xyz GetPointClosed(int Index)
    {
      xyz Result;
      if (Index == this.GetPointCount())
      {
        Result = this.FPoints[0];
      }
      else
      {
        Result = this.FPoints[Index];
      }
      return Result;
    }
  }
}
