/*
 * Holds an NBR section force: the six resultants at a point, plus an immutable loading type and a
 * settable maximum span moment. Scaling, adding and relocating never change the instance; each
 * builds a new force. WithForceAddedIn first moves the other force to this force's location
 * through TransformedToLocation, so the moments are summed about one common point. Only forces
 * with equal loading types may be combined.
 */
using System;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.ConcreteDesignCore;
using System.ComponentModel;

namespace Bentley.Structural.Nbr6118_07
{
    [Category("DC for Code Criterion")]
    [Serializable]
    internal class NbrCrossSectionForce : CrossSectionForce<NbrCrossSectionForce>,
                                          INbrCrossSectionForce
    {
        /// <summary>
        /// Starts at 0 and changes only through the setter. Forces built by the methods below are
        /// constructed fresh, so they start at 0 again.
        /// </summary>
        private double m_maxSpanMoment = 0;
        private readonly LoadingType m_loadingType;
        public NbrCrossSectionForce(string name, IPoint2D forceLocation, double pz, double mx, double my, double vy, double vx, double mz, LoadingType loadingType)
            : base(name, forceLocation, pz, mx, my, vy, vx, mz)
        {
            m_loadingType = loadingType;
        }

        public LoadingType LoadingType
        {
            get { return m_loadingType; }
        }
        public double MaxSpanMoment
        {
            get { return m_maxSpanMoment; }
            set { m_maxSpanMoment = value; }
        }

        public override NbrCrossSectionForce Scaled(double scaleFactor)
        {
            // All six components are scaled, while the location and loading type are kept. For
            // example, a force named "D" scaled by 1.4 is named "D*1.4".
            return new NbrCrossSectionForce(Name + "*" + scaleFactor.ToString(), ForceLocation, Pz * scaleFactor,
                                         Mx * scaleFactor, My * scaleFactor, Vy * scaleFactor, Vx * scaleFactor,
                                         Tz * scaleFactor, LoadingType);
        }

        public override NbrCrossSectionForce WithForceAddedIn(NbrCrossSectionForce otherForce)
        {
            // Summing persistent and transient actions, for example, throws instead of producing a
            // result with a single loading type.
            if (LoadingType != otherForce.LoadingType)
                throw new Exception("cannot combine incompatible loading types in NbrCrossSectionForce::WithForceAddedIn()");

            // Moments taken about different points cannot be added directly, so the other force is
            // moved to this force's location first.
            NbrCrossSectionForce otherForceTransformed = otherForce.TransformedToLocation(ForceLocation);

            return new NbrCrossSectionForce(Name + " + " + otherForce.Name, ForceLocation, Pz + otherForceTransformed.Pz, Mx + otherForceTransformed.Mx, My + otherForceTransformed.My,
                                         Vy + otherForceTransformed.Vy, Vx + otherForceTransformed.Vx, Tz + otherForceTransformed.Tz, LoadingType);
        }

        public override NbrCrossSectionForce TransformedToLocation(IPoint2D location)
        {
            // The levers run from the current location to the target. For example, Pz = 100 moved
            // by yLever = 0.2 raises Mx by 20. With xLever = 0.2 instead, My drops by 20. The
            // shears and Pz themselves do not change.
            double xLever = location.X - ForceLocation.X;
            double yLever = location.Y - ForceLocation.Y;
            double mxTransformed = Mx + Pz * yLever;
            double myTransformed = My - Pz * xLever;
            // Torsion picks up the moment of the shears about the new point: Vx times the y lever
            // minus Vy times the x lever.
            double mzTransformed = Tz + Vx * yLever - Vy * xLever;
            return new NbrCrossSectionForce(Name, location, Pz, mxTransformed, myTransformed,
                                         Vy, Vx, mzTransformed, LoadingType);
        }

        public override NbrCrossSectionForce ZeroForce()
        {
            // The zero force sits at the origin and is always Persistent, whatever this force's
            // loading type is.
            return new NbrCrossSectionForce("zero", Create.Point2D(0, 0), 0, 0, 0, 0, 0, 0, LoadingType.Persistent);
        }
    }
}
