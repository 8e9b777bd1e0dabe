// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): grid systems, grid
// lines, and the variant arrays (DAArray) holding id lists and stud counts.
using RAMDATAACCESSLib;

namespace RamDataAccess
{
    public class GridSystems : Coll<IGridSystem, GridSystem>, IGridSystems
    {
        public IGridSystem Add(string label) => New(new GridSystem { strLabel = label });
    }

    public class GridSystem : Element, IGridSystem
    {
        public ModelGrids Grids = new ModelGrids();

        public string strLabel { get => G<string>(); set => S(value); }
        public SGridSysType eOrientationType { get => G<SGridSysType>(); set => S(value); }
        public double dRotation { get => G<double>(); set => S(value); }
        public double dXOffset { get => G<double>(); set => S(value); }
        public double dYOffset { get => G<double>(); set => S(value); }

        public IModelGrids GetGrids() => Grids;
    }

    public class ModelGrids : Coll<IModelGrid, ModelGrid>, IModelGrids
    {
        public IModelGrid Add(string label, EGridAxis axis, double coordinate) =>
            New(new ModelGrid { strLabel = label, eAxis = axis, dCoordinate_Angle = coordinate });
    }

    public class ModelGrid : Element, IModelGrid
    {
        public string strLabel { get => G<string>(); set => S(value); }
        public EGridAxis eAxis { get => G<EGridAxis>(); set => S(value); }
        public double dCoordinate_Angle { get => G<double>(); set => S(value); }
        public double dMinLimitValue { get => G<double>(); set => S(value); }
        public double dMaxLimitValue { get => G<double>(); set => S(value); }
        public int bApplyMinLimit { get => G<int>(); set => S(value); }
        public int bApplyMaxLimit { get => G<int>(); set => S(value); }
        public int bDisplayLabelAtI { get => G<int>(); set => S(value); }
        public int bDisplayLabelAtJ { get => G<int>(); set => S(value); }
    }

    /// <summary>A variant array of ints (boxed); the stored instance is handed out, so edits are kept.</summary>
    public class IdArray : Coll<Element, Id>, DAArray
    {
        public void GetSize(ref int size) => size = Items.Count;

        public void GetAt(int index, ref object value) => value = Items[index].lValue;

        /// <summary>Appends; the index argument is not a position.</summary>
        public void Add(ref object value, ref int index)
        {
            Items.Add(new Id { M = M, lValue = System.Convert.ToInt32(value) });
            index = Items.Count - 1;
        }

        public void RemoveAt(int index) => Items.RemoveAt(index);

        /// <summary>Reserves room for n entries: cuts the array to n, adds none.</summary>
        public void SetSize(int n)
        {
            if (Items.Count > n) Items.RemoveRange(n, Items.Count - n);
        }

        internal void CopyFrom(DAArray other)
        {
            int size = 0;
            other.GetSize(ref size);
            Items.Clear();
            for (int i = 0; i < size; i++)
            {
                object value = null;
                other.GetAt(i, ref value);
                Items.Add(new Id { M = M, lValue = System.Convert.ToInt32(value) });
            }
        }
    }

    public class Id : Element
    {
        public int lValue { get => G<int>(); set => S(value); }
    }
}
