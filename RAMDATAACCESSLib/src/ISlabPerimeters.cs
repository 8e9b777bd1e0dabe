/*
 * Wraps a COM collection of slab perimeters, laid out exactly like ISlabOpenings. GetCount gives
 * the size, GetAt fetches by an int named lIndex, and Get fetches by one named lUID, matching
 * ISlabPerimeter's read-only property. Add takes no arguments and returns an ISlabPerimeter to be
 * filled through its edges. Delete takes lUID, not a position.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISlabPerimeters 
    /// Guid: 8BD660CB-61C1-4A06-BE78-A82E126AB685
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8BD660CB-61C1-4A06-BE78-A82E126AB685")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISlabPerimeters
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int GetCount();
        
        /// <summary>
        /// The int is passed as lIndex and the result is marshalled as a COM interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISlabPerimeter GetAt([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Looks an item up by the int read from ISlabPerimeter.lUID rather than by its position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISlabPerimeter Get([System.Runtime.InteropServices.InAttribute()] int lUID);
        
        /// <summary>
        /// Has no parameters, so edges for the new perimeter go through GetEdges on the returned
        /// interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISlabPerimeter Add();
        
        /// <summary>
        /// Removal goes by lUID; a loop that deletes while walking GetAt indices must account for
        /// the collection changing under it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int Delete([System.Runtime.InteropServices.InAttribute()] int lUID);
    }
}
