/*
 * Wraps a COM collection of snow load property sets. GetCount gives the size, Get fetches by an
 * int named lUID and GetAt by one named lIndex. Add creates an item from a label string, and
 * Delete removes one by lUID. Unlike the slab collections, Delete here returns nothing, and Get
 * takes DispId 2 ahead of GetAt.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISnowLoadPropertySets 
    /// Guid: 05A8508D-4242-4187-BD08-90279168094B
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("05A8508D-4242-4187-BD08-90279168094B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISnowLoadPropertySets
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int GetCount();
        
        /// <summary>
        /// Takes the lUID read from ISnowLoadPropertySet; DispId 2 here is Get, not GetAt as in the
        /// slab collections.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISnowLoadPropertySet Get([System.Runtime.InteropServices.InAttribute()] int lUID);
        
        /// <summary>
        /// Fetches by position, passed as lIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISnowLoadPropertySet GetAt([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Declared void, so no status value comes back to managed code from a delete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Delete([System.Runtime.InteropServices.InAttribute()] int lUID);
        
        /// <summary>
        /// The label is the only input and is marshalled In as a BSTR; the returned
        /// ISnowLoadPropertySet then takes its type and magnitudes through its own setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISnowLoadPropertySet Add(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLabel);
    }
}
