using System.Runtime.InteropServices;

namespace WrapperCSASteelDesign
{
    /// <summary>
    /// Internal and hidden from COM; used by .NET code to reach the wrapped engine object. It is the
    /// shared WrapperSystem.ITypeCast, so the TypeCasting of any wrapper assembly recognises these objects.
    /// </summary>
    [ComVisible(false)]
    interface ITypeCast : WrapperSystem.ITypeCast
    {
    }
}
