using SteelCollection;
using System.Runtime.InteropServices;

namespace AISCSteelDesign.AISC360_05
{
    /// <summary>
    /// Wrapper for Design Member
    /// </summary>
    /// <remarks>
    /// <para>
    /// The design member represents a prismatic steel member.
    /// AISC Limit states of design calculated on the member include:
    /// </para>
    /// 	<list type="bullet">
    /// 		<item>Slenderness Classification</item><item>Member Buckling in the primary directions of member's major and minor axes</item><item>Local Buckling of the section</item>
    /// </list>
    /// </remarks>
    [System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual),
    System.Runtime.InteropServices.Guid("3B5FCF9F-84F2-4B11-BA26-419BE7B7095F")]
    public interface IAISC360DesignMember : IAISCDesignMember
    {
        /// <summary>
        /// Gets the Section Classification.
        /// </summary>
        /// <value>The section classification.</value>
        /// <remarks>
        /// <para>
        /// There are three different classification as per AISC with respect to local buckling - compact, noncompact and slender.
        /// </para>
        /// <para>
        /// The classification is defined at two different locations - at flange and also at web.
        /// </para>
        /// <para>
        /// Section classification is extremely important in deciding how the section would fail - inelastic or elastic buckling, or the flange or web local buckling.
        /// Classification value is used at various pints in calculations for capacity of the section.
        /// </para>
        /// </remarks>
        [DispId(1)]
        IAISC360SectionClassification SectionClassification
        {
            // Classification is reported per ESectionSegment location, such as flange and web,
            // through the classification object rather than as a single value.
            get;
        }

        /// <summary>
        /// Gets the Member capacities.
        /// </summary>
        /// <value>The capacities.</value>
        /// <remarks>
        /// Calculated capacities of the member in 6 degrees of freedom. In addition to this,
        /// intermediate results of all critical calculated properties and values are obtainable for display purposes.
        /// </remarks>
        [DispId(2)]
        IAISC360MemberCapacities Capacities
        {
            // The capacities object also carries the intermediate results, so callers read
            // capacities and their inputs from the same object.
            get;
        }

        /// <summary>
        /// Designs the member as per the AISC 360-05 Provisions
        /// </summary>
        /// <param name="Forces">The a collection of forces that can act at a design station.</param>
        /// <returns>Design results for the section containing the result for all nominal Capacities of design (Vn, Tn, Mn etc) and Slenderness limit states</returns>
        [DispId(3)]
        IAISC360MemberDesignResults Design(IAISCDesignForces Forces, IReportLog ReportLog);
    }
}
