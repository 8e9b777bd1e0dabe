/*
 * Gives access to a steel beam design result held by a COM object. It has two members that read
 * and write a per-segment stud count as a DAArray, each marshalled as a COM interface pointer.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISteelBeamDesignResult 
    /// Guid: 39CC6041-BF9D-4340-BFC9-ACB6D33707E3
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("39CC6041-BF9D-4340-BFC9-ACB6D33707E3")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISteelBeamDesignResult
    {
        
        /// <summary>
        /// Returns the counts as a DAArray interface under DispId 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        DAArray GetNumStudsInSegments();
        
        /// <summary>
        /// Takes a DAArray passed In as an interface pointer and returns an int; it is the write
        /// counterpart of GetNumStudsInSegments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int SetNumStudsInSegments(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DAArray paINumStudsInSegments);
    }
}
