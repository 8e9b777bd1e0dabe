/*
 * Merges two polygons into the outline of their union. The constructor strips collinear vertices.
 * Union rejects polygons with fewer than three vertices, returns the other polygon when every
 * vertex of one passes the containment test, and fails when no edges meet. Otherwise it inserts
 * every edge crossing into both vertex lists, links them into Polygon node lists and walks from an
 * outermost vertex, switching lists at shared points. Poly1 always names the list being walked,
 * and a step limit stops walks that never return to the start.
 */
using System;
using System.Collections.Generic;

namespace MathExtensions.XYZ
{
  internal class PolygonUnion
  {
    /// <summary>
    /// These hold the vertex lists cleaned by the constructor; Union reads them and may return one
    /// of these arrays itself rather than a copy.
    /// </summary>
    private xyz[] FPolygon1;
    private xyz[] FPolygon2;

    public PolygonUnion(xyz[] Polygon1, xyz[] Polygon2)
    {
      this.FPolygon1 = this.DeleteCollinearPoints(Polygon1);
      this.FPolygon2 = this.DeleteCollinearPoints(Polygon2);
    }

    private Polygon CreatePolygon(xyz[] Polygon)
    {
      Polygon Result = new Polygon();
      for (int i = 0; i < Polygon.Length; i++)
      {
        Result.AddNode(Polygon[i]);
      }
      return Result;
    }

    /// <summary>
    /// The array holding the chosen extreme vertex becomes Poly1, so the walk starts on its own
    /// list. Indexing Poly1 by InitialIndex relies on CreatePolygon adding nodes in array order.
    /// </summary>
    private void CreatePolygons(xyz[] PointArray1, xyz[] PointArray2, out Polygon Poly1, out Polygon Poly2, out Node InitialNode)
    {
      int InitialIndex;
      bool IsInitialIndexFromArray1;
      this.CalculateExtremeNodeIndexesInTwoPolygons(PointArray1, PointArray2, out InitialIndex, out IsInitialIndexFromArray1);
      if (IsInitialIndexFromArray1)
      {
        Poly1 = this.CreatePolygon(PointArray1);
        Poly2 = this.CreatePolygon(PointArray2);
        InitialNode = Poly1[InitialIndex];
      }
      else
      {
        Poly1 = this.CreatePolygon(PointArray2);
        Poly2 = this.CreatePolygon(PointArray1);
        InitialNode = Poly1[InitialIndex];
      }
    }

    private bool IsPolygon1InsidePolygon2(xyz[] Polygon1, xyz[] Polygon2)
    {
      bool Result = false;
      // Starts at index 0, so every vertex is tested.
      for (int i = 0; i < Polygon1.Length; i++)
      {
        if (!MathXYZ.IsPointInPolygonExcludingContours(Polygon1[i], Polygon2, true, MathEx.ZERO))
        {
          return Result;
        }
      }
      Result = true;
      return Result;
    }
    /// <summary>
    /// Maps index Length back to 0 so the last vertex pairs with the first and the closing edge
    /// gets tested; larger indices are not wrapped.
    /// </summary>
    public int ArePolygonsIntersecting_CloseNode(xyz[] Polygon, int index)
    {
      int result = index;

      if (index == Polygon.Length)
      {
        result = 0;
      }

      return result;
    }
    /// <summary>
    /// Tries every edge pair and returns true at the first one MathXYZ.Intersection accepts, so the
    /// cost is the product of the two vertex counts.
    /// </summary>
    private bool ArePolygonsIntersecting(xyz[] Polygon1, xyz[] Polygon2)
    {
      bool result = true;
      for (int i = 0; i < Polygon1.Length; i++)
      {
        for (int j = 0; j < Polygon2.Length; j++)
        {
          xyz Int;
          if (MathXYZ.Intersection(Polygon1[i], Polygon1[this.ArePolygonsIntersecting_CloseNode(Polygon1, i + 1)], Polygon2[j], Polygon2[this.ArePolygonsIntersecting_CloseNode(Polygon2, j + 1)], true, out Int))
          {
            return result;
          }
        }
      }
      result = false;
      return result;
    }

    private void SwapPolygons(ref Polygon Polygon1, ref Polygon Polygon2)
    {
      Polygon Aux = Polygon1;
      Polygon1 = Polygon2;
      Polygon2 = Aux;
    }

