using BiaxialInteraction;
using Bentley.Structural.GeometryApi1;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Design code services, mainly development and extension lengths of bars; the type parameters
    /// let each code supply its own model types.
    /// </summary>
    public interface ICode<SSD,                // SpanSegmentData
                           Fr,                 // Frame
                           ConcSect,           // ConcreteSection
                           RebSect,            // RebarSection
                           RebSectComp,        // RebarSectionComponent
                           IndRebDes,          // IndividualRebarDesign
                           RebGrp,             // IndividualRebarGroup
                           TransRebZone,       // TransverseRebarZone
                           IndRebSect,         // IndividualRebarSection
                           HkTyp>              // HookType
    {
        /// <summary>
        /// End cover used when detailing bar ends.
        /// </summary>
        double BarDetailingEndCover();

        ///////////////////////////////////////////////////////////////////////
        // \brief Calculate rebar development length requested by this design code
        //
        // This function calculates R in equations: R + Ki <= Ku where Ku is
        // the rebar development length calculated without consideration of
        // extension requests.  The requested development length is not simply the
        // Ku calculated for a different bar because ACI (and most likely other
        // design standards) stipulate that the development bar is the same type as
        // this bar.  To calculate Ku for just this bar, we must consider that
        // adjacent bars may have larger cross sectional area separated by a
        // large distance from this bar, thereby affecting this bar's development
        // length.
        // \param[in] concreteSection supporting structure housing this bar
        // \param[in] rebarDesign current user requested design for whole frame
        // \param[in] frameRatio location along frame for extension computation
        // \return Requested extension length or 0 if computation does not apply
        double RequestedExtensionLength(ConcSect concreteSection, IndRebDes rebarDesign, double frameRatio);

        /// <summary>
        /// Extension length for a whole rebar section, without a frame position.
        /// </summary>
        double RequestedExtensionLength(ConcSect concreteSection, RebSect rebarSection);

        /// <summary>
        /// Tells whether requested extension lengths add to the development length rather than
        /// being bounded by it.
        /// </summary>
        bool RequestedExtensionAdditive();

        // determine the tension development length of this bar, capped by the
        // algorithm specified in the design code implementation
        double TensionDevelopmentLength(int hookType, ConcSect concreteSection, RebSect rebarSection,
                                        RebSectComp rebarSectionComponent, int barIndex);

        /// <summary>
        /// Returns factors that modify tension development length for the given layers at a frame
        /// position, taking the requested extension into account.
        /// </summary>
        List<double> TensionDevelopmentFactors(Fr frame, RebGrp rebar, TransRebZone transverseZone,
                                               double requestedExtensionLength, double frameRatio,
                                               List<int> layerIndexes);
    }
}
