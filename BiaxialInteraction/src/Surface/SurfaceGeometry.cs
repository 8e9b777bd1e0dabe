using System;
using System.Collections.Generic;
using MathExtensions.XYZ;
using MathEx = MathExtensions.MathEx;

namespace BiaxialInteraction.Surface
{
    /// <summary>
    /// Represents the geometry of the force interaction surface.
    /// </summary>
    internal class SurfaceGeometry
    {
        private const double TOLERANCE_FACTOR = 1E-5;

        private class Comparer : IComparer<double>
        {
            private readonly double m_tolerance = MathEx.ZERO;

            public Comparer(double tolerance)
            {
                m_tolerance = tolerance;
            }

            public int Compare(double x, double y)
            {
                if (MathEx.IsEqual(x, y, m_tolerance))
                    return 0;
                
                if (x > y)
                    return 1;
                
                return -1;
            }
        }

        private xyz? m_maxForce = null;
        private xyz? m_minForce = null;
        private readonly ForceLimit[,] m_surface; // [strain, theta]

        /// <summary>
        /// Creates a <see cref="SurfaceGeometry"/> object.
        /// </summary>
        /// <param name="surfaceData">Point cloud representing the force interaction surface.</param>
        public SurfaceGeometry(ForceLimit[,] surfaceData)
        {
            m_surface = surfaceData;
        }

        /// <summary>
        /// Calculates the max axial tolerance. 
        /// </summary>
        /// <returns></returns>
        private double AxialTolerance()
        {
            return TOLERANCE_FACTOR * (MaxP - MinP);
        }

        /// <summary>
        /// Calculates the max moment tolerance. 
        /// </summary>
        /// <returns></returns>
        private double MomentTolerance()
        {
            return TOLERANCE_FACTOR * Math.Max(MaxMxx-MinMxx, MaxMyy-MinMyy);
        }

        /// <summary>
        /// Calculates the force limits. 
        /// If the maximum force has been calculated the function does not do anything.
        /// </summary>
        private void CalculateLimits()
        {
            if (m_maxForce.HasValue && m_minForce.HasValue)
                return;
            
            foreach (var force in m_surface)
            {
                m_maxForce = m_maxForce.HasValue ? new xyz(Math.Max(m_maxForce.Value.x, force.Mxx),  Math.Max(m_maxForce.Value.y, force.Myy),  Math.Max(m_maxForce.Value.z, force.P))
                                                 : new xyz(                       force.Mxx ,                        force.Myy ,                        force.P);

                m_minForce = m_minForce.HasValue ? new xyz(Math.Min(m_minForce.Value.x, force.Mxx),  Math.Min(m_minForce.Value.y, force.Myy),  Math.Min(m_minForce.Value.z, force.P))
                                                 : new xyz(                        force.Mxx,                         force.Myy,                         force.P);
            }
        }

        /// <summary>
        /// Returns the surface geometry with the forces and depths rotated by the specified angle.
        /// Depths are axially considered but they are not rotated.
        /// </summary>
        /// <param name="alpha">Angle of rotation</param>
        /// <param name="surface">Surface geometry to be roated</param>
        /// <returns>Rotated surface</returns>
        private ForceLimit[,] RotatedSurface(double alpha, ForceLimit[,] surface)
        {
            var rotatedSurface = new ForceLimit[surface.GetLength(0),surface.GetLength(1)];

            for (var i = 0; i < surface.GetLength(0); i++)
            {
                for (var j = 0; j < surface.GetLength(1); j++)
                {
                    rotatedSurface[i,j] = SurfaceTools.Rotated(-alpha,surface[i,j]);
                }   
            }

            return rotatedSurface;
        }

        /// <summary>
        /// Applies the reduction factor.
        /// </summary>
        /// <param name="surface">Facttored surface.</param>
        /// <returns>Unfactored surface.</returns>
        private ForceLimit[,] UnfactoredSurface(ForceLimit[,] surface)
        {
            var unfactoredSurface = new ForceLimit[surface.GetLength(0),surface.GetLength(1)];

            for (var i = 0; i < surface.GetLength(0); i++)
            {
                for (var j = 0; j < surface.GetLength(1); j++)
                {
                    unfactoredSurface[i,j] = SurfaceTools.MultiplyForce(1.0 / surface[i,j].ReductionFactor, surface[i,j]);
                }
            }

            return unfactoredSurface;
        }

        private ForceLimit[] FactoredForces(ForceLimit[] forces)
        {
            var factoredForces = new ForceLimit[forces.Length];
            
            for (var i = 0; i < forces.Length; i++)
            {
                factoredForces[i] = SurfaceTools.MultiplyForce(forces[i].ReductionFactor, forces[i]);
            }
            return factoredForces;

        }

