/*
 * Analysis choices with values 0 and 1, cast by number to the AS4100_98 enum.
 */
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    // not exposed
    [Guid("403EFCC8-699F-443D-9BBA-E4F9FC106FA0")]
    public enum EAnalysisType
    {
        FirstOrderElastic = 0,
        SecondOrderElastic
    }
}
