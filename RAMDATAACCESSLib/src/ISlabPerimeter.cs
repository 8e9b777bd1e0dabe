/*
 * Describes one slab perimeter held by a COM object: a read-only int lUID, its edges as an
 * ISlabEdges collection and its vertices as IPoints. It mirrors ISlabOpening member for member and
 * DispId for DispId. ISlabPerimeters hands these out through GetAt, Get or Add.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISlabPerimeter 
    /// Guid: 4070BEA4-57E0-4E6E-8DCA-BAD4EF58C685
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4070BEA4-57E0-4E6E-8DCA-BAD4EF58C685")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISlabPerimeter
    {
        
        /// <summary>
        /// Get-only, so managed code reads lUID but cannot change it; ISlabPerimeters.Get and
        /// Delete take an int by this name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int lUID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// The edges of a perimeter use the same ISlabEdges type as an opening's edges.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISlabEdges GetEdges();
        
        /// <summary>
        /// Vertices come back as IPoints, the same type ISlabOpening.GetOpeningVertices returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPoints GetPerimeterVertices();
    }
}
