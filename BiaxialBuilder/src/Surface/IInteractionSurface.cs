/*
 * Dual COM interface tying a section and its steel and concrete materials to surface data: it
 * yields point curves for a given Alpha or P, and Calculate maps a set of force data to results.
 */
using System;
using BiaxialInteraction.Section;
using BiaxialInteraction.Materials;
using System.Runtime.InteropServices;


namespace BiaxialInteraction.Surface
{
    [Guid("FA992B20-F991-4a5f-BA7E-248BE0191AC4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IInteractionSurface
    {
        ICurveForcesLimit PMPoints(double Alpha);
        ICurveForcesLimit MxxMyyPoints(double P);
        ICurveForcesResult Calculate(ICurveForcesData Forces);
        IBiaxialSection Section { get; }
        ISteelMaterial SteelMaterial { get; }
        IConcreteMaterial ConcreteMaterial { get; }
        double TensileStrength { get; }
        double CompressiveStrength { get; }
        ISurfaceForcesLimit SurfaceData { get; }
        ICurveForcesLimit BalancedPoints { get; }
    }
}
