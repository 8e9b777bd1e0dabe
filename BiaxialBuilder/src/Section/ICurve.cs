/*
 * COM contract for an outline polygon: points added with Add and read by index, its bounding
 * limits, area and centroid.
 */
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Section
{
    [Guid("1F1E79A3-9E40-45f3-9DAB-8321F5557F08")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICurve
    {
        void Add(double X, double Y);
        /// <summary>
        /// The limits come out in the order MaxX, MaxY, MinX, MinY.
        /// </summary>
        void GetLimits(out double MaxX, out double MaxY, out double MinX, out double MinY);
        double Area { get; }
        IXY GravityCenter { get; }
        int Count { get; }
        IXY this[int Index] { get; }
    }
}
