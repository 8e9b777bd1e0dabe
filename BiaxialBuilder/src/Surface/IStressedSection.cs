/*
 * Read-only dual COM interface for a section under one force state: strain, neutral axis depth and
 * angle, the force data, section, materials and stressed curves, with GetPointStrain returning a
 * value at any X, Y point.
 */
using System;
using BiaxialInteraction.Section;
using BiaxialInteraction.Materials;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Surface
{
    [Guid("1DEA1B83-DB3E-4d69-B4E6-7BD899F18201")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStressedSection
    {
        double Epsilon { get; }
        double NeutralAxisDepth { get; }
        double NeutralAxisAngle { get; }
        IForceData ForceData { get; }
        IBiaxialSection Section { get; }
        ISteelMaterial SteelMaterial { get; }
        IConcreteMaterial ConcreteMaterial { get; }
        ICurves StressedCurves { get; }
        double GetPointStrain(double X, double Y);
    }
}
