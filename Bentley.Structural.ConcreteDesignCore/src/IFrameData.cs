namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Frame-wide data handed to a frame; a marker the design codes implement.
    /// </summary>
    public interface IFrameData
    {
    }
}
