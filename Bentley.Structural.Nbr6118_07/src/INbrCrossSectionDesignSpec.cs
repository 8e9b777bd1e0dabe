namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// How the rebar of a cross section is to be designed; pass it back to the calculator.
    /// </summary>
    public interface INbrCrossSectionDesignSpec
    {
    }
}