    /// <summary>
    /// Wraps a neighbour index once in either direction: with 4 points, -1 gives 3 and 4 gives 0.
    /// The -1 check runs last and overrides the first branch, which would leave -1 unchanged.
    /// </summary>
    public int DeleteCollinearPoints_GetAnchorIndex(xyz[] Points, int AnchorIndex)
    {
      int Result;

      if (AnchorIndex > Points.Length-1)
      {
        Result = AnchorIndex - Points.Length;
      }
      else
      {
        Result = AnchorIndex;
      }

      if (AnchorIndex == -1)
      {
        Result = Points.Length-1;
      }

      return Result;
    }

    /// <summary>
    /// Drops a vertex when MathXYZ.PointWithinLine accepts it against its cyclic neighbours. Every
    /// test reads the input array, so removing one vertex does not change the test for the next.
    /// The output keeps input order, and an empty input gives an empty array.
    /// </summary>
    private xyz[] DeleteCollinearPoints(xyz[] Points)
    {
      xyz[] Result = null;

      int Cycle;
      List<xyz> Used = new List<xyz>();
      for (Cycle = 0; Cycle < Points.Length; Cycle++)
      {
        if (!MathXYZ.PointWithinLine(Points[this.DeleteCollinearPoints_GetAnchorIndex(Points, Cycle)], Points[this.DeleteCollinearPoints_GetAnchorIndex(Points, Cycle - 1)], Points[this.DeleteCollinearPoints_GetAnchorIndex(Points, Cycle + 1)]))
        {
          Used.Add(Points[Cycle]);
        }
      }

      Result = new xyz[Used.Count];

      for (Cycle = 0; Cycle < Used.Count; Cycle++)
      {
        Result[Cycle] = Used[Cycle];
      }

      return Result;
    }

    private void CalculateExtremeNodesIndexesInPolygon(xyz[] Polygon, out int MinxIndex, out int MaxxIndex, out int MinyIndex, out int MaxyIndex)
    {
      MinxIndex = 0;
      MaxxIndex = 0;
      MinyIndex = 0;
      MaxyIndex = 0;

      int Cycle = 1;
      for (; Cycle < Polygon.Length; Cycle++)
      {
        if (Polygon[Cycle].x < Polygon[MinxIndex].x)
        {
          MinxIndex = Cycle;
        }
      }

      Cycle = 1;
      for (; Cycle < Polygon.Length; Cycle++)
      {
        if (Polygon[Cycle].x > Polygon[MaxxIndex].x)
        {
          MaxxIndex = Cycle;
        }
      }

      Cycle = 1;
      for (; Cycle < Polygon.Length; Cycle++)
      {
        if (Polygon[Cycle].y < Polygon[MinyIndex].y)
        {
          MinyIndex = Cycle;
        }
      }

      Cycle = 1;
      for (; Cycle < Polygon.Length; Cycle++)
      {
        if (Polygon[Cycle].y > Polygon[MaxyIndex].y)
        {
          MaxyIndex = Cycle;
        }
      }
    }

