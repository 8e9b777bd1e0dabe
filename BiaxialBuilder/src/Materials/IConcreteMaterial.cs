/*
 * Declares the concrete material contract, a stress-strain function with Epsilon, EpsilonLimit and
 * fc, together with the transverse reinforcement types that steel materials report.
 */
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Materials
{
    [Guid("A307DAC5-B4FC-4bb2-885F-73521AE70A05")]
    public enum ETransverseReinforcement
    {
        None,
        Spiral,
        Tie,
    }

    [Guid("07535F99-4EFD-4b87-B9AB-483054EB262F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConcreteMaterial
    {
        double GetStress(double Strain);

        /// <summary>
        /// The reduction factors use this as the concrete strain at depth c when deriving rebar
        /// strain.
        /// </summary>
        double Epsilon { get; }
        double EpsilonLimit { get; }
        double fc { get; }
    }
}
