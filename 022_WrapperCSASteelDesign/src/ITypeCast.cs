using System.Runtime.InteropServices;

namespace WrapperCSASteelDesign
{
    /// <summary>
    /// Internal and hidden from COM; used by .NET code to reach the wrapped engine object.
    /// </summary>
    [ComVisible(false)]
    interface ITypeCast
    {
        object GetOriginalObject();
    }
}
