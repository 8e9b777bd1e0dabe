/*
 * Maps each CsaWarning to a user-facing message. Some messages also say what the design does as a
 * result, such as ignoring transverse steel or dropping duplicate bars. Values without a case show
 * their enum name.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    ///<summary>
    /// Extension methods to convert warning to strings for user delivery
    ///</summary>
    public static class CsaWarningExtensions
    {
        ///<summary>
        /// UserString
        ///</summary>
        public static string ToUserString (this CsaWarning warning)
        {
            switch (warning)
            {
                case CsaWarning.ColumnAscAbove4percent:
                    return "Provided As/Ac is greater than 4%.  There may be a congestion issue.";
                // The text is identical to the CsaError.NoEquilibrium message.
                case CsaWarning.NoEquilibrium:
                    return "Equilibrium was unable to be achieved in strain calculation with current cross section reinforcement.";
                case CsaWarning.ShearMinimumDensityOrMaxSpacingRequirementsNotSatisifed:
                    return "The shear minimum density or maximum spacing requirements are not satisfied.  Transverse steel will be ignored in the shear capacity calculation.";
                case CsaWarning.DuplicateBarsEncounteredAtRebarSection:
                    return "Duplicate rebar locations were encountered when building rebar section.  Some bars have been eliminated.";
                // Any warning not listed is shown by its raw identifier.
                default:
                    return warning.ToString();

            }
        }
    }
}
