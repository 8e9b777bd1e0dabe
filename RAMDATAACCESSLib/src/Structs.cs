#pragma warning disable CS1591

// Interop declarations of the data-access API: the structures the link plug-in reads. Those read
// from unmanaged arrays keep sequential layout so that Marshal.PtrToStructure can read them.
namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;

    /// <summary>A point; story members return absolute coordinates.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SCoordinate
    {
        public double dXLoc;
        public double dYLoc;
        public double dZLoc;
    }

    /// <summary>
    /// A set of beam bars. eBarLayerLoc, eStartCondition and eEndCondition are ints numbered as the
    /// caller's bar layer and bar end condition enums.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SBM_BAR_SET
    {
        public int lReinIndexNum;
        public int lNumBars;
        public int eBarLayerLoc;
        public int eStartCondition;
        public int eEndCondition;
        public double fBarSpacing;
        public int lNumLayersOrLegs;
        public double fStartLoc;
        public double fEndLoc;
    }

    /// <summary>Text of a beam bar set, returned beside each SBM_BAR_SET.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SBM_BAR_SET_CHAR
    {
    }

    /// <summary>A reinforcement table entry; cLabel is a zero-terminated ASCII label.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SREIN_PROP
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public sbyte[] cLabel;
        public double dDiameter;
        public double dArea;
    }

    /// <summary>Bar pattern of a concrete column.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SBAR_PATTERN
    {
        public SREIN_PROP rpLongBarReinProp;
        public SREIN_PROP rpTieBarReinProp;
        public int lGroupNumber;
    }

    /// <summary>A segment of a concrete column's tie layout.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EDA_SEG_SET_INFO
    {
        public double dStartSeg;
        public double dEndSeg;
    }

    /// <summary>Tie spacing of a concrete column segment.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EDA_REIN_PLACE_SET
    {
        public double dBarSpacing;
    }

    /// <summary>One layer of isolated-footing reinforcement.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SFND_ISO_REINF
    {
        public int lNumBars;
        public int lReinIndexNum;
        public double dBarSpacing;
    }

    /// <summary>Covers and hooks of isolated-footing reinforcement.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SFND_REINF_OTHER_DATA
    {
        public double dCoverBottom;
        public double dCoverTop;
        public double dCoverSide;
        public int bHooked;
    }
}
