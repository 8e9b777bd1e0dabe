/*
 * Internal, COM-hidden interface whose one method returns an untyped object.
 */
namespace WrapperSteelSections
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    internal interface ITypeCast
    {
        object GetOriginalObject();
    }
}
