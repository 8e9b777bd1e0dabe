/*
 * Exposes one COM-held snow load property set. It has a read-only lUID, a BSTR label, an
 * ESnowLoadType value and three doubles named dMagnitude1 to dMagnitude3. All but lUID can be read
 * and written. ISnowLoadPropertySets hands these out: its Add takes the label, and its Get and
 * Delete take lUID. ISnowLoadSet carries a separate int property named lPropertySetUID.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISnowLoadPropertySet 
    /// Guid: 48466BFD-0F95-47BF-A15E-3E2DE42D5397
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("48466BFD-0F95-47BF-A15E-3E2DE42D5397")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISnowLoadPropertySet
    {
        
        /// <summary>
        /// Declared without a setter, so the value cannot be assigned from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int lUID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// The label crosses the COM boundary as a BSTR in both directions, with the marshaller
        /// converting between BSTR and System.String on each get and set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string strLabel
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value is marshalled In only, as a BSTR; the caller's string is not updated from
            // the COM side.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Getter and setter share DispId 3, as a COM property get and put pair does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        ESnowLoadType eType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            // The new value is passed In only.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The three magnitudes are separate doubles with their own DispIds 4, 5 and 6, each with a
        /// getter and an In-only setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        double dMagnitude1
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            // Setting one magnitude leaves the other two untouched on this interface; each is
            // written through its own DispId.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Uses DispId 5 for both get and put.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        double dMagnitude2
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Uses DispId 6 for both get and put; it is the last member, so its vtable slot comes
        /// after all the others.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double dMagnitude3
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
