/*
 * Dual COM interface for a force point P, Mxx, Myy carrying further read-only geometric values;
 * only ReductionFactor can be set.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Surface
{
    [Guid("A92F232C-6B42-4dc3-8B96-A75A6A185568")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IForceLimit
    {
        double P { get; }
        double Mxx { get; }
        double Myy { get; }
        double c { get; }
        double Depth { get; }
        double Theta { get; }
        double Alpha { get; }
        double Mu { get; }
        double Eccentricity { get; }
        double Length { get; }
        double c_Depth { get; }
        double ReductionFactor { get; set; }
        /// <summary>
        /// Returns an IForceLimit for the given angle, which is passed as one angle rather than the
        /// cosine and sine pair IRebar.Rotate takes.
        /// </summary>
        IForceLimit RotatedAboutZ(double Angle);
        double DepthToRebar { get; }
    }
}
