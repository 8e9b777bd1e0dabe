namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// How one group of bars of a section may be laid; pass it back to the calculator.
    /// </summary>
    public interface INbrRebarDesignSpec
    {
    }
}
