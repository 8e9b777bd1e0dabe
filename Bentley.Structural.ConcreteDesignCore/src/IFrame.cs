/*
 * Exposes a frame as a read-only indexed list of spans.
 */
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    public interface IFrame<Sp>
    {
        IReadOnlyList<Sp> Spans { get; }
    }
}
