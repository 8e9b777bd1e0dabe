/*
 * Wraps a COM collection of slab edges, which ISlabOpening.GetEdges and ISlabPerimeter.GetEdges
 * both return. Callers size it with GetCount, fetch with GetAt, append with Add and remove with
 * Delete, and each item comes back as an ISlabEdge. No InterfaceType attribute is given, so the
 * runtime treats the interface as dual and binds members to vtable slots in declaration order;
 * reordering them breaks early-bound calls.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISlabEdges 
    /// Guid: C90A1E2F-3D14-4622-A3D3-C60DDC3CF9F6
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C90A1E2F-3D14-4622-A3D3-C60DDC3CF9F6")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISlabEdges
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int GetCount();
        
        /// <summary>
        /// The int is passed as lIndex, and the result is marshalled as a COM interface pointer and
        /// wrapped as ISlabEdge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISlabEdge GetAt([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Takes the same four coordinates as ISlabEdge.SetCoordinates plus a fifth double in the
        /// place of dOffset, and hands back an ISlabEdge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISlabEdge Add(
            [System.Runtime.InteropServices.InAttribute()] double dStartX,
            [System.Runtime.InteropServices.InAttribute()] double dStartY,
            [System.Runtime.InteropServices.InAttribute()] double dEndX,
            [System.Runtime.InteropServices.InAttribute()] double dEndY,
            [System.Runtime.InteropServices.InAttribute()] double dOffset);
        
        /// <summary>
        /// Removal goes by an int named lIndex, whereas Delete on ISlabOpenings and ISlabPerimeters
        /// takes lUID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int Delete([System.Runtime.InteropServices.InAttribute()] int lIndex);
    }
}
