/*
 * One set of member forces. The moments Mr, Mt and Ms, the axial force Ps and the shears Vr and Vt
 * are all settable. UID, PsState, PsCompression and PsTension are get-only and cannot be set
 * through this interface.
 */
using System;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    [ComVisible(true)]
    [Guid("B0EE6135-1ED4-45BB-B67E-34C1CB61928B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IForce
    {
        [DispId(1)]
        [ComVisible(true)]
        double Mr { get; set; }
        [DispId(2)]
        [ComVisible(true)]
        double Mt { get; set; }
        [DispId(3)]
        [ComVisible(true)]
        double Ps { get; set; }
        [DispId(4)]
        [ComVisible(true)]
        double Vr { get; set; }
        [DispId(5)]
        [ComVisible(true)]
        double Vt { get; set; }
        [DispId(6)]
        [ComVisible(true)]
        double Ms { get; set; }
        /// <summary>
        /// A boolean marker that travels with the force values.
        /// </summary>
        [DispId(7)]
        [ComVisible(true)]
        bool AmplifiedSeismicForce { get; set; }
        [DispId(8)]
        [ComVisible(true)]
        int UID { get; }
        /// <summary>
        /// Reports the axial sign state as an EAxialState.
        /// </summary>
        [DispId(9)]
        [ComVisible(true)]
        EAxialState PsState { get; }
        [DispId(10)]
        [ComVisible(true)]
        double PsCompression { get; }
        [DispId(11)]
        [ComVisible(true)]
        double PsTension { get; }
    }
}
