/*
 * Dual COM interface over an indexed curve collection: add a curve, rotate the set, query area,
 * extents and gravity center, or derive another collection through CalculateTop.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Section
{
    /// <summary>
    /// COM clients find this interface by this GUID, so changing it breaks existing registrations.
    /// </summary>
    [Guid("7473059B-B3CB-43bd-ACDA-B5F94F0E7EDF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICurves
    {
        ICurve Add();
        ICurves CalculateTop(double Y);
        void GetLimits(out double MaxX, out double MaxY, out double MinX, out double MinY);
        double Area { get; }
        double MaxY { get; }
        IXY GravityCenter { get; }
        int Count { get; }
        ICurve this[int Index] { get; }
        void Rotate(double Angle);
    }
}
