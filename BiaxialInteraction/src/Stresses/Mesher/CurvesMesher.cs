/*
 * Fills closed 2D curves with a mesh. Each curve's points are copied into a shared node table,
 * segments are split into an even number of edges, coincident nodes are merged, and the mesher
 * fills the resulting boundary. The steps in Mesh must run in this order because the connectivity
 * step uses the row layout that the coordinate step creates. The fields are reused across calls,
 * so each call clears them first, and Mesh returns null when meshing fails.
 */
using System;
using CM2Wrapping;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Stresses.Mesher
{
    internal partial class CurvesMesher 
    {
        private readonly double m_meshSize;

        private CDense2D<double> m_pos = new CDense2D<double>();
        private CDense2D<uint> m_connectM = new CDense2D<uint>();
        private readonly CDense2D<uint> m_connectB = new CDense2D<uint>();
        private readonly CDense1D<uint> m_indexes = new CDense1D<uint>();
        private readonly CWrapperMeshTools1D m_meshTools1D = new CWrapperMeshTools1D();
        private readonly CWrapperMeshTools m_meshTools = new CWrapperMeshTools();
        private readonly CWrapperMesh m_quadMesher = new CWrapperMesh();
        private readonly double m_tolerance = MathExtensions.MathEx.ZERO;

        public CurvesMesher(double meshSize, double tolerance)
        {
            m_meshSize = meshSize;
            m_tolerance = tolerance;
        }

        public xyz[][] Mesh(xyz[][] curves)
        {
            Configure();
            // Without this, nodes and edges from an earlier call would remain in the tables and be
            // meshed again.
            Clear();
            SetContourCoordinates(curves);
            SetContourConnectivity(curves);
            MergeEqualNodes();
            
            if (MeshCurves())
                return CreateElementsArray();
            
            return null;
        }

        void Configure()
        {
            var mode = new SOperatingModeType(3U, 0.6 ,SOperatingModeType.EBasicModeType.Default);
            
            if (IntPtr.Size == 4)
                m_quadMesher.Registration("Licensed to EXAMPLE_COMPANY.", "YOUR_32BIT_LICENSE_KEY");
            else if (IntPtr.Size == 8)
                m_quadMesher.Registration("Licensed to EXAMPLE_COMPANY.", "YOUR_64BIT_LICENSE_KEY");
            
            m_quadMesher.AssignOperatingMode(mode);
        }

        void Clear()
        {
            m_pos.Clear();
            m_indexes.Clear();
            m_connectB.Clear();
            m_connectM.Clear();
        }

        void SetContourCoordinates(xyz[][] curves)
        {
            foreach (var nodes in curves)
            {
                foreach (var node in nodes)
                {
                    m_pos.PushBack(new[] {node.x, node.y});
                }
                
                // Repeating the first point closes the curve, so a curve of n points uses n+1
                // rows. For example, a 3-point curve uses rows 0 to 3, and the next curve starts
                // at row 4.
                m_pos.PushBack(new[]{nodes[0].x, nodes[0].y});
            }
        }

        void SetContourConnectivity(xyz[][] curves)
        {
            uint node = 0;

            foreach (var points in curves)
            {
                foreach (var point in points)
                {
                    m_indexes.Clear();
 
                    // Row node+1 always exists because of the closing point that
                    // SetContourCoordinates adds.
                    double X = m_pos.get_Value(node + 1,0) - m_pos.get_Value(node, 0);
                    double Y = m_pos.get_Value(node + 1, 1) - m_pos.get_Value(node, 1);
                    double length = System.Math.Sqrt(X * X + Y * Y);
                    
                    uint divs = (uint) System.Math.Round(length / m_meshSize);
                    // The division count is rounded up to even, with a minimum of 2. For example,
                    // 6/2=3 becomes 4, and a short segment that rounds to 0 becomes 2.
                    divs = System.Math.Max(2U, divs % 2U == 0U ? divs : divs + 1);

                    m_meshTools1D.MeshStraight(m_pos, node, Convert.ToUInt32(node + 1), divs, m_indexes);
                    m_meshTools1D.IndicesToConnectE2(m_indexes, m_connectB);
                    
                    node++;
                }
                
                // This skips the closing row, so the next curve's first segment does not join the
                // two curves.
                node++;
            }
        }
        
        void MergeEqualNodes()
        {
            // The merge distance is half the tolerance less ZERO, but never below ZERO. For a
            // tolerance of 0.01, this is about 0.005.
            m_meshTools.Merge(m_pos, m_connectB, System.Math.Max(MathExtensions.MathEx.ZERO, m_tolerance/2 - MathExtensions.MathEx.ZERO));
        }

        bool MeshCurves()
        {
            var data = new SDataType(m_pos, m_connectB);

            try
            {
                m_quadMesher.MeshRun(data, m_pos, m_connectM);
                    
            }
            catch
            {
                return false;

            }
            // A run that doesn't throw still counts as failed unless the error code is No.
            return data.ErrorCode == SDataType.EErrorType.No;
        }
    }
}
