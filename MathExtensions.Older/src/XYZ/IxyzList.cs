/*
 * Declares a COM-visible dual interface for a list of Ixyz points, filled through the Add
 * overloads and read back by index and Count.
 */
using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;



namespace MathExtensions.XYZ
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    [Guid("3ABEA7C2-AC59-475A-AE98-8C6F4E31F538")]
    public interface IxyzList
    {
        [DispId(1)]
        void Add(double x, double y, double z);
        [DispId(2)]
        void Add(double x, double y);
        [DispId(3)]
        void Add(Ixyz Point);
        [DispId(4)]
        Ixyz this[int index] { get; }
        [DispId(5)]
        int Count { get; }

        /// <summary>
        /// Hidden from COM, so only .NET callers can use this enumerator; COM clients walk the list
        /// with the indexer and Count.
        /// </summary>
        [ComVisible(false)]
        List<Ixyz>.Enumerator GetEnumarator();
    }
}
