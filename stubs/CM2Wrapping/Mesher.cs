// A stand-in for the outside licensed quad mesher (namespace CM2Wrapping), written from the calls in
// 032 Stresses/Mesher/CurvesMesher.cs. Its licence check stays in force: this stand-in accepts no
// licensee/key pair, so Registration never succeeds and MeshRun refuses every run by throwing.
// There is no key for it and none is to be made.
using System;

namespace CM2Wrapping
{
    /// <summary>
    /// Operating mode of the mesher.
    /// </summary>
    public struct SOperatingModeType
    {
        public enum EBasicModeType { Default }

        public uint OptimLevel;
        public double ShapeQuality;
        public EBasicModeType BasicMode;

        public SOperatingModeType(uint optimLevel, double shapeQuality, EBasicModeType basicMode)
        {
            OptimLevel = optimLevel;
            ShapeQuality = shapeQuality;
            BasicMode = basicMode;
        }
    }

    /// <summary>
    /// Input and output of one meshing run: the node positions and the boundary edges.
    /// </summary>
    public class SDataType
    {
        public enum EErrorType { No, LicenseError }

        public CDense2D<double> Pos;
        public CDense2D<uint> ConnectB;
        public EErrorType ErrorCode = EErrorType.No;

        public SDataType(CDense2D<double> pos, CDense2D<uint> connectB)
        {
            Pos = pos;
            ConnectB = connectB;
        }
    }

    /// <summary>
    /// The 2-D mesher. It must be registered before it runs; no key is valid, so it never runs.
    /// </summary>
    public class CWrapperMesh
    {
        private bool m_registered;
        private SOperatingModeType m_mode;

        /// <summary>
        /// Records the registration attempt. The licence check stays in force: no licensee/key pair is
        /// accepted, so the mesher stays unregistered. Returns whether it is registered.
        /// </summary>
        public bool Registration(string licensee, string key)
        {
            m_registered = false;
            return m_registered;
        }

        public void AssignOperatingMode(SOperatingModeType mode)
        {
            m_mode = mode;
        }

        /// <summary>
        /// Refuses while the mesher is not registered: sets the licence error on data and throws.
        /// </summary>
        public void MeshRun(SDataType data, CDense2D<double> pos, CDense2D<uint> connectM)
        {
            if (!m_registered)
            {
                data.ErrorCode = SDataType.EErrorType.LicenseError;
                throw new InvalidOperationException("The mesher is not registered: no valid licence key.");
            }
        }
    }
}
