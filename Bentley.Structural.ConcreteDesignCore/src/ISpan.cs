using System;
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// ISpan describes a concrete span. It holds the following:
    /// Data for this c. This supports a efficient evalution
    /// Data for the span
    /// Methods to interface with code services to check strength limit states.
    /// </summary>
    /// <typeparam name="SD">Span Data</typeparam>
    /// <typeparam name="SpSeg">Span Segment</typeparam>
    /// <typeparam name="ConcSect">Concrete Section</typeparam>
    /// <typeparam name="SSCType">Shape Stress Curve Shape</typeparam>
    public interface ISpan<SD,              // SpanData
                           SpSeg,           // SpanSegment
                           ConcSect,        // ConcreteSection
                           SSCType>
    {
        // single attribute of one span
        SD SpanData { get; }
        // tracking meaningful changes in the design attributes for this span ratio
        IReadOnlyList<SpSeg> Segments { get; }               // "tracking object spans"
        /// <summary>
        /// Sections of the span in order along it.
        /// </summary>
        IReadOnlyList<ConcSect> ConcreteSections { get; }        // measure the stress decline using cross sectional junctions
        /// <summary>
        /// Span ratio where each section begins, paired with ConcreteSections by index.
        /// </summary>
        IReadOnlyList<double> SectionSpanRatios { get; }     // map to section index where OF the Section Change Takes Place
    }
}
