using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    /// <summary>
    /// Internal to this assembly; TypeCasting relies on every wrapper implementing it.
    /// </summary>
    [ComVisible(false)]
    interface ITypeCast
    {
        object GetOriginalObject(); 
    }
}
