using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public interface ISpanDesign<SpDes,         // SpanDesign
                                 SectDes,       // CrossSectionDesign
                                 ErrType, WarnType>
    {
        // Path operator (accumulates design sample points) must be delivered in-order (frame-ratio) in order to produce correct design
        // instead of adding design in places, permit to be split
        void AddSectionDesign(SectDes sectionDesign, double spanRatio, bool isCrossSectionLocation);
        /// <summary>
        /// Adds a jump at one ratio: one design just before it and another just after.
        /// </summary>
        void AddDesignSplit(SectDes designBefore, SectDes designAfter, double spanRatio, bool isCrossSectionLocation);
        /// <summary>
        /// Closes building once every design has been added.
        /// </summary>
        void FinishedBuilding();
        /// <summary>
        /// Ratios in the order added, paired with SectionDesigns by index.
        /// </summary>
        IReadOnlyList<double> SpanRatios { get; }
        IReadOnlyList<SectDes> SectionDesigns { get; }
        /// <summary>
        /// Errors and warnings of the span design.
        /// </summary>
        IReadOnlyList<ErrType> Errors { get; }
        IReadOnlyList<WarnType> Warnings { get; }

        /// <summary>
        /// True when some section has longitudinal bars.
        /// </summary>
        bool HasLongitudinalRebar { get; }

        /// <summary>
        /// True when some section has transverse bars.
        /// </summary>
        bool HasTransverseRebar { get; }

        /// <summary>
        /// Design at a span ratio, which may lie between stored ratios.
        /// </summary>
        SectDes SectionDesignAtSpanRatio(double spanRatio);

        // Path operator ( such as re-designing concrete properties, re-designing rebar development lengths due to adjacent passes, worst case scenario )
        SpDes WithDesignIncorporated(SpDes otherDesign);

        // same as above except the contract is that the designs match exactly - and because of this, this operation
        // is used to guarantee consistency when smartly returning different rebar designs from multi-pass routines (like VIT,
        // where extension requests can be left out for a primitive design with the understanding that an adjacent bar will not
        // reach into this design area
        SpDes WithDesignAdded(SpDes otherDesign);
    }

}
