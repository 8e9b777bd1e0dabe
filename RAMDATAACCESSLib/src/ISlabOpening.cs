/*
 * Describes one slab opening held by a COM object: a read-only int lUID, its edges as an
 * ISlabEdges collection and its vertices as IPoints. ISlabOpenings hands these out through GetAt,
 * Get or Add, and the edges collection leads on to single ISlabEdge objects.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISlabOpening 
    /// Guid: 75AB35BB-946D-4C4B-A595-86F0573DC78C
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("75AB35BB-946D-4C4B-A595-86F0573DC78C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISlabOpening
    {
        
        /// <summary>
        /// Only a getter is declared, so managed code cannot assign lUID; ISlabOpenings.Get and
        /// Delete take an int of the same name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int lUID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Returns the same ISlabEdges type as ISlabPerimeter.GetEdges, so one edge-handling
        /// routine can serve both openings and perimeters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISlabEdges GetEdges();
        
        /// <summary>
        /// The vertices come back as a separate IPoints interface rather than being built from the
        /// edges in managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPoints GetOpeningVertices();
    }
}
