/*
 * Describes one COM-held snow load set. It has a read-only lUID, a read-write int named
 * lPropertySetUID, a point list read and replaced as IPoints, and a get and set pair of control
 * point indices keyed by an int named lWhichPoint. ISnowLoadSets hands these out, and its Add
 * takes an int named lPropSetID.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISnowLoadSet 
    /// Guid: 99712035-96C4-4DF0-AAE7-5322FAB8D397
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("99712035-96C4-4DF0-AAE7-5322FAB8D397")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISnowLoadSet
    {
        
        /// <summary>
        /// Get-only; ISnowLoadSets.Get and Delete take an int by this name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int lUID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// An int with both getter and setter under DispId 2; the code does not check it against
        /// any ISnowLoadPropertySet.lUID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int lPropertySetUID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            // The new value is passed In only.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Returns the point list as a COM interface, IPoints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPoints GetPoints();
        
        /// <summary>
        /// Replaces the points by handing over an IPoints interface pointer, marshalled In; the
        /// method returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void SetPoints(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IPoints pIPoints);
        
        /// <summary>
        /// Takes lWhichPoint as a key and returns an int index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int GetControlPointIndex([System.Runtime.InteropServices.InAttribute()] int lWhichPoint);
        
        /// <summary>
        /// Pairs with GetControlPointIndex: it takes the same lWhichPoint key plus the index to
        /// store, and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void SetControlPointIndex(
            [System.Runtime.InteropServices.InAttribute()] int lWhichPoint,
            [System.Runtime.InteropServices.InAttribute()] int lIndex);
    }
}
