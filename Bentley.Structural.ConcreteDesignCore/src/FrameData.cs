/*
 * Empty implementation of the frame data interface; it carries no values.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
    public class FrameData : IFrameData
    {
    }
}
