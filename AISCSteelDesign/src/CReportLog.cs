/*
 * A COM-exposed list of report lines together with a report level. Reset clears the lines but
 * leaves ReportType unchanged. The indexer reads by zero-based position, so an index out of range
 * throws ArgumentOutOfRangeException from List.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    [
    ProgId("Bentley.AISCSteelDesignLibrary.ReportLog.1"),
    Guid("9E5D5C57-7D61-45F1-B867-458B3852D7FF"),
    ComVisible(true),
    ClassInterface(ClassInterfaceType.AutoDual)
    ]
    public class CReportLog : IReportLog
    {
        private List<string> mItems = new List<string>();
        /// <summary>
        /// Starts as eReportLevel1, the zero value of the enum, until it is set.
        /// </summary>
        private EReportState mReportType;
        public void Reset()
        {
            this.mItems.Clear();
        }
        public int Count
        {
            get
            {
                return this.mItems.Count;
            }
        }
        public string this[int Index]
        {
            get
            {
                return this.mItems[Index];
            }
        }
        public EReportState ReportType
        {
            get
            {
                return mReportType;
            }
            set
            {
                mReportType = value;
            }
        }
    }
}
