using System.Runtime.InteropServices;

namespace WrapperSystem
{
  /// <summary>
  /// Implemented by every wrapper object: hands out the library object it wraps, so that a wrapper
  /// object can be recognised by the TypeCasting of any wrapper assembly.
  /// </summary>
  [ComVisible(false)]
  public interface ITypeCast
  {
    object GetOriginalObject();
  }
}
