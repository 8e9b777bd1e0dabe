using System;
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    // NOTE: no listing of frame-related properties (like bearing lengths) -- this stays in the frame

    /// <summary>
    /// Frame Force holds Span Forces
    /// </summary>
    /// <typeparam name="SpForce">Span Force Type</typeparam>
    public interface IFrameForce<SpForce>
    {
        /// <summary>
        /// Forces of the frame, one entry per span in span order.
        /// </summary>
        IReadOnlyList<SpForce> SpanForces { get; }
    }
}
