namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Forces acting on a concrete cross-section.
    /// </summary>
    public interface INbrCrossSectionForce
    {
        /// <summary>
        /// Pz is the axial force, Mx and My are bending moments, Vy and Vx are shears, and Tz is
        /// torsion.
        /// </summary>
        string Name { get; }

        double Pz { get; }

        double Mx { get; }

        double My { get; }

        double Vy { get; }

        double Vx { get; }

        double Tz { get; }

        /// <summary>
        /// The only settable member, so it can be written after the force has been created.
        /// </summary>
        double MaxSpanMoment { get; set; }
    }
}
