// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): design results the
// host would have computed (rebar table, beam bar sets, column bars and bar groups), read from the
// model file and handed out as the host does: in arrays of structures the callee allocates with
// CoTaskMemAlloc and writes into the caller's pointer slot.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using RAMDATAACCESSLib;

namespace RamDataAccess
{
    public class Results : Element
    {
        public Coll<Element, RebarProp> RebarTable = new Coll<Element, RebarProp>();
        public Coll<Element, BeamBars> BeamBars = new Coll<Element, BeamBars>();
        public Coll<Element, BarGroup> BarGroups = new Coll<Element, BarGroup>();

        /// <summary>Copies the items into a new CoTaskMem array and stores its address in the slot; no array for no items.</summary>
        internal static void Out<T>(IntPtr slot, IList<T> items) where T : struct
        {
            if (slot == IntPtr.Zero || items.Count == 0) return;
            int size = Marshal.SizeOf(typeof(T));
            IntPtr array = Marshal.AllocCoTaskMem(items.Count * size);
            for (int i = 0; i < items.Count; i++)
                Marshal.StructureToPtr(items[i], new IntPtr(array.ToInt64() + i * size), false);
            Marshal.WriteIntPtr(slot, array);
        }
    }

    /// <summary>An entry of the reinforcement table.</summary>
    public class RebarProp : Element
    {
        public string cLabel { get => G<string>(); set => S(value); }
        public double dDiameter { get => G<double>(); set => S(value); }
        public double dArea { get => G<double>(); set => S(value); }

        internal SREIN_PROP ToStruct()
        {
            var label = new sbyte[24];
            var bytes = Encoding.ASCII.GetBytes(cLabel ?? "");
            for (int i = 0; i < bytes.Length && i < label.Length - 1; i++) label[i] = (sbyte)bytes[i];
            return new SREIN_PROP { cLabel = label, dDiameter = dDiameter, dArea = dArea };
        }
    }

    /// <summary>The bar sets of the concrete beam line lLineNumber on story lStoryID.</summary>
    public class BeamBars : Element
    {
        public Coll<Element, BarSet> Shear = new Coll<Element, BarSet>();
        public Coll<Element, BarSet> Top = new Coll<Element, BarSet>();
        public Coll<Element, BarSet> Bottom = new Coll<Element, BarSet>();

        public int lStoryID { get => G<int>(); set => S(value); }
        public int lLineNumber { get => G<int>(); set => S(value); }
    }

    /// <summary>A beam bar set; the layer and end conditions are numbered as the caller's enums.</summary>
    public class BarSet : Element
    {
        public int lReinIndexNum { get => G<int>(); set => S(value); }
        public int lNumBars { get => G<int>(); set => S(value); }
        public int eBarLayerLoc { get => G<int>(); set => S(value); }
        public int eStartCondition { get => G<int>(); set => S(value); }
        public int eEndCondition { get => G<int>(); set => S(value); }
        public double fBarSpacing { get => G<double>(); set => S(value); }
        public int lNumLayersOrLegs { get => G<int>(); set => S(value); }
        public double fStartLoc { get => G<double>(); set => S(value); }
        public double fEndLoc { get => G<double>(); set => S(value); }

        internal SBM_BAR_SET ToStruct() => new SBM_BAR_SET
        {
            lReinIndexNum = lReinIndexNum, lNumBars = lNumBars, eBarLayerLoc = eBarLayerLoc, eStartCondition = eStartCondition,
            eEndCondition = eEndCondition, fBarSpacing = fBarSpacing, lNumLayersOrLegs = lNumLayersOrLegs, fStartLoc = fStartLoc, fEndLoc = fEndLoc,
        };
    }

    /// <summary>The final bars of a concrete column: bar pattern and tie segments.</summary>
    public class ColumnBars : Element
    {
        public RebarProp LongBar = new RebarProp();
        public RebarProp TieBar = new RebarProp();
        public Coll<Element, ColumnSegment> Segments = new Coll<Element, ColumnSegment>();

        /// <summary>1-based index of the column's bar group in the model's bar groups.</summary>
        public int lGroupNumber { get => G<int>(); set => S(value); }
    }

    /// <summary>A tie segment of a column: where it runs and the tie spacing.</summary>
    public class ColumnSegment : Element
    {
        public double dStartSeg { get => G<double>(); set => S(value); }
        public double dEndSeg { get => G<double>(); set => S(value); }
        public double dBarSpacing { get => G<double>(); set => S(value); }
    }

    /// <summary>A bar group of the concrete column design.</summary>
    public class BarGroup : Element
    {
        public string gReiForceLabel { get => G<string>(); set => S(value); }
        public string lPenetratedMemberLabel { get => G<string>(); set => S(value); }
        public string gLtr1 { get => G<string>(); set => S(value); }
        public string gLtr2 { get => G<string>(); set => S(value); }
        public string gLong { get => G<string>(); set => S(value); }
        public int gTotalBars { get => G<int>(); set => S(value); }
        public int gBarsFlatDir { get => G<int>(); set => S(value); }
        public int gBarsLineDir { get => G<int>(); set => S(value); }
        public int gBarsCorner { get => G<int>(); set => S(value); }
        public int gBarArrangement { get => G<int>(); set => S(value); }
        public int gBarFlatDir { get => G<int>(); set => S(value); }
        public int gBarLineDir { get => G<int>(); set => S(value); }
    }
}
