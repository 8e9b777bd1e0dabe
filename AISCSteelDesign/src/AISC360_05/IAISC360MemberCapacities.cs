using SteelCollection;
using System.Runtime.InteropServices;

namespace AISCSteelDesign.AISC360_05
{
    /// <summary>
    /// Actual Member capacities (implemenation of DispId(2) in IAISC360DesignMember
    /// </summary>
    [Guid("45A176D5-01C6-4720-B15E-BAA127F9D63A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360MemberCapacities : IAISCMemberCapacities
    {
        /// <summary>
        /// Same capacities contract as the base interface, plus the AISC 360 intermediate values
        /// used to compute them.
        /// </summary>
        [DispId(1)]
        IAISC360MemberIntermediateResults IntermediateResults
        {
            get;
        }
    }
}
