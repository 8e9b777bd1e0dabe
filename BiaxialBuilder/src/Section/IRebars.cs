/*
 * Dual COM interface for an indexed rebar collection: Add places an IBar at X, Y and returns an
 * IRebar; it also exposes area, minimum Y, gravity center, rotation, CalculateTop and Clear.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Section
{
    [Guid("0A38482F-9F0F-4e79-AC74-6AF1572E128C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRebars
    {
        //Methods
        IRebar Add(IBar Bar, double X, double Y);
        IRebars CalculateTop(double Y);

        //Properties
        double Area { get; }
        double MinY { get; }
        int Count { get; }
        IRebar this[int Index] { get; }
        IXY GravityCenter { get; }

        //Methods
        void Rotate(double CosA, double SinA);
        void Clear();
    }
}
