/*
 * Immutable force resultant at a section: a name, a reference point, axial force Pz, moments Mx
 * and My, shears Vy and Vx and torsion Tz. ResultantAxialForceLocation turns the moments into an
 * offset of the axial force from the reference point. Subclasses supply moving, scaling, adding
 * and zeroing.
 */
using System;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class CrossSectionForce<SectForce> : ICrossSectionForce<SectForce>
    {
        private readonly string m_name;
        private readonly IPoint2D m_forceLocation;
        private readonly double m_pz;
        private readonly double m_mx;
        private readonly double m_my;
        private readonly double m_vy;
        private readonly double m_vx;
        private readonly double m_tz;

        /// <summary>
        /// Leaves the name and location null and every component zero.
        /// </summary>
        protected CrossSectionForce() { }

        public CrossSectionForce(string name, IPoint2D forceLocation, double pz, double mx, double my, double vy, double vx, double tz)
        {
            // A null location is rejected, because ResultantAxialForceLocation reads its
            // coordinates.
            if (forceLocation == null)
            {
                throw new Exception("null location passed into CrossSectionForce constructor");
            }
            m_name = name;
            m_forceLocation = forceLocation;
            m_pz = pz;
            m_mx = mx;
            m_my = my;
            m_vy = vy;
            m_vx = vx;
            m_tz = tz;
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public IPoint2D ForceLocation
        {
            get
            {
                return m_forceLocation;
            }
        }

        public double Pz
        {
            get
            {
                return m_pz;
            }
        }

        public double Mx
        {
            get
            {
                return m_mx;
            }
        }

        public double My
        {
            get
            {
                return m_my;
            }
        }

        public double Vy
        {
            get
            {
                return m_vy;
            }
        }

        public double Vx
        {
            get
            {
                return m_vx;
            }
        }

        public double Tz
        {
            get
            {
                return m_tz;
            }
        }

        public IPoint2D ResultantAxialForceLocation()
        {
            // With no axial force the offset My/Pz is undefined, so the reference point itself is
            // returned.
            if (Pz == 0.0)
            {
                return ForceLocation;
            }

            // Example: location (0, 0), Pz 100, My 50, Mx 20 gives (0.5, -0.2); the minus sign on
            // the Y offset comes from Mx.
            double xCoord = ForceLocation.X + My / Pz;
            double yCoord = ForceLocation.Y - Mx / Pz;

            return GeometryApi1.Create.Point2D(xCoord, yCoord);
        }

        public abstract SectForce TransformedToLocation(Bentley.Structural.GeometryApi1.IPoint2D location);
        public abstract SectForce Scaled(double scaleFactor);
        public abstract SectForce WithForceAddedIn(SectForce otherForce);
        public abstract SectForce ZeroForce();
    }
}
