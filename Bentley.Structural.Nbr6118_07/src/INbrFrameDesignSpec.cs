namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// How the rebar of a frame is to be designed, span by span; pass it back to the calculator.
    /// </summary>
    public interface INbrFrameDesignSpec
    {
    }
}
