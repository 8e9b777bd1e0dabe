/*
 * Holds one set of section forces (axial Pz, moments Mx and My, shears Vy and Vx, torsion Tz) at a
 * point, and derives new instances from it rather than changing it. TransformedToLocation moves
 * the moments to another point, and WithForceAddedIn uses it to sum two forces about this force's
 * point. ZeroForce gives a neutral starting value for such sums.
 */
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// The forces at one cross section, about the given location.
    /// </summary>
    internal class CsaCrossSectionForce : CrossSectionForce<CsaCrossSectionForce>, ICsaCrossSectionForce
    {
        /// <summary>
        /// A parameterless constructor that reflection-based code, such as CustomXmlDeserializer,
        /// can call; it sets nothing.
        /// </summary>
        private CsaCrossSectionForce()
        {
        }

        public CsaCrossSectionForce(string name, IPoint2D forceLocation, double pz, double mx, double my, double vy, double vx, double tz)
            : base(name, forceLocation, pz, mx, my, vy, vx, tz)
        {
        }

        /// <summary>
        /// The factor is printed with the current culture, so 1.25 may appear as "1,25" in the
        /// name.
        /// </summary>
        public override CsaCrossSectionForce Scaled(double scaleFactor)
        {
            // The name records the factor, so scaling "D" by 1.25 gives "D*1.25".
            return new CsaCrossSectionForce(Name + "*" + scaleFactor.ToString(), ForceLocation, Pz * scaleFactor,
                                            Mx * scaleFactor, My * scaleFactor, Vy * scaleFactor, Vx * scaleFactor,
                                            Tz * scaleFactor);
        }

        public override CsaCrossSectionForce WithForceAddedIn(CsaCrossSectionForce otherForce)
        {
            // The other force is moved to this force's location first, so both sets of moments are
            // taken about the same point.
            CsaCrossSectionForce otherForceTransformed = otherForce.TransformedToLocation(ForceLocation);

            // The names are concatenated, so "D" plus "L" gives "D + L", and the sum stays at this
            // force's location.
            return new CsaCrossSectionForce(Name + " + " + otherForce.Name, ForceLocation, Pz + otherForceTransformed.Pz, Mx + otherForceTransformed.Mx, My + otherForceTransformed.My,
                                            Vy + otherForceTransformed.Vy, Vx + otherForceTransformed.Vx, Tz + otherForceTransformed.Tz);
        }

        public override CsaCrossSectionForce TransformedToLocation(IPoint2D location)
        {
            double xLever = location.X - ForceLocation.X;
            double yLever = location.Y - ForceLocation.Y;
            // The axial force times the lever arm adds moment. Moving Pz = 100 from (0,0) to (0,2)
            // adds 200 to Mx; moving it to (3,0) subtracts 300 from My. Pz, Vy and Vx are
            // unchanged.
            double mxTransformed = Mx + Pz * yLever;
            double myTransformed = My - Pz * xLever;
            // Shears add torsion in the same way: Vx = 10 moved by a yLever of 2 adds 20 to Tz,
            // and Vy = 10 moved by an xLever of 3 subtracts 30.
            double tzTransformed = Tz + Vx * yLever - Vy * xLever;
            return new CsaCrossSectionForce(Name, location, Pz, mxTransformed, myTransformed, Vy, Vx, tzTransformed);
        }

        public override CsaCrossSectionForce ZeroForce()
        {
            // All components are zero, so moving this force changes nothing. Summing from it with
            // WithForceAddedIn keeps the origin as the location and gives names such as "zero +
            // D".
            return new CsaCrossSectionForce("zero", Create.Point2D(0, 0), 0, 0, 0, 0, 0, 0);
        }
    }
}
