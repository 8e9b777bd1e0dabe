/*
 * Declares the calculator's COM-visible dual interface: an interaction surface over ThetaSteps
 * angles, the stressed state of a section under one force, and a bar optimization checked against
 * a design code and a set of forces. Also holds an internal choice between iterative and
 * non-iterative calculation and named point counts.
 */
using System.Runtime.InteropServices;
using BiaxialInteraction.Materials;
using BiaxialInteraction.Surface;
using BiaxialInteraction.Section;
using BiaxialInteraction.DesignCode;

namespace BiaxialInteraction.Calculator
{
    enum ECalculationType
    {
        Iterative,
        NonIterative,
    }

    [Guid("3F59639E-F9E4-4d06-83BF-C7E62263EDA1")]
    [InterfaceType(
        ComInterfaceType.InterfaceIsDual)]
    public interface IPMMCalculator
    {
        IInteractionSurface CalculateInteractionSurface(
            IBiaxialSection Section,
            ISteelMaterial SteelMaterial,
            IConcreteMaterial ConcreteMaterial,
            int ThetaSteps);

        IStressedSection CalculateStressedSection(
            IBiaxialSection Section,
            ISteelMaterial SteelMaterial,
            IConcreteMaterial ConcreteMaterial,
            IForceData Force);

        bool Optimize(
            IBars Bars,
            IBiaxialSection Section,
            IConcreteMaterial ConcreteMaterial,
            ISteelMaterial SteelMaterial,
            IDesignCode DesignCode,
            ICurveForcesData Forces,
            int ThetaSteps);
    }

    /// <summary>
    /// Named point counts for the tension, transition and compression ranges, plus a total.
    /// </summary>
    static class PMMConstants
    {
        internal const int NRO_TENSION = 10;
        internal const int NRO_TRANSITION = 10;
        internal const int NRO_CONPRESSION = 10;
        internal const int NRO_TOTAL = 32;
    }
}
