/*
 * A span of concrete, described by its span data, a list of span ratios, and the list of concrete
 * sections along it.
 */
using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// A span of concrete.
    /// </summary>
    public interface INbrSpan
    {
        INbrSpanData SpanData { get; }

        IReadOnlyList<double> SectionSpanRatios { get; }

        IReadOnlyList<INbrConcreteSection> ConcreteSections { get; }
    }
}
