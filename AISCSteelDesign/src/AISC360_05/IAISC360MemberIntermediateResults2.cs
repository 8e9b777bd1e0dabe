/*
 * Adds LTB_Mn_Lt to the base intermediate results. Callers holding the base type must cast to this
 * interface to read it.
 */
using System.Runtime.InteropServices;

namespace AISCSteelDesign.AISC360_05
{
    [Guid("FDFEB8C4-80BD-4270-BBE9-9DA555935D9D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360MemberIntermediateResults2 : IAISC360MemberIntermediateResults
    {
        [DispId(1)]
        double LTB_Mn_Lt
        {
            get;
        }
    }
}
