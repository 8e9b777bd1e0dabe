/*
 * Defines integer warning codes raised by member checks, grouped by hundreds. Shear is 100,
 * compression restraint 200, moment amplification 300 and 301, and axial capacity 400. EWarning
 * then gives the two amplification codes a second set of names.
 */
namespace AS4100_98
{
    public static class WarningsConstants
    {
        public const int WNG_SHEAR_STIFFENERS_ARE_REQUIRED = 100;
        public const int WNG_AXIAL_COMPRESSION_PIN_PIN_RESTRAINT_IN_SWAY_MEMBER = 200;
        public const int WNG_MOMENT_AMPLIFICATION_FACTOR_EXCEEDS_ALLOWABLE = 300;
        public const int WNG_MOMENT_AMPLIFICATION_FACTOR_SWAY_MEMBERS_FOR_RECTANGULAR_FRAME_USED = 301;
        public const int WNG_DESIGN_AXIAL_FORCE_MORE_THAN_AXIAL_COMPRESSION_MEMBER_CAPACITY = 400;
    }

    /// <summary>
    /// The moment-amplification warnings under the names the designers use.
    /// </summary>
    public static class EWarning
    {
        /// <summary>
        /// These are const aliases, so they equal the original codes and a warning compared against
        /// either name matches.
        /// </summary>
        public const int FrameStabilityNotCapturedDirectly = WarningsConstants.WNG_MOMENT_AMPLIFICATION_FACTOR_EXCEEDS_ALLOWABLE;
        public const int NotRectangularFrameSwayMember = WarningsConstants.WNG_MOMENT_AMPLIFICATION_FACTOR_SWAY_MEMBERS_FOR_RECTANGULAR_FRAME_USED;
    }
}
