using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    /// <summary>
    /// Internal to this assembly; TypeCasting relies on every wrapper implementing it. It is the shared
    /// WrapperSystem.ITypeCast, so the TypeCasting of any wrapper assembly recognises these objects.
    /// </summary>
    [ComVisible(false)]
    interface ITypeCast : WrapperSystem.ITypeCast
    {
    }
}
