/*
 * Implements the COM contracts as thin adapters over a .NET List<int>, a double[] and a
 * Nullable<double>, and adds three factory classes that COM clients create by ProgId to get them.
 * The adapter classes are hidden from COM, so a client only ever holds the interface type a
 * factory method returns. Each call forwards straight to the wrapped value, and .NET code can take
 * that value back out through GetInterface.
 */
using System;
using System.Runtime.InteropServices;
namespace WrapperSystem
{
    [ComVisible(false)]
    public class CIList_int_ : IList_int_
    {
        /// <summary>
        /// Every member forwards here, so errors such as an out-of-range index on the indexer or
        /// Insert come from the wrapped list itself.
        /// </summary>
        private readonly System.Collections.Generic.IList<int> mAnyIListItem;

        public CIList_int_()
        {
            this.mAnyIListItem = new System.Collections.Generic.List<int>();
        }

        /// <summary>
        /// Keeps the caller's list by reference without copying it, so changes made through this
        /// wrapper show up in that list and the reverse. IsReadOnly then reports whatever that list
        /// reports.
        /// </summary>
        public CIList_int_(System.Collections.Generic.IList<int> AnyIListItem)
        {
            this.mAnyIListItem = AnyIListItem;
        }

        public System.Collections.Generic.IList<int> GetInterface()
        {
            return mAnyIListItem;
        }

        public int this[int Index]
        {
            get { return this.mAnyIListItem[Index]; }
            set { this.mAnyIListItem[Index] = value; }
        }

        public void Insert(int Index, int Item)
        {
            this.mAnyIListItem.Insert(Index, Item);
        }

        public int IndexOf(int Item)
        {
            return this.mAnyIListItem.IndexOf(Item);
        }

        public void RemoveAt(int Index)
        {
            this.mAnyIListItem.RemoveAt(Index);
        }

        public int Count
        {
            get { return this.mAnyIListItem.Count; }
        }

        public bool IsReadOnly
        {
            get { return this.mAnyIListItem.IsReadOnly; }
        }

        public void Add(int Item)
        {
            this.mAnyIListItem.Add(Item);
        }

        public void Clear()
        {
            this.mAnyIListItem.Clear();
        }

        public bool Contains(int Item)
        {
            return this.mAnyIListItem.Contains(Item);
        }

        public bool Remove(int Item)
        {
            return this.mAnyIListItem.Remove(Item);
        }
    }

    [ComVisible(false)]
    public class CINullableDouble : INullableDouble
    {
        /// <summary>
        /// Null here is the empty state. The setter takes a plain double, so assigning any value,
        /// NaN included, makes HasValue true until Clear runs.
        /// </summary>
        private System.Nullable<double> mValue;

        public CINullableDouble()
        {
            this.mValue = null;
        }

        public CINullableDouble(System.Nullable<double> Value)
        {
            this.mValue = Value;
        }

        public double Value
        {
            get
            {
                if (mValue != null)
                {
                    return (double)mValue;
                }
                else
                {
                    // Reading an empty value throws a general Exception rather than returning a
                    // default, so callers should test HasValue first.
                    throw (new Exception("Doesn't has value"));
                }
            }
            set
            {
                this.mValue = value;
            }
        }

        public bool HasValue
        {
            get { return this.mValue != null; }
        }

        public void Clear()
        {
            this.mValue = null;
        }
    }

    [ComVisible(false)]
    public class Cdouble_Array:double_Array
    {
        private double[] mArray;

        /// <summary>
        /// Every element starts at 0.0, and a negative Length makes the array allocation throw
        /// OverflowException.
        /// </summary>
        public Cdouble_Array(int Length)
        {
            mArray = new double[Length];
        }

        /// <summary>
        /// Shares the given array rather than copying it, so writes through the indexer are seen by
        /// every other holder of that array and by GetInterface.
        /// </summary>
        public Cdouble_Array(double[] Array)
        {
            mArray = Array;
        }

        public double this[int Index]
        {
            get { return mArray[Index]; }
            set { mArray[Index] = value; }
        }

        public int Length
        {
            get { return mArray.Length; }
        }

        public double[] GetInterface()
        {
            return mArray;
        }
    }

    [Guid("4754FC3B-1BAB-4C05-887E-D4D86E99B358")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("WrapperSteelSections.DataTypes")]
    public class DataTypesCSASteelDesign
    {
        /// <summary>
        /// Each call returns a new, empty wrapper, and nothing is cached or shared between calls.
        /// </summary>
        public INullableDouble Create_INullableDouble()
        {
            return new CINullableDouble();
        }
        /// <summary>
        /// Length is passed straight to Cdouble_Array, so the same zero-fill and negative-length
        /// rules apply.
        /// </summary>
        public double_Array Create_double_Array(int Length)
        {
            return new Cdouble_Array(Length);
        }
        public IList_int_ Create_IList_int_()
        {
            return new CIList_int_();
        }
    }

    [Guid("04FE9C61-D637-43F2-9935-59882773DAAA")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("WrapperASSteelDesign.DataTypes")]
    public class DataTypesASSteelDesign
    {
        public INullableDouble Create_INullableDouble()
        {
            return new CINullableDouble();
        }
        public IList_int_ Create_IList_int_()
        {
            return new CIList_int_();
        }
        public double_Array Create_double_Array(int Length)
        {
            return new Cdouble_Array(Length);
        }
    }

    /// <summary>
    /// Offers the same Create_double_Array as the other two factories.
    /// </summary>
    [Guid("E04382C9-BE9D-4198-B9A7-36D33B00DB0A")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("WrapperSteelSections.DataTypes")]
    public class DataTypesNBRSteelDesign
    {
        public INullableDouble Create_INullableDouble()
        {
            return new CINullableDouble();
        }
        public IList_int_ Create_IList_int_()
        {
            return new CIList_int_();
        }
        public double_Array Create_double_Array(int Length)
        {
            return new Cdouble_Array(Length);
        }
    }
}
