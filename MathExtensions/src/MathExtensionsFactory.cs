/*
 * Exposes the XYZ point, point-list and slant-angle transformer types to COM clients through one
 * creatable class. Its AutoDual class interface gives both early-bound and late-bound access. Each
 * method only constructs the matching object and returns it through its interface. The fixed
 * DispId values let late-bound callers tell apart the two CreateXYZ overloads and the two
 * CreateSlantAnglesTransformer overloads.
 */
namespace MathExtensions {
    [System.Runtime.InteropServices.ProgId("Bentley.MathExtensionsBuilder")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.Guid("7B72AC14-7019-4869-A7FE-8A78F9601FF1")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MathExtensionsFactory {
        [System.Runtime.InteropServices.DispId(1)]
        public XYZ.Ixyz CreateXYZ(double x, double y, double z) {
            return new XYZ.xyz(x, y, z);
        }

        [System.Runtime.InteropServices.DispId(2)]
        public XYZ.Ixyz CreateXYZ(double x, double y) {
            return new XYZ.xyz(x, y);
        }

        [System.Runtime.InteropServices.DispId(3)]
        public XYZ.IxyzList CreateXYZList() {
            // The list starts empty, built from a zero-length array.
            return new XYZ.xyzList(new XYZ.xyz[0]);
        }

        [System.Runtime.InteropServices.DispId(4)]
        public XYZ.ISlantAnglesTransformer CreateSlantAnglesTransformer(double SinSlope, double CosSlope, double SinSkew, double CosSkew) {
            return new XYZ.SlantAnglesTransformer(SinSlope, CosSlope, SinSkew, CosSkew);
        }

        [System.Runtime.InteropServices.DispId(5)]
        public XYZ.ISlantAnglesTransformer CreateSlantAnglesTransformer(double Slope, double Skew) {
            return new XYZ.SlantAnglesTransformer(Slope, Skew);
        }
    }
}
