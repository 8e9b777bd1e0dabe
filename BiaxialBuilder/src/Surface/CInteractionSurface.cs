/*
 * Wraps a grid of limit points, with rows by angle and columns by axial load, and checks loads
 * against it. For each load, the surface is turned by minus the load's Alpha and its reduction
 * factors are divided out. It is then sliced with the XZ plane into a closed P–M contour, and the
 * factors are reapplied. Calculate uses that contour for three results per load: the capacity at
 * the same P, the point where a ray from the origin through the load meets the contour, and a
 * ratio measured from the midpoint between the compressive and tensile strengths.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Section;
using MathExtensions;
using MathExtensions.XYZ;
using System.Collections.Generic;

namespace BiaxialInteraction.Surface
{
    internal class CInteractionSurface : IInteractionSurface
    {
        #region Fields

        readonly IBiaxialSection mSection;
        readonly ISteelMaterial mSteelMaterial;
        readonly IConcreteMaterial mConcreteMaterial;

        readonly CSurfaceForcesLimit mSurfaceData;
        CCurveForcesLimit mBalancedPoints;

        #endregion

        #region Methods

        private void CalculateBalancedPoints()
        {
            IForceLimit[] BalancedPoints = new IForceLimit[mSurfaceData.ThetaCount];

            for (int i = 0; i < mSurfaceData.ThetaCount; i++)
            {
                // Reads column 11 of every row, so ForceCount must exceed 11.
                BalancedPoints[i] = mSurfaceData[i, 11]; //Xc = 0.003 / (0.003 + e_s);
            }

            this.mBalancedPoints = new CCurveForcesLimit(BalancedPoints);
        }

        private void AddUniqueToList(List<IForceLimit> List, IForceLimit Point)
        {
            // == on interface types compares references, so only the same object repeated at the
            // end is skipped.
            if (List.Count > 0 && List[List.Count - 1] == Point)
                return;

            List.Add(Point);
        }

        /// <summary>
        /// Turning by -Alpha brings the load's moment direction onto the Mxx axis. Dividing by
        /// ReductionFactor restores the nominal values before slicing.
        /// </summary>
        private void CalculateRotatedPoints(double Alpha, out IForceLimit[,] Points)
        {
            Points = new IForceLimit[this.mSurfaceData.ThetaCount, this.mSurfaceData.ForceCount];
            for (int TI = 0; TI < this.mSurfaceData.ThetaCount; TI++)
            {
                for (int FI = 0; FI < this.mSurfaceData.ForceCount; FI++)
                {
                    Points[TI, FI] = SurfaceTools.MultiplyForce(1 / this.mSurfaceData[TI, FI].ReductionFactor, this.mSurfaceData[TI, FI].RotatedAboutZ(-Alpha));
                }
            }
        }

        private List<IForceLimit> CalculateBothPMPoints(double Alpha)
        {
            IForceLimit[,] SurfaceData;
            this.CalculateRotatedPoints(Alpha, out SurfaceData);

            List<IForceLimit> Mxx = new List<IForceLimit>();
            List<IForceLimit> MxxNeg = new List<IForceLimit>();
            IForceLimit Point;
            int FI;
            int TI;
            // The loops stop one short of the last row and column so that the neighbours TI + 1
            // and FI + 1 stay in range.
            for (FI = 0; FI < this.mSurfaceData.ForceCount - 1; FI++)
            {
                IForceLimit MaxMxx = null;
                IForceLimit MinMxx = null;
                for (TI = 0; TI < this.mSurfaceData.ThetaCount - 1; TI++)
                {
                    // Checks where each edge to the next angle and each edge to the next axial
                    // column crosses the XZ plane, keeping the crossings with the largest and
                    // smallest Mxx for this column.
                    if (SurfaceTools.InterpolateXZPlane(SurfaceData[TI, FI], SurfaceData[TI + 1, FI], out Point))
                    {
                        if (MaxMxx == null || Point.Mxx > MaxMxx.Mxx) MaxMxx = Point;
                        if (MinMxx == null || Point.Mxx < MinMxx.Mxx) MinMxx = Point;
                    }
                    if (SurfaceTools.InterpolateXZPlane(SurfaceData[TI, FI], SurfaceData[TI, FI + 1], out Point))
                    {
                        if (MaxMxx == null || Point.Mxx > MaxMxx.Mxx) MaxMxx = Point;
                        if (MinMxx == null || Point.Mxx < MinMxx.Mxx) MinMxx = Point;
                    }
                }
                if (MaxMxx != null) Mxx.Add(MaxMxx);
                if (MinMxx != null) MxxNeg.Add(MinMxx);
            }

            List<IForceLimit> Points = new List<IForceLimit>();

            // The max-Mxx side is added in rising column order and the min-Mxx side in reverse, so
            // the contour runs up one side and back down the other. Each point is scaled by its
            // own ReductionFactor.
            for (int i = 0; i < Mxx.Count; i++)
            {
                Points.Add(SurfaceTools.MultiplyForce(Mxx[i].ReductionFactor, Mxx[i]));
            }

            for (int i = 0; i < MxxNeg.Count; i++)
            {
                Points.Add(SurfaceTools.MultiplyForce(MxxNeg[MxxNeg.Count - i - 1].ReductionFactor, MxxNeg[MxxNeg.Count - i - 1]));
            }

            //Close Curve
            Points.Add(Points[0]);

            return Points;
        }

        /// <summary>
        /// Loads beyond the compressive or tensile strength get a default SForceLimit. Otherwise
        /// the first contour segment that brackets P wins, and the search meets the max-Mxx side
        /// first.
        /// </summary>
        private IForceLimit GetSurfaceForceXZPlane(IForceData Force)
        {
            IForceLimit Point;
            List<IForceLimit> XZPoints = this.CalculateBothPMPoints(Force.Alpha);

            if (MathEx.IsGreaterThan(Force.P, this.CompressiveStrength) || MathEx.IsLessThan(Force.P, this.TensileStrength))
                return new SForceLimit();

            for (int i = 0; i < XZPoints.Count - 1; i++)
            {
                if (SurfaceTools.InterpolateParallelToXYPlane(Force.P, XZPoints[i], XZPoints[i + 1], out Point))
                {
                    return Point;
                }
            }

            return new SForceLimit();
        }

        private IForceLimit GetProjectedPoint(xyz Center, IForceData Force)
        {
            IForceLimit Point;
            List<IForceLimit> XZPoints = this.CalculateBothPMPoints(Force.Alpha);

            xyz SecondPoint;
            // In the rotated plane the load lies at (Mu, 0, P), and that point fixes the line
            // through Center.
            if (MathEx.IsZero(Force.Mu))
            {
                // With zero moment, the line runs vertically through the load's axial value; when the
                // load sits on the center, a unit moment direction gives the line a horizontal direction.
                SecondPoint = new xyz(0, 0, Force.P);
                if (MathEx.IsZero(Center.DistanceToPoint(SecondPoint)))
                    SecondPoint = new xyz(1, 0, Force.P);
            }
            else
            {
                SecondPoint = new xyz(Force.Mu, 0, Force.P);
            }

            if (SurfaceTools.IntersectionBetweenCurveAndLine(XZPoints.ToArray(), Center, SecondPoint, out Point))
            {
                // The crossing is turned back by +Alpha into global axes. When there is no
                // crossing, the helper's out value is returned unrotated.
                return Point.RotatedAboutZ(Force.Alpha);
            }
            else
            {
                return Point;
            }
        }

        private IForceLimit GetProjectedPointFromOrigin(IForceData Force)
        {
            return this.GetProjectedPoint(xyz.ZERO, Force);
        }

        /// <summary>
        /// The ratio is the distance from the center to the load divided by the distance from the
        /// center to the contour along the same line. For example, 50 / 100 gives 0.5, and values
        /// below 1 mean the load is inside.
        /// </summary>
        private double GetRatio(IForceData Force)
        {
            // Center P is the midpoint: with strengths 1000 and -200, it sits at 400.
            xyz Center = new xyz(0, 0, (this.CompressiveStrength + this.TensileStrength) / 2);
            IForceLimit Point = this.GetProjectedPoint(Center, Force);
            xyz NewPoint = new xyz(Point.Mxx, Point.Myy, Point.P);

            return Center.DistanceToPoint(new xyz(Force.Mxx, Force.Myy, Force.P)) / Center.DistanceToPoint(NewPoint);
        }

        #endregion

        #region Constructors
        public CInteractionSurface(IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial, IForceLimit[][] SurfaceForces)
        {
            this.mSection = Section;
            this.mSteelMaterial = SteelMaterial;
            this.mConcreteMaterial = ConcreteMaterial;

            this.mSurfaceData = new CSurfaceForcesLimit(SurfaceForces);

            // Balanced points are fixed at construction from the grid given here.
            this.CalculateBalancedPoints();
        }

        #endregion

        #region Properties

        public ICurveForcesLimit BalancedPoints { get { return this.mBalancedPoints; } }
        public IBiaxialSection Section { get { return this.mSection; } }
        public ISteelMaterial SteelMaterial { get { return this.mSteelMaterial; } }
        public IConcreteMaterial ConcreteMaterial { get { return this.mConcreteMaterial; } }
        public ISurfaceForcesLimit SurfaceData { get { return this.mSurfaceData; } }

        #endregion

        public ICurveForcesLimit PMPoints(double Alpha)
        {
            return new CCurveForcesLimit(this.CalculateBothPMPoints(Alpha).ToArray());
        }

        public ICurveForcesLimit MxxMyyPoints(double P)
        {
            return new CCurveForcesLimit(this.mSurfaceData.MxxMyyPoints(P));
        }

        /// <summary>
        /// Adds one result entry per load, in the order the loads are given.
        /// </summary>
        public ICurveForcesResult Calculate(ICurveForcesData Forces)
        {
            CCurveForcesResult Result = new CCurveForcesResult(this.CompressiveStrength, this.TensileStrength);

            for (int i = 0; i < Forces.Count; i++)
            {
                Result.Add(Forces[i], this.GetSurfaceForceXZPlane(Forces[i]),
                    this.GetProjectedPointFromOrigin(Forces[i]), this.GetRatio(Forces[i]));
            }

            return Result;
        }

        /// <summary>
        /// Both strengths are read from the ends of the first row of the grid.
        /// </summary>
        public double CompressiveStrength { get { return this.mSurfaceData.CompressiveStrength; } }
        public double TensileStrength { get { return this.mSurfaceData.TensileStrength; } }

    }
}
