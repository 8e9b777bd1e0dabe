/*
 * Wraps a COM collection of slab openings with two ways to fetch an item: GetAt takes an int named
 * lIndex and Get one named lUID, the value ISlabOpening exposes read-only. Add takes no arguments
 * and returns an ISlabOpening. Any content for it must then go through that object, since this
 * interface offers no setters. Delete takes lUID, so a caller walking by index reads each item's
 * lUID before deleting it.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISlabOpenings 
    /// Guid: CE0C03CC-1C38-4817-A737-769ECABDCCD6
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CE0C03CC-1C38-4817-A737-769ECABDCCD6")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISlabOpenings
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int GetCount();
        
        /// <summary>
        /// DispId 2 is GetAt here, while ISnowLoadPropertySets and ISnowLoadSets give DispId 2 to
        /// Get; late-bound callers must use each interface's own ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISlabOpening GetAt([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISlabOpening Get([System.Runtime.InteropServices.InAttribute()] int lUID);
        
        /// <summary>
        /// Has no parameters; edges are then added through the returned opening's GetEdges
        /// collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISlabOpening Add();
        
        /// <summary>
        /// Removal goes by lUID rather than by position, unlike ISlabEdges.Delete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int Delete([System.Runtime.InteropServices.InAttribute()] int lUID);
    }
}
