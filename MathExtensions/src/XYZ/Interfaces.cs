/*
 * Declares dual COM interfaces for a read-only point and for a transformer whose methods return
 * points or another transformer. The fixed GUIDs and DispIds are how COM clients bind, so changing
 * one breaks those clients.
 */
using System.Runtime.InteropServices;

namespace MathExtensions.XYZ
{
  [ComVisible(true), Guid("7AB1731C-919A-4435-A4D4-EB7067F18984")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Ixyz
  {
    [DispId(1)]
    double x { get; }
    [DispId(2)]
    double y { get; }
    [DispId(3)]
    double z { get; }
  }

  [ComVisible(true), Guid("95141CD0-2A4A-4BEC-B725-E46A64020538")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ISlantAnglesTransformer
  {
    [DispId(1)]
    Ixyz Transform(double X, double Y, double Z);

    [DispId(2)]
    Ixyz Transform(Ixyz Point);

    [DispId(3)]
    Ixyz TransformYZ(double X, double Y, double Z);

    [DispId(4)]
    Ixyz TransformYZ(Ixyz Point);

    [DispId(5)]
    Ixyz TransformXY(double X, double Y, double Z);

    [DispId(6)]
    Ixyz TransformXY(Ixyz Point);

    [DispId(7)]
    ISlantAnglesTransformer Inverted();
  }
}
