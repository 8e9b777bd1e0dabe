/*
 * Values 0 to 2, cast by number to the AS4100_98 enum of the same name, so their order must match
 * it.
 */
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    // not exposed
    [Guid("C3E5747F-A454-4905-A6E1-442180464861")]
    public enum ECompressionRestraintArrangement
    {
        Fixed_Fixed = 0,
        Fixed_Pin,
        Pin_Pin
    }
}
