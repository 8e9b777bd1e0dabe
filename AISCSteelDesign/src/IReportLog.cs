/*
 * COM contract that CReportLog implements. No add method is declared, so through this interface
 * entries can only be counted, read by index, or cleared with Reset. ReportType can be read and
 * set independently of the entries.
 */
using System;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    [
    ComVisible(true),
    Guid("934D4D3C-936E-4540-A86E-B4CC1A831BC0"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IReportLog
    {
        [
        DispId(1),
        ComVisible(true)
        ]
        void Reset();
        [
        DispId(2),
        ComVisible(true)
        ]
        int Count { get; }
        [
        DispId(3),
        ComVisible(true)
        ]
        string this[int Index] { get; }
        [
        DispId(4),
        ComVisible(true)
        ]
        EReportState ReportType { get; set; }
    }
}
