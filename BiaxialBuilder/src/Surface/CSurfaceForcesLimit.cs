/*
 * Holds the limit-point grid as a jagged array and caches the overall extremes of P, Mxx and Myy
 * at construction. The compressive and tensile strengths are read from the two ends of the first
 * row. MxxMyyPoints hands the grid to SurfaceTools to get the horizontal slice at a given P. The
 * array is kept by reference, so the cached extremes reflect its contents at construction.
 */
using MathExtensions.XYZ;
using System;

namespace BiaxialInteraction.Surface
{
    /// <summary>
    /// Interaction surface stored in a polar manner.
    /// </summary>
    internal class CSurfaceForcesLimit : ISurfaceForcesLimit
    {
        /// <summary>
        /// Limit forces representing the yield surface.
        /// </summary>
        /// <remarks>
        /// <para>All points in the same row have the same angle with respect to the x-axis.</para>
        /// <para>All points in the same column the same axial load.</para></remarks>
        readonly IForceLimit[][] mSurfaceData;

        /// <summary>
        /// All six fields start at 0 and CalculateLimits only widens them. Maxima therefore never
        /// fall below 0 and minima never rise above 0; if every P is positive, MinP stays 0.
        /// </summary>
        double mMaxP;
        double mMaxMxx;
        double mMaxMyy;
        double mMinP;
        double mMinMxx;
        double mMinMyy;


        private void CalculateLimits()
        {
            // Rows may differ in length here, since each row's own Length is used.
            for (int i = 0; i < this.mSurfaceData.Length; i++)
            {
                for (int j = 0; j < this.mSurfaceData[i].Length; j++)
                {
                    this.mMaxP = Math.Max(this.mMaxP, this.mSurfaceData[i][j].P);
                    this.mMaxMxx = Math.Max(this.mMaxMxx, this.mSurfaceData[i][j].Mxx);
                    this.mMaxMyy = Math.Max(this.mMaxMyy, this.mSurfaceData[i][j].Myy);
                    this.mMinP = Math.Min(this.mMinP, this.mSurfaceData[i][j].P);
                    this.mMinMxx = Math.Min(this.mMinMxx, this.mSurfaceData[i][j].Mxx);
                    this.mMinMyy = Math.Min(this.mMinMyy, this.mSurfaceData[i][j].Myy);

                }
            }
        }


        public CSurfaceForcesLimit(IForceLimit[][] SurfaceData)
        {
            this.mSurfaceData = SurfaceData;

            this.CalculateLimits();
        }

        public IForceLimit[] MxxMyyPoints(double P)
        {
            IForceLimit[] CurveForces;
            SurfaceTools.CalculateMxxMyyPoints(P, this.mSurfaceData, out CurveForces);

            return CurveForces;
        }

        #region Properties

        public double MaxP { get { return this.mMaxP; } }
        public double MaxMxx { get { return this.mMaxMxx; } }
        public double MaxMyy { get { return this.mMaxMyy; } }
        public double MinP { get { return this.mMinP; } }
        public double MinMxx { get { return this.mMinMxx; } }
        public double MinMyy { get { return this.mMinMyy; } }
        public double CompressiveStrength
        {
            get
            {
                // Relies on each row running from tension at index 0 to compression at the end. An
                // empty grid gives 0.
                if (this.mSurfaceData.Length > 0 && this.mSurfaceData[0].Length > 0)
                    return this.mSurfaceData[0][this.mSurfaceData[0].Length - 1].P;
                return 0;
            }
        }

        public double TensileStrength
        {
            get
            {
                if (this.mSurfaceData.Length > 0 && this.mSurfaceData[0].Length > 0)
                    return this.mSurfaceData[0][0].P;
                return 0;
            }
        }
        public int ThetaCount { get { return this.mSurfaceData.Length; } }
        /// <summary>
        /// Uses the length of row 0 for every row. With no rows, it throws.
        /// </summary>
        public int ForceCount { get { return this.mSurfaceData[0].Length; } }
        /// <summary>
        /// The angle index comes first, then the axial-load index.
        /// </summary>
        public IForceLimit this[int ThetaIndex, int ForceIndex] { get { return this.mSurfaceData[ThetaIndex][ForceIndex]; } }

        #endregion
    }

}
