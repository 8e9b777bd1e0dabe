using System;
using System.Collections.Generic;
using System.Linq;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Sections;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Surface
{
    /// <summary>
    /// Capacity surface indexed [theta, strain step]; all per-load queries work on the meridian
    /// curve at the load's angle alpha.
    /// </summary>
    public class InteractionSurface
    {
        #region Fields

        private readonly Section[] m_sections;
        private readonly ForceLimit[,] m_surface;
        private readonly SurfaceGeometry m_surfaceGeometry;
        private readonly int m_balancedStrainIndex;
        private ForceLimit[] m_balancedForces;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Finds the point on the surface at the load's axial force with the largest moment along
        /// alpha, by cutting every segment of the closed meridian curve with a horizontal plane.
        /// </summary>
        private ForceLimit GetSurfaceForceXZPlane(ForceData force)
        {
            // If force is outside the max-min limits, return null
            if (MathExtensions.MathEx.IsGreaterThan(force.P, CompressiveStrength) || MathExtensions.MathEx.IsLessThan(force.P, TensileStrength))
                return null;

            ForceLimit forceIntersect;
            ForceLimit smallestRotatedXOnly = null;
            ForceLimit[] PMPoints = this.PMPoints(force.Alpha);
            for (int i = 0; i < PMPoints.Length; i++)
            {
                // Calculate points i and i+1, using circular array rotation if needed
                int i1 = (i + 1) % PMPoints.Length;

                // A straight horizontal line will have its force as the average of its passing points
                forceIntersect = SurfaceTools.InterpolateParallelToXYPlane(force.P, PMPoints[i], PMPoints[i1]);

                if (forceIntersect != null)
                {
                    // Several segments can cross the same P level; keeping the largest Mxx picks
                    // the outer boundary.
                    if (smallestRotatedXOnly == null ||
                        forceIntersect.Mxx > smallestRotatedXOnly.Mxx)
                    {
                        smallestRotatedXOnly = forceIntersect;
                    }
                }
            }
            // We have our result in the gravity center plane (instead of at the Y = 0 plane)
            if (smallestRotatedXOnly == null)
                return null;

            // We must translate back to the (x,p)-plane, in the rebar coordenates.
            return SurfaceTools.Rotated(force.Alpha, smallestRotatedXOnly);
        }

        /// <summary>
        /// Projects the load along the line from the surface center through the load point. A null
        /// center is computed and written back through ref so GetRatio can reuse it; a given center
        /// is treated as global and rotated into the meridian plane.
        /// </summary>
        private ForceLimit GetProjectedPoint(ref xyz? center, ForceData force)
        {
            /**
             *  Interaction surface angle is in relation to the X axis in the _XZ (and not _XpZ) plane.
             * The lines in the surface are all centered in this plane. We must check the intersection 
             * of these lines with the line which contains the desired point [angle] and the center of
             * the interaction surface.
             */
            xyz center2d;
            var surf = PMPoints(force.Alpha);

            
            if (center.HasValue)
            {
                // If center of surface is provided, we don't need to recalculate, since we're iterating the same surface multiple times!
                center2d = MathXYZ.RotateAboutZ(-force.Alpha, center.Value);            
            }
            else{
                // If center of surface wasn't provided, we must calculate the gravity center of this surface and rotate it to he (X,P) plane.
                var center2dTemp = MathXYZ.GravityCenter(SurfaceTools.ToXY(surf));
                center2d = new xyz(center2dTemp.x, 0, center2dTemp.y);

                // Stored in global coordinates, matching how a supplied center is read above.
                center = MathXYZ.RotateAboutZ(force.Alpha, center2d);
            }
            // The line we will calculate against the surface is the one we have defined, 
            // rotated at 'alpha'
            xyz forceResultant = force.Force - center2d;
            
            // For bending with no compression, we may have wrong isZero results at arctan. This is an issue, since 
            // float precisions may lead to events such as arctan(-3.37E-17) as 179.99999999999943!
            // Thus, we force it to arctan(0) == 0 degrees in this case..

            xyz forceLine = MathExtensions.MathEx.IsZero(forceResultant.Length()) ? 
                                new xyz(1, 0, force.P) : new xyz(force.Mu, 0, force.P);

            // Find the intersection at the _XpZ surface
            var projectedInPlaneX = SurfaceTools.IntersectionBetweenCurveAndLine(surf, center2d, forceLine);
            if (projectedInPlaneX == null)
                return null;

            // We must translate back to the (x,p)-plane, in the rebar coordenates.
            return SurfaceTools.Rotated(force.Alpha, projectedInPlaneX);
        }

        private ForceLimit GetProjectedPointFromOrigin(ForceData force)
        {
            xyz? zero = xyz.ZERO;
            return GetProjectedPoint(ref zero, force);
        }

        private void CalculateBalancedForces()
        {
            if (m_balancedForces != null)
                return;

            m_balancedForces = new ForceLimit[ThetaLength];

            for (int i = 0; i < ThetaLength; i++)
                m_balancedForces[i] = m_surface[i, m_balancedStrainIndex];
        }

        /// <summary>
        /// Ratio = distance(center, load) / distance(center, surface point) along the same ray; 1
        /// lies on the surface, e.g. 30 / 60 = 0.5 is inside. A null projection is not handled
        /// here.
        /// </summary>
        private double GetRatio(ForceData force)
        {
            xyz? center = null;
            ForceLimit projectedPoint = GetProjectedPoint(ref center, force);

            double d12 = ((xyz)center).DistanceToPoint(projectedPoint.Force);
            double d1p = ((xyz)center).DistanceToPoint(force.Force);

            return d1p / d12;

        }

        /// <summary>
        /// Normalises Pu about the midpoint Cm of the axial range: Pu = Cm gives 0 and either limit
        /// gives 1. Example: limits 1000 and -200 give Cm 400, so Pu 700 gives 300 / 600 = 0.5.
        /// </summary>
        private double GetPu_Pn(double Pu)
        {
            double Cm = (CompressiveStrength + TensileStrength) / 2;

            // Corota o eixo Cm, que pode estar errado.
            if (Pu - Cm > 0)
                return (Pu - Cm) / (CompressiveStrength - Cm);
            else
                return (Pu - Cm) / (TensileStrength - Cm);
        }


        #endregion Methods

        /// <summary>
        /// Cache of meridian curves by angle; the comparer treats angles within 0.1 degree as one
        /// key.
        /// </summary>
        private readonly Dictionary<double, ForceLimit[]> m_PMPoints = new Dictionary<double, ForceLimit[]>(new AngleEqualityComparer());

        private class AngleEqualityComparer : IEqualityComparer<double>
        {
            private const double AngleTolerance = 0.1;

            #region IEqualityComparer<double> Members

            public bool Equals(double x, double y)
            {
                //rotate both angles with the same value (the 360 modulo) to prevent the
                //initial and final angle falling in different sides of the turn (360 degree)
                x = x % 360;
                y = y % 360;
                return Math.Abs(x - y) < AngleTolerance;
            }

            public int GetHashCode(double obj)
            {
                // Buckets of 0.1 degree; two angles within tolerance can still land in
                // neighbouring buckets and miss the cache.
                return (int)((obj % 360) / AngleTolerance);
            }

            #endregion
        }

        #region Constructors

        public InteractionSurface(Section[] sections, ForceLimit[,] surface, int balancedStrainIndex)
        {
            m_sections = sections;
            m_surface = surface;
            m_surfaceGeometry = new SurfaceGeometry(surface);
            m_balancedStrainIndex = balancedStrainIndex;
        }

        #endregion Constructors

        #region Properties

        public Section[] Sections
        {
            get
            {
                return m_sections;
            }
        }

        public ForceLimit[,] Surface
        {
            get
            {
                return m_surface;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Not thread-safe: the dictionary is filled lazily without locking.
        /// </summary>
        public ForceLimit[] PMPoints(double alpha)
        {
            if (m_PMPoints.ContainsKey(alpha))
                return m_PMPoints[alpha];

            var pmPoints = m_surfaceGeometry.PMPoints(alpha);
            m_PMPoints.Add(alpha, pmPoints);
            return pmPoints;
        }

        public ForceLimit[] MxxMyyPoints(double p)
        {
            return m_surfaceGeometry.MxxMyyPoints(p);
        }

        public ForceResult[] Calculate(ForceData[] forces)
        {
            List<ForceResult> results = new List<ForceResult>(forces.Length);

            foreach (ForceData force in forces)
            {
                ForceLimit horizontalProjectedPoint = GetSurfaceForceXZPlane(force);

                double pu_pn = GetPu_Pn(force.P);

                ForceLimit projectedPointFromOrigin = GetProjectedPointFromOrigin(force);

                double ratio = GetRatio(force);

                results.Add(new ForceResult(force, horizontalProjectedPoint, pu_pn, projectedPointFromOrigin, ratio));
            }
            return results.ToArray();
        }

        public double[] CalculateRatios(ForceData[] forces)
        {
            List<double> results = new List<double>(forces.Length);

            foreach (ForceData force in forces)
                results.Add(GetRatio(force));

            return results.ToArray();

        }


        public ForceLimit[] BalancedForces()
        {
            CalculateBalancedForces();
            return m_balancedForces;


        }
        #endregion Methods

        #region Methods

        public double CompressiveStrength
        {
            get
            {
                return m_surfaceGeometry.MaxP;
            }
        }

        public double TensileStrength
        {
            get
            {
                return m_surfaceGeometry.MinP;
            }
        }

        public double AxialMomentRatio
        {
            get
            {
                // Axial range over the larger of the two moment ranges, so the ratio reflects the
                // dominant bending direction.
                return (m_surfaceGeometry.MaxP - m_surfaceGeometry.MinP) / Math.Max(m_surfaceGeometry.MaxMxx - m_surfaceGeometry.MinMxx, m_surfaceGeometry.MaxMyy - m_surfaceGeometry.MinMyy);
            }
        }

        public int ThetaLength
        {
            get
            {
                return m_surface.GetLength(0);
            }
        }

        public int StrainLength
        {
            get
            {
                return m_surface.GetLength(1);
            }
        }

        public int BalancedStrainIndex
        {
            get
            {
                return m_balancedStrainIndex;
            }
        }

        #endregion Methods
    }
}
