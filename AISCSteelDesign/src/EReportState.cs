/*
 * Detail level held by the report log. eReportLevel1 is 0, and eReportOff is 2.
 */
using System;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    [System.Runtime.InteropServices.Guid("4B80F54F-B9BD-4223-9303-DA41CE23EDBE")]
    public enum EReportState
    {
        eReportLevel1,
        eReportLevel2,
        eReportOff
    }
}
