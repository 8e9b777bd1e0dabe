/*
 * Wraps a COM collection of snow load sets, laid out like ISnowLoadPropertySets. GetCount gives
 * the size, Get fetches by an int named lUID and GetAt by one named lIndex. Delete removes by lUID
 * and returns nothing. Add takes a single int named lPropSetID and returns the new ISnowLoadSet,
 * whose points and control point indices are then set through its own methods.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISnowLoadSets 
    /// Guid: 0D8C2E6F-4685-478C-B8FB-A1E50227DDDD
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0D8C2E6F-4685-478C-B8FB-A1E50227DDDD")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISnowLoadSets
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int GetCount();
        
        /// <summary>
        /// DispId 2 is Get, keyed by the value ISnowLoadSet.lUID exposes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISnowLoadSet Get([System.Runtime.InteropServices.InAttribute()] int lUID);
        
        /// <summary>
        /// Fetches by position, passed as lIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISnowLoadSet GetAt([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Declared void, so a delete reports no status to managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Delete([System.Runtime.InteropServices.InAttribute()] int lUID);
        
        /// <summary>
        /// The only argument is an int named lPropSetID; points are not given here and must be
        /// supplied afterwards through SetPoints on the returned set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISnowLoadSet Add([System.Runtime.InteropServices.InAttribute()] int lPropSetID);
    }
}
