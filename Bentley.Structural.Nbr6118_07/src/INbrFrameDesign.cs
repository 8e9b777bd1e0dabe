using System.Collections.Generic;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Interface for the data associated to a design of a frame of concrete.
    /// </summary>
    public interface INbrFrameDesign
    {
        /// <summary>
        /// Gets the list of span designs that make up the full design of the frame.
        /// </summary>
        IReadOnlyList<INbrSpanDesign> SpanDesigns { get; }

        /// <summary>
        /// Returns a new design object which are a copy of this design object but with
        /// the spans in this design object overwritten by those spans in the given
        /// design object which were designed.  The Spans collection in each design must
        /// be parallel to each other.
        /// </summary>
        INbrFrameDesign WithDesignIncorporated(INbrFrameDesign otherDesign);

        /// <summary>
        /// Returns a new design in which the rebar of the given design is added to this design's
        /// rebar, rather than replacing it as WithDesignIncorporated does.
        /// </summary>
        INbrFrameDesign WithDesignAdded(INbrFrameDesign otherDesign);
    }
}
