/*
 * Dual COM interface for an indexed list of force records, where Add builds an IForceData from a
 * UID, a description, P, Mxx and Myy.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Surface
{
    [Guid("0E0E5B2C-90E9-4c74-A792-697DFBE781B2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICurveForcesData
    {
        IForceData Add(int UID, string Description, double P, double Mxx, double Myy);
        int Count { get; }
        IForceData this[int Index] { get; }
    }
}