        /// <summary>
        /// Returns the force on the surface geometry with the axial force and moment angle of the input force.
        /// It returns null if there is no such force.
        /// </summary>
        /// <param name="force">Force position.</param>
        /// <returns>Returns the force on the surface geometry</returns>
        private ForceLimit GetSurfaceForceXZPlane(ForceData force)
        {
            if (MathEx.IsGreaterThan(force.P, MaxP) || MathEx.IsLessThan(force.P, MinP))
                return null;

            ForceLimit maxForce = null, intersectionForce;
            var pmPoints = PMPoints(force.Alpha);
            
           
            for (var i = 0; i < pmPoints.Length - 1; i++)
            {
                intersectionForce = SurfaceTools.InterpolateParallelToXYPlane(force.P, pmPoints[i], pmPoints[i+1]);
                
                if (intersectionForce == null) 
                    continue;

                if (maxForce == null || intersectionForce.Mxx > maxForce.Mxx)
                    maxForce = intersectionForce;
            }

            return maxForce;
        }

        /// <summary>
        /// Returns the forces on the XZ plane on the reference point cloud. 
        /// </summary>
        /// <param name="points">Collection of Facttored surface.</param>
        /// <returns>List of forces on the XZ plane of the point cloud.</returns>
        private ForceLimit[] ForcesOnXZPlane(ForceLimit[,] points)
        {
            var intersectionForces = new List<ForceLimit>();
            for (var i = 0; i < points.GetLength(0) - 1; i++)
            {
                for (var j = 0; j < points.GetLength(1) - 1; j++)
                {
                    var intersectionForce = SurfaceTools.InterpolateXZPlane(points[i, j], points[i + 1, j]);
                         
                    if (intersectionForce != null)
                        intersectionForces.Add(intersectionForce);

                    intersectionForce = SurfaceTools.InterpolateXZPlane(points[i, j], points[i, j + 1]);
                        
                    if (intersectionForce != null)
                        intersectionForces.Add(intersectionForce);
                }
            }

            return intersectionForces.ToArray();
        }            
    
        /// <summary>
        /// Calculates the max and min Axial force of a given forces collection.
        /// </summary>
        /// <param name="forces">Collection of Facttored surface.</param>
        /// <param name="maxP">Output. The max Axial force.</param>
        /// <param name="minP">Output. The min Axial force.</param>
        private void CalculateMaxMinP(ForceLimit[] forces, out double maxP, out double minP)
        {
            double? max = double.MinValue;
            double? min = double.MaxValue;

            foreach (var force in forces)
            {
                var p = force.P;
                if (!max.HasValue || p > max)
                {
                    maxP = force.P;
                    max = p;
                }
                if (!min.HasValue || p < min)
                {
                    minP = force.P;
                    min = p;
                }
            }

            maxP = max.Value;
            minP = min.Value;
        }
        
        /// <summary>
        /// Calculates the max and min average positions of a given force collection.
        /// </summary>
        /// <param name="forces">Facttored forces in the PM space XZ plane.</param>
        /// <param name="maxP">Maximum average position.</param>
        /// <param name="minP">Minimum average position.</param>
        private void CalculateMaxMinAverageForces(ForceLimit[] forces, out xyz maxP, out xyz minP)
        {
            double _maxP = default(double), _minP = default(double);
            
            CalculateMaxMinP(forces, out _maxP, out _minP);

            xyz? p1Max = null, p2Max = null, p1Min = null, p2Min = null;

            foreach (var force in forces)
            {
                var p = force.P;
                var mxx = force.Mxx;

                if (MathEx.IsEqual(_maxP, p, AxialTolerance()))
                {
                    if (!p1Max.HasValue || mxx > p1Max.Value.x)
                        p1Max = new xyz(mxx, p);
                    
                    if (!p2Max.HasValue || mxx < p2Max.Value.x)
                        p2Max = new xyz(mxx, p);
                }

                if (!MathEx.IsEqual(_minP, p, AxialTolerance())) 
                    continue;

                if (!p1Min.HasValue || mxx > p1Min.Value.x)
                    p1Min = new xyz(mxx, p);
                
                if (!p2Min.HasValue || mxx < p2Min.Value.x)
                    p2Min = new xyz(mxx, p);
            }

            maxP = MathXYZ.MiddlePoint(p1Max.Value, p2Max.Value);
            minP = MathXYZ.MiddlePoint(p1Min.Value, p2Min.Value);
        }

        /// <summary>
        /// Returns a Force with the same axial force but different moment from the input force.
        /// </summary>
        /// <param name="forces">The force collection to be used to obtain the specific force.</param>
        /// <param name="sourceForce">The force which corresponding force is sought.</param>
        /// <returns>The force with the same axial force but different moment from the input force.</returns>
        private ForceLimit SamePForceWithDifferentMxx(ForceLimit[] forces, ForceLimit sourceForce)
        {
            foreach (var force in forces)
            {
                if (MathEx.IsEqual(force.P, sourceForce.P, AxialTolerance()) &&
                    !MathEx.IsEqual(force.Mxx, sourceForce.Mxx, MomentTolerance()))
                    return force;
            }

            return null;
        }

