using System;
using System.Runtime.InteropServices;
using SteelCollection;

namespace AISCSteelDesign
{
    [ComVisible(true)]
    [Guid("51ECC7AB-05B4-4951-9C3B-ACFDDF78EE7C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISCCode
    {
        /// <summary>
        /// Dispatch ids run from 1 to 7 in declaration order. Late-bound callers bind by these
        /// numbers, so any reordering must keep them the same.
        /// </summary>
        [DispId(1)]
        [ComVisible(true)]
        double CalculateCb(double MA, double MB, double MC, double Mmax);
        [DispId(2)]
        [ComVisible(true)]
        double CalculateCbForBuiltUpI(double MA, double MB, double MC, double Mmax, bool SimpleCurvature, ISteelBuiltUpISection Section);
        [DispId(3)]
        [ComVisible(true)]
        double CalculateCm(double Mi, double Mj, bool TransverseLoading);
        [DispId(4)]
        [ComVisible(true)]
        double CalculateB1(double Cm, double Pr, double sPe1);
        [DispId(5)]
        [ComVisible(true)]
        double CalculateB2(double sPnt, double sPe2);
        [DispId(6)]
        [ComVisible(true)]
        double CalculatePe(double ElasticityModulus, double Ir, double L33);
        [DispId(7)]
        [ComVisible(true)]
        double CalculatePeInertiaLocation(double IrLarge, double IrSmall, double L33);
    }
}
