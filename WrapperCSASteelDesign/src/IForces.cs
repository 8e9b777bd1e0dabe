using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// List of all forces for a specific code implementation.
    /// </summary>
    [Guid("86C3BBBA-32FB-4EA5-918B-B3359C87C402")]
    public interface IForces
    {
        /// <summary>
        /// Number of elements in the list.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Obtains a force at an specific index.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        IForce this[int Index] { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.IForces GetInterface();

        /// <summary>
        /// Non destructively removes all forces from the list.
        /// </summary>
        void Clear();
        /// <summary>
        /// Adds a new empty force with a specific unique id number.
        /// </summary>
        /// <param name="UID">The unique id number of the new force.</param>
        /// <returns></returns>
        IForce Add(int UID);
        /// <summary>
        /// Returns an IForces, which lets a design run on its own force set.
        /// </summary>
        IForces Clone();
    }
    #endregion
}
