using System.Collections.Generic;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// A frame of concrete.  A frame is a series of continuous spans of concrete.
    /// Due to no internal forces moving across any point between frames, each frame can be
    /// designed separately.
    /// </summary>
    public interface INbrFrame
    {
        /// <summary>
        /// Gets the list of spans in this frame.
        /// </summary>
        IReadOnlyList<INbrSpan> Spans { get; }
    }
}
