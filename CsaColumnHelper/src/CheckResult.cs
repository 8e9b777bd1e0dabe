/*
 * Bundles one check's outcome: a pass flag, a bar pattern design index, the final bar size and the
 * column helper it came from, all assigned by the constructor.
 */
using System.Runtime.InteropServices;

internal class CheckResult
{
    public bool bPassed;

    public int lFinalBarSize;

    public int lBarPatDsnIndex;

    public CsaColumnHelper ColumnHelper;

    public CheckResult([MarshalAs(UnmanagedType.U1)] bool _bPassed, int _lBarPatDsnIndex, int _lFinalBarSize, CsaColumnHelper _columnHelper)
    {
        bPassed = _bPassed;
        lBarPatDsnIndex = _lBarPatDsnIndex;
        lFinalBarSize = _lFinalBarSize;
        ColumnHelper = _columnHelper;
    }
}