        /// <summary>
        /// Assigns the input forces to the corresponding outputs. The positive moment
        /// force is the one with the most positive moment.
        /// </summary>
        /// <param name="axialForce1">First force.</param>
        /// <param name="axialForce2">Second force</param>
        /// <param name="axialMxxPos">The positive moment force.</param>
        /// <param name="axialMxxNeg">The negative moment force.</param>
        private static void AssignPosAndNeg(ForceLimit axialForce1, ForceLimit axialForce2, out ForceLimit axialMxxPos, out ForceLimit axialMxxNeg)
        {
            if (axialForce2 == null)
            {
                axialMxxPos = axialForce1;
                axialMxxNeg = axialForce1;
                return;
            }

            if (axialForce1.Mxx > axialForce2.Mxx)
            {
                axialMxxPos = axialForce1;
                axialMxxNeg = axialForce2;
                return;
            }

            axialMxxPos = axialForce2;
            axialMxxNeg = axialForce1;
        }

        /// <summary>
        /// Returns the citical pM interaction points ordered. 
        /// </summary>
        /// <param name="forces">The input forces to be ordered.</param>
        /// <returns>The input forces ordered.</returns>
        private ForceLimit[] OrderedForces(ForceLimit[] forces)
        {
            xyz maxP, minP;
            CalculateMaxMinAverageForces(forces, out maxP, out minP);

            var comparer = new Comparer(AxialTolerance());
            var positivePMForces = new SortedList<double, ForceLimit>(comparer);
            var negativePMForces = new SortedList<double, ForceLimit>(comparer);

            foreach (var force in forces)
            {
                if (force.Mxx > MathEx.Interpolate(force.P, minP.y, maxP.y, minP.x, maxP.x))
                {
                    var index = positivePMForces.IndexOfKey(force.P);
                    
                    if (index == -1)
                        positivePMForces.Add(force.P, force);
                    else if (force.Mxx > positivePMForces.Values[index].Mxx)
                        positivePMForces[force.P] = force;
                }
				else
                {
                    var index = negativePMForces.IndexOfKey(-force.P);

                    if (index == -1)
                        negativePMForces.Add(-force.P, force);
                    else if (force.Mxx < negativePMForces.Values[index].Mxx)
                        negativePMForces[-force.P] = force;
                }
            }

            var listOfForces = new List<ForceLimit>(positivePMForces.Count + negativePMForces.Count);
            listOfForces.AddRange(positivePMForces.Values);
            listOfForces.AddRange(negativePMForces.Values);

            return listOfForces.ToArray();
        }

        #region PUBLIC
        /// <summary>
        /// Returns the forces with a given positive XZ moment component and Y equals zero.
        /// </summary>
        /// <param name="p">Axial force.</param>
        /// <returns>Returns the force positive MY component[cached in a point].</returns>
        public ForceLimit[] MxxMyyPoints(double p)
        {
            var res = new ForceLimit[m_surface.GetLength(0)];

            for (var i = 0; i < m_surface.GetLength(0); i++)
            {
                for (var j = 0; j < m_surface.GetLength(1) - 1; j++)
                {
                    res[i] = SurfaceTools.InterpolateParallelToXYPlane(p, m_surface[i, j], m_surface[i, j + 1]);
                    
                    if (res[i] != null)
                        break;
                }
            }

            return res;
        }

        /// <summary>
        /// Returns the pM critical interaction surface.
        /// </summary>
        /// <param name="alpha">Angle of the rotation.</param>
        /// <returns>The pM critical interaction surface.</returns>
        public ForceLimit[] PMPoints(double alpha)
        {
            var rotatedSurface = RotatedSurface(alpha, m_surface);

            rotatedSurface = UnfactoredSurface(rotatedSurface);

            var intersectionPoints = ForcesOnXZPlane(rotatedSurface);

            intersectionPoints = OrderedForces(intersectionPoints);


            return FactoredForces(intersectionPoints);
        }


        /// <summary>
        /// Absolute maximum axial force.
        /// </summary>
        public double MaxP
        {
            get
            {
                CalculateLimits();
                return m_maxForce.Value.z;
            }
        }

        /// <summary>
        /// Absolute maximum bending moment about the X axis.
        /// </summary>
        public double MaxMxx
        {
            get
            {
                CalculateLimits();
                return m_maxForce.Value.x;
            }
        }

        /// <summary>
        /// Absolute maximum bending moment about the Y axis.
        /// </summary>
        public double MaxMyy
        {
            get
            {
                CalculateLimits();
                return m_maxForce.Value.y;
            }
        }

        /// <summary>
        /// Absolute minimum axial force.
        /// </summary>
        public double MinP
        {
            get
            {
                CalculateLimits();
                return m_minForce.Value.z;
            }
        }

        /// <summary>
        /// Absolute minimum bending moment about the X axis.
        /// </summary>
        public double MinMxx
        {
            get
            {
                CalculateLimits();
                return m_minForce.Value.x;
            }
        }

        /// <summary>
        /// Absolute minimum bending moment about the Y axis.
        /// </summary>
        public double MinMyy
        {
            get
            {
                CalculateLimits();
                return m_minForce.Value.y;
            }
        }

        #endregion
    }
}
