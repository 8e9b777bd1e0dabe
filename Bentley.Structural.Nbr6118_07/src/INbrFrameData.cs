namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Opaque data of a frame; pass it back to the calculator.
    /// </summary>
    public interface INbrFrameData
    {
    }
}
