/*
 * Extends the generic member capacities with seismic data for COM clients: a read-only flag for
 * seismic material and the seismic intermediate results, both reached by DispId through the dual
 * interface.
 */
using System.Runtime.InteropServices;

namespace AISCSteelDesign.AISC341_05
{
    /// <summary>
    /// Actual Member capacities (implemenation of DispId(2) in IAISC341DesignMember)
    /// </summary>
    [Guid("D507A808-0631-4808-8903-F1D49F4CA5DB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC341MemberCapacities : IAISCMemberCapacities
    {
        [DispId(1)]
        bool IsSeismicMaterial
        {
            get;
        }


        [DispId(2)]
        IAISC341MemberIntermediateResults IntermediateResults
        {
            get;
        }
    }
}
