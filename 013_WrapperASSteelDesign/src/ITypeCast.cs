using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    /// <summary>
    /// Internal and hidden from COM; used only within managed code to reach the wrapped object.
    /// </summary>
    [ComVisible(false)]
    interface ITypeCast
    {
        object GetOriginalObject();
    }
}
