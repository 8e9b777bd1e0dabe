/*
 * Declares the steel material contract: a stress-strain function, Epsilon, fy, and the transverse
 * reinforcement type that selects the ACI phi curve.
 */
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Materials
{
    [Guid("FA53ED3E-133A-4c9d-8960-749190C60E07")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelMaterial
    {
        double GetStress(double Strain);

        double Epsilon { get; }
        double fy { get; }
        ETransverseReinforcement TransverseReinforcement { get; }
    }
}