    /// <summary>
    /// A vertex beyond every vertex of the other polygon along an axis cannot lie inside it, so it
    /// sits on the union outline and is a sound start and end for the walk. Axes are tried in
    /// order: minimum x, maximum x, minimum y, then maximum y. An axis is skipped when both
    /// extremes are the same point or differ by no more than ZERO. In the final fallback, the
    /// smaller x among the top vertices wins, and Polygon2 wins a tie.
    /// </summary>
    private void CalculateExtremeNodeIndexesInTwoPolygons(xyz[] Polygon1, xyz[] Polygon2, out int Index, out bool IsFirstPolygonNode)
    {
      IsFirstPolygonNode = true;
      Index = 0;

      int MinxIndex1, MaxxIndex1, MinyIndex1, MaxyIndex1;
      CalculateExtremeNodesIndexesInPolygon(Polygon1, out MinxIndex1, out MaxxIndex1, out MinyIndex1, out MaxyIndex1);

      int MinxIndex2, MaxxIndex2, MinyIndex2, MaxyIndex2;
      CalculateExtremeNodesIndexesInPolygon(Polygon2, out MinxIndex2, out MaxxIndex2, out MinyIndex2, out MaxyIndex2);

      if (Polygon1[MinxIndex1] != Polygon2[MinxIndex2])
      {
        if (Polygon1[MinxIndex1].x < Polygon2[MinxIndex2].x - MathEx.ZERO)
        {
          IsFirstPolygonNode = true;
          Index = MinxIndex1;
          return;
        }
        else if (Polygon1[MinxIndex1].x > Polygon2[MinxIndex2].x + MathEx.ZERO)
        {
          IsFirstPolygonNode = false;
          Index = MinxIndex2;
          return;
        }
      }

      if (Polygon1[MaxxIndex1] != Polygon2[MaxxIndex2])
      {
        if (Polygon1[MaxxIndex1].x > Polygon2[MaxxIndex2].x + MathEx.ZERO)
        {
          IsFirstPolygonNode = true;
          Index = MaxxIndex1;
          return;
        }
        else if (Polygon1[MaxxIndex1].x < Polygon2[MaxxIndex2].x - MathEx.ZERO)
        {
          IsFirstPolygonNode = false;
          Index = MaxxIndex2;
          return;
        }
      }

      if (Polygon1[MinyIndex1] != Polygon2[MinyIndex2])
      {
        if (Polygon1[MinyIndex1].y < Polygon2[MinyIndex2].y - MathEx.ZERO)
        {
          IsFirstPolygonNode = true;
          Index = MinyIndex1;
          return;
        }
        else if (Polygon1[MinyIndex1].y > Polygon2[MinyIndex2].y + MathEx.ZERO)
        {
          IsFirstPolygonNode = false;
          Index = MinyIndex2;
          return;
        }
      }

      if (Polygon1[MaxyIndex1] != Polygon2[MaxyIndex2])
      {
        if (Polygon1[MaxyIndex1].y > Polygon2[MaxyIndex2].y + MathEx.ZERO)
        {
          IsFirstPolygonNode = true;
          Index = MaxyIndex1;
          return;
        }
        else if (Polygon1[MaxyIndex1].y < Polygon2[MaxyIndex2].y - MathEx.ZERO)
        {
          IsFirstPolygonNode = false;
          Index = MaxyIndex2;
          return;
        }
      }

      if (Polygon1[MaxyIndex1].x < Polygon2[MaxyIndex2].x - MathEx.ZERO)
      {
        IsFirstPolygonNode = true;
        Index = MaxyIndex1;
      }
      else
      {
        IsFirstPolygonNode = false;
        Index = MaxyIndex2;
      }
    }

