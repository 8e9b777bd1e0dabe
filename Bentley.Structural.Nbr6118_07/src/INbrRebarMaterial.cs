namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Data to describe rebar material.
    /// </summary>
    public interface INbrRebarMaterial
    {
        /// <summary>
        /// Gets the modulus of elasticity of this material in psi.
        /// </summary>
        double Es { get; }

        /// <summary>
        /// Gets the yield strength of this material in psi.
        /// </summary>
        double Fy { get; }
    }
}
