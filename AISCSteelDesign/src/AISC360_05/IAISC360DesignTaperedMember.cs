using System;
using SteelCollection;
using System.Runtime.InteropServices;
using AISCSteelDesign.AISC360_05.Tapered;

namespace AISCSteelDesign.AISC360_05
{
    /// <summary>
    /// AISC 360 calculations for tapered member
    /// </summary>
    /// <remarks>
    /// This member represents a section which has one or both flanges that taper when moving along the member clength
    /// Other principal restrictions include -
    /// <para>
    /// <list type="bullet">
    /// <item>Web thickness is constant along the length of the member</item>
    /// <item>Section is doubly symmetric</item>
    /// <item>Section is built out of welded plates</item>
    /// </list>
    /// </para>
    /// </remarks>
    [Guid("8D636189-4C9F-4626-85F8-4C2E8DD9B2C9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360DesignTaperedMember : IAISC360DesignMember
    {
        /// <summary>
        /// Gets the tapered design criteria.
        /// </summary>
        /// <value>The tapered design criteria.</value>
        [DispId(1)]
        IAISC360TaperedDesignCriteria TaperedDesignCriteria
        {
            // Criteria holds the middle and end section properties used for tapered checks.
            // Several of its members are settable, so callers can override the computed values.
            get;
        }

        /// <summary>
        /// Gets the tapered capacities.
        /// </summary>
        /// <value>The tapered capacities.</value>
        [DispId(2)]
        IAISC360TaperedMemberCapacities TaperedCapacities
        {
            // Tapered capacities are a separate interface, not derived from
            // IAISC360MemberCapacities. The prismatic Capacities property is still inherited
            // alongside it.
            get;
        }
    }
}
