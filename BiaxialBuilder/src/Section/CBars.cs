/*
 * Catalog of bars kept in a SortedList keyed by area, so positional indexing runs in ascending
 * area. Adding a bar whose area is already present returns the stored bar and ignores the new UID,
 * name and diameter.
 */
using System;
using System.Collections.Generic;
using MathExtensions.XYZ;
using MathExtensions;

namespace BiaxialInteraction.Section
{
    internal class CBars : IBars
    {
        #region Fields

        readonly SortedList<double, IBar> mList = new SortedList<double, IBar>();

        #endregion

        #region Methods

        public IBar Add(int UID, string Name, double Diameter, double Area)
        {
            CBar Data = new CBar(UID, Name, Diameter, Area);
            int Index = this.mList.IndexOfKey(Area);
            if (Index != -1)
                return this.mList[this.mList.Keys[Index]];
            this.mList.Add(Area, Data);
            return Data;
        }

        #endregion

        #region Properties

        public int Count
        {
            get { return this.mList.Count; }
        }

        public IBar this[int Index]
        {
            // Index is a position in the sorted keys, not a UID. Positions outside 0..Count-1
            // throw.
            get { return this.mList[this.mList.Keys[Index]]; }
        }
        #endregion
    }
}
