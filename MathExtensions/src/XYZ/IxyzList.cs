using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MathExtensions.XYZ
{
    /// <summary>
    /// Enumerator &amp; Iterator for points list interface.
    /// </summary>
    [ComVisible(true), Guid("3ABEA7C2-AC59-475A-AE98-8C6F4E31F538"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IxyzList
    {
        #region Methods
        /// <summary>
        /// Add a new point to the collection from real coordinates.
        /// </summary>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <param name="z">Z</param>
        [DispId(1)]
        void Add(double x, double y, double z);
        /// <summary>
        /// Add a new point to the collection from real coordinates.
        /// </summary>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        [DispId(2)]
        void Add(double x, double y);
        /// <summary>Add a point to the collection by interface instance.</summary>
        /// <param name="Point">Interface of point</param>
        [DispId(3)]
        void Add(Ixyz Point);

        /// <summary>
        /// Returns the List Enumerator of Ixyz items.
        /// </summary>
        /// <returns>List Enumerator of Ixyz items</returns>
        [ComVisible(false)]
        List<Ixyz>.Enumerator GetEnumarator();
        #endregion

        #region Attributes
        /// <summary>
        /// Get point by index.
        /// </summary>
        [DispId(4)]
        Ixyz this[int index] { get; }

        /// <summary>
        /// Collection count.
        /// </summary>
        [DispId(5)]
        int Count { get; }

        #endregion
    }
}
