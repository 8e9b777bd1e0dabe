/*
 * Factory contract returning IBiaxialSection from a parameterless Create or from creators for
 * circular, rectangular, hollow rectangular, L and tee shapes, each taking dimensions, a free
 * cover, one IBar and integer bar counts.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Section
{
    [Guid("97DBC5EE-56B4-4633-A4E1-E85A01EAC1E7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISectionBuilder
    {
        // Methods
        IBiaxialSection Create();
        /// <summary>
        /// The circular creator takes a single bar count NB, where every other shape creator takes
        /// two.
        /// </summary>
        IBiaxialSection CreateCircular(double Diameter, double FreeCover, IBar Bar, int NB);
        IBiaxialSection CreateHollowRectangular(double Height, double Width, double HHeight, double HWidth, double FreeCover, IBar Bar, int NH, int NW);
        IBiaxialSection CreateL(double D, double B, double TW, double TF, double FreeCover, IBar Bar, int ND, int NB);
        IBiaxialSection CreateRectangular(double Height, double Width, double FreeCover, IBar Bar, int NH, int NW);
        IBiaxialSection CreateTee(double D, double BF, double TW, double TF, double FreeCover, IBar Bar, int ND, int NBF);
    }
}
