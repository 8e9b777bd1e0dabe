// A stand-in for the outside mesher's meshing tools (namespace CM2Wrapping), written from the calls in
// 032 Stresses/Mesher/CurvesMesher.cs: straight-line meshing of a contour edge, indices to two-node edges,
// and merging of coincident nodes.
using System;
using System.Collections.Generic;

namespace CM2Wrapping
{
    /// <summary>
    /// One-dimensional meshing of contour edges.
    /// </summary>
    public class CWrapperMeshTools1D
    {
        /// <summary>
        /// Divides the segment between nodes n0 and n1 of pos into nDivs parts: the nDivs - 1 inner nodes are
        /// appended to pos, and indices receives n0, the inner nodes and n1 in order.
        /// </summary>
        public void MeshStraight(CDense2D<double> pos, uint n0, uint n1, uint nDivs, CDense1D<uint> indices)
        {
            double x0 = pos.get_Value(n0, 0), y0 = pos.get_Value(n0, 1);
            double x1 = pos.get_Value(n1, 0), y1 = pos.get_Value(n1, 1);
            uint divs = Math.Max(1U, nDivs);
            indices.Clear();
            indices.PushBack(n0);
            for (uint i = 1; i < divs; i++)
            {
                double t = (double)i / divs;
                indices.PushBack(pos.Rows());
                pos.PushBack(new[] { x0 + t * (x1 - x0), y0 + t * (y1 - y0) });
            }
            indices.PushBack(n1);
        }

        /// <summary>
        /// Appends one two-node edge to connectE2 for each pair of consecutive indices.
        /// </summary>
        public void IndicesToConnectE2(CDense1D<uint> indices, CDense2D<uint> connectE2)
        {
            for (uint i = 0; i + 1 < indices.Size(); i++)
            {
                connectE2.PushBack(new[] { indices.get_Value(i), indices.get_Value(i + 1) });
            }
        }
    }

    /// <summary>
    /// General mesh tools.
    /// </summary>
    public class CWrapperMeshTools
    {
        /// <summary>
        /// Merges the nodes of pos that lie within tolerance of an earlier node, drops the merged rows and
        /// renumbers connect to the remaining nodes.
        /// </summary>
        public void Merge(CDense2D<double> pos, CDense2D<uint> connect, double tolerance)
        {
            int n = (int)pos.Rows();
            var newIndex = new uint[n];
            var kept = new List<double[]>(n);
            var keptOld = new List<int>(n);
            for (int i = 0; i < n; i++)
            {
                double[] p = pos.Row(i);
                int found = -1;
                for (int k = 0; k < kept.Count && found < 0; k++)
                {
                    double dx = kept[k][0] - p[0], dy = kept[k][1] - p[1];
                    if (Math.Sqrt(dx * dx + dy * dy) <= tolerance)
                        found = k;
                }
                if (found < 0)
                {
                    found = kept.Count;
                    kept.Add(p);
                    keptOld.Add(i);
                }
                newIndex[i] = (uint)found;
            }
            pos.SetRows(kept);
            for (int r = 0; r < connect.Rows(); r++)
            {
                uint[] row = connect.Row(r);
                for (int c = 0; c < row.Length; c++)
                    row[c] = newIndex[row[c]];
            }
        }
    }
}
