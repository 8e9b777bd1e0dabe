using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Concrete section data used for analysis and design.
    /// </summary>
    public interface INbrConcreteSection
    {
        /// <summary>
        /// Gets the properties of the concrete cross-section.
        /// </summary>
        INbrConcreteSectionProperties SectionProperties { get; }

        /// <summary>
        /// Gets the shape of the concrete cross-section.
        /// </summary>
        IShape2D SectionShape { get; }

        /// <summary>
        /// Gets the number of concrete components in this concrete section.
        /// </summary>
        int ComponentCount { get; }

        /// <summary>
        /// Gets the concrete component at the given index.
        /// </summary>
        INbrConcreteSectionComponent Component(int componentIndex);

        /// <summary>
        /// The member-type and exposure data that were passed in when this section was created.
        /// </summary>
        INbrSpanSegmentData SpanSegmentData { get; }

        /// <summary>
        /// The span geometry and support data that were passed in when this section was created.
        /// </summary>
        INbrSpanData SpanData { get; }

        /// <summary>
        /// The frame data that were passed in when this section was created.
        /// </summary>
        INbrFrameData FrameData { get; }
    }
}