    public xyz GetPolygonPoint(xyz[] Polygon, int Index)
    {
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
    /// Appends points in ascending distance and skips any already listed. List.IndexOf calls
    /// xyz.Equals, which matches within ZERO, so a crossing that falls on a vertex already added,
    /// or one found from two edges, appears once.
    /// </summary>
    private void AddSegmentPointsToPointList(SortedList<double, xyz> SegmentPoints, List<xyz> PointsList)
    {

      foreach (xyz aPoint in SegmentPoints.Values)
      {
        if (PointsList.IndexOf(aPoint) == -1)
        {
          PointsList.Add(aPoint);
        }
      }
    }

    /// <summary>
    /// Keys within ZERO compare as equal, so SortedList treats distances that close as one key.
    /// </summary>
    private class CompareDouble : IComparer<double>
    {
      #region IComparer<double> Members

      public int Compare(double x, double y)
      {
        if (Math.Abs(x - y) < MathEx.ZERO)
        {
          return 0;
        }
        if (x > y)
        {
          return 1;
        }
        return -1;
      }

      #endregion
    }

    /// <summary>
    /// For each edge of Polygon1, this collects the edge's start at key 0 and each crossing with a
    /// Polygon2 edge, keyed by its distance from that start, and appends them sorted. Edge
    /// (0,0)-(10,0) crossed at x = 7 and then x = 3 adds (0,0), (3,0), (7,0). The IndexOfKey check
    /// stops a crossing at distance 0 from making Add throw on a duplicate key.
    /// </summary>
    private xyz[] SegmentPolygon(xyz[] Polygon1, xyz[] Polygon2)
    {
      List<xyz> Result = new List<xyz>();
      for (int Cycle1 = 0; Cycle1 < Polygon1.Length; Cycle1++)
      {
        SortedList<double, xyz> SegmentPoints = new SortedList<double, xyz>(new CompareDouble());
        SegmentPoints.Add(0, this.GetPolygonPoint(Polygon1, Cycle1));

        xyz Int;
        for (int Cycle2 = 0; Cycle2 < Polygon2.Length; Cycle2++)
        {
          if (MathXYZ.Intersection(this.GetPolygonPoint(Polygon1, Cycle1), this.GetPolygonPoint(Polygon1, Cycle1 + 1), this.GetPolygonPoint(Polygon2, Cycle2), this.GetPolygonPoint(Polygon2, Cycle2 + 1), true, out Int))
          {
            double Distance = this.GetPolygonPoint(Polygon1, Cycle1).DistanceToPoint(Int);
            if (SegmentPoints.IndexOfKey(Distance) == -1)
            {
              SegmentPoints.Add(Distance, Int);
            }
          }
        }
        this.AddSegmentPointsToPointList(SegmentPoints, Result);
      }
      return Result.ToArray();
    }

    /// <summary>
    /// Finds the node in Polygon at CurrentNode's coordinate. A null result, from IndexOf returning
    /// -1, keeps the walk on its current list.
    /// </summary>
    private Node PolygonUnion_GetNextNode(Node CurrentNode, Polygon Polygon)
    {
      Node Result = null;
      int Index = Polygon.IndexOf(CurrentNode.Coord);
      if (Index != -1)
      {
        Result = Polygon[Index];
      }
      return Result;
    }

    private bool PolygonUnion_IsNextNodeInsidePolygon(Node NextNode, Polygon Polygon)
    {
      return MathXYZ.IsPointInPolygonXY(MathXYZ.MiddlePoint(NextNode.Coord, NextNode.NextNode.Coord), Polygon.ToArray(), MathEx.ZERO);
    }

    /// <summary>
    /// Returns false with Union null when a cleaned polygon has fewer than three vertices, when no
    /// edges meet, or when the walk exceeds its step limit.
    /// </summary>
    public bool Union(out xyz[] Union)
    {
      bool Result = false;
      Union = null;
      if (this.FPolygon1.Length < 3 || this.FPolygon2.Length < 3)
      {
        return Result;
      }
      if (this.IsPolygon1InsidePolygon2(this.FPolygon1, this.FPolygon2))
      {
        Union = this.FPolygon2;
        return true;
      }
      if (this.IsPolygon1InsidePolygon2(this.FPolygon2, this.FPolygon1))
      {
        Union = this.FPolygon1;
        return true;
      }

      if (!this.ArePolygonsIntersecting(this.FPolygon1, this.FPolygon2))
      {
        return Result;
      }

      xyz[] SegmentPolygon1 = this.SegmentPolygon(this.FPolygon1, this.FPolygon2);
      xyz[] SegmentPolygon2 = this.SegmentPolygon(this.FPolygon2, this.FPolygon1);

      Polygon Poly1, Poly2;
      Node Initial;
      this.CreatePolygons(SegmentPolygon1, SegmentPolygon2, out Poly1, out Poly2, out Initial);

      List<xyz> PointList = new List<xyz>();
      Node Current = Initial;
      // Control counts steps. Allowing as many steps as both lists have nodes stops a walk that
      // never reaches Initial's coordinate, and that walk then returns false.
      int Control = 0;

      do
      {
        PointList.Add(Current.Coord);
        Node NextNodePossible = this.PolygonUnion_GetNextNode(Current, Poly2);
        // The walk stays on the current list unless this point has a counterpart whose outgoing
        // edge midpoint MathXYZ.IsPointInPolygonXY does not place in the current list. In that
        // case the lists swap, keeping Poly1 as the list being walked, and the walk resumes after
        // the counterpart.
        if (NextNodePossible == null || this.PolygonUnion_IsNextNodeInsidePolygon(NextNodePossible, Poly1))
        {
          Current = Current.NextNode;
        }
        else
        {
          this.SwapPolygons(ref Poly1, ref Poly2);
          Current = NextNodePossible.NextNode;
        }
        if (Control == Poly1.NodeCount + Poly2.NodeCount)
        {
          return Result;
        }
        Control++;
      } while (!(Current.Coord == Initial.Coord));

      Union = new xyz[PointList.Count];

      for (int Cycle = 0; Cycle < PointList.Count; Cycle++)
      {
        Union[Cycle] = PointList[Cycle];
      }

      // A second pass removes inserted crossing points that ended up between collinear neighbours.
      Union = this.DeleteCollinearPoints(Union);

      return true;
    }
  }
}
