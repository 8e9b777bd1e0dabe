/*
 * Lets COM clients, through the ProgId and dispatch IDs below, create point, point-list and
 * slant-angle transformer objects; each method only constructs a new object from its arguments and
 * returns it through its interface.
 */
using System.Runtime.InteropServices;
using MathExtensions;
using MathExtensions.XYZ;
using System;

namespace MathExtensions
{
  [ComVisible(true)]
  [Guid("7B72AC14-7019-4869-A7FE-8A78F9601FF1")]
  [ProgId("Bentley.MathExtensionsBuilder")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class MathExtensionsFactory
  {

    /// <summary>
    /// The overloads share a name but carry distinct dispatch IDs, which is how late-bound callers
    /// tell them apart.
    /// </summary>
    [DispId(1)]
    public Ixyz CreateXYZ(double x, double y, double z)
    {
      return new xyz(x, y, z);
    }

    [DispId(2)]
    public Ixyz CreateXYZ(double x, double y)
    {
      return new xyz(x, y);
    }

    [DispId(3)]
    public IxyzList CreateXYZList()
    {
      return new xyzList(null);
    }

    [DispId(4)]
    public ISlantAnglesTransformer CreateSlantAnglesTransformer (double SinSlope, double CosSlope, double SinSkew, double CosSkew)
    {
      return new SlantAnglesTransformer(SinSlope, CosSlope, SinSkew, CosSkew);
    }

    [DispId(5)]
    public ISlantAnglesTransformer CreateSlantAnglesTransformer(double Slope, double Skew)
    {
      return new SlantAnglesTransformer(Slope, Skew);
    }
  }
}
