using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    /// <summary>
    /// Internal and hidden from COM; used only within managed code to reach the wrapped object.
    /// </summary>
    [ComVisible(false)]
    interface ITypeCast : WrapperSystem.ITypeCast
    {
    }

    /// <summary>
    /// A wrapper that also hands out the library interface it wraps.
    /// </summary>
    [ComVisible(false)]
    interface ITypeCast<T> : ITypeCast
    {
        T GetInterface();
    }
}
