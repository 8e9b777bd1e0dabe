/*
 * Maps each CsaError to a user-facing message. Most messages state which design step will fail.
 * Values without a case show their enum name.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    ///<summary>
    /// Holds string versions of calculation errors for user delivery.
    ///</summary>
    public static class CsaErrorExtensions
    {
        ///<summary>
        /// userstring
        ///</summary>
        public static string ToUserString (this CsaError error)
        {
            // NoEquilibrium uses the same sentence as the matching CsaWarning, so editing one
            // message means checking the other.
            switch (error)
            {
                case CsaError.AboveMaximumShearCapacity:
                    return "Shear demand exceeds concrete strut capacity.  Shear design will fail.";
                case CsaError.BiaxialInteractionCalculationError:
                    return "Error in biaxial interaction calculations.";
                case CsaError.EffectiveShearDepthOrWidthEqualToZero:
                    return "The effective shear width or depth is zero.  Shear design will fail.";
                case CsaError.NoEquilibrium:
                    return "Equilibrium was unable to be achieved in strain calculation with current cross section reinforcement.";
                case CsaError.NoShearTorsionCore:
                    return "No shear or torsion core provided to resist applied forces.  Shear/torsion design will fail.";
                case CsaError.NoSkinReinforcementDesignSpecError:
                    return "No rebar design specs were provided to reinforce the required face for skin reinforcement.";
                // Any error not listed, including ones added later, is shown by its identifier
                // instead of a sentence.
                default:
                    return error.ToString();

            }
        }
    }
}
