namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// The coating of the rebar.
    /// </summary>
    public enum BarCoating
    {
        /// <summary>
        /// Uncoated bar
        /// </summary>
        None = 0,

        /// <summary>
        /// Epoxy coated bar
        /// </summary>
        Epoxy = 1
    }

    /// <summary>
    /// The exposure type.
    /// </summary>
    public enum ExposureType
    {
        /// <summary>
        /// Class I: rural environments.
        /// </summary>
        ClassI,

        /// <summary>
        /// Class II and Class III: urban or marine
        /// </summary>
        ClassIIandIII,

        /// <summary>
        /// Class IV: industrial, corrosive fume
        /// </summary>
        ClassIV
    }

    /// <summary>
    /// The member type being designed.
    /// </summary>
    public enum MemberType
    {
        /// <summary>
        /// A horizontal beam type member
        /// </summary>
        Beam = 1,

        /// <summary>
        /// A vertical column type member
        /// </summary>
        Column = 2
    }

    /// <summary>
    /// Enumerator for types of bar position
    /// </summary>
    public enum BarPosition
    {
        /// <summary>
        /// None.  Not specified.  Typically internal use for detailing checks
        /// </summary>
        None,

        /// <summary>
        /// Top bar
        /// </summary>
        Top,

        /// <summary>
        /// Bottom bar
        /// </summary>
        Bottom,

        /// <summary>
        /// Left bar
        /// </summary>
        Left,

        /// <summary>
        /// Right bar
        /// </summary>
        Right
    }

    /// <summary>
    /// Ways of increasing the rebar at a given cross-section.
    /// </summary>
    public enum DesignOption
    {
        /// <summary>
        /// Unset value
        /// </summary>
        Unset = 0,

        /// <summary>
        /// Increaes the number of bars of each bar type.
        /// </summary>
        IncreaseNumBars = 1,

        /// <summary>
        /// Increase the size of each bar of each bar type.
        /// </summary>
        IncreaseBarSize = 2,

        /// <summary>
        /// Increase the number of layers of each bar type.
        /// </summary>
        IncreaseBarLayers = 3,

        /// <summary>
        /// Bundles the bars of each bar type.
        /// </summary>
        BundleBars = 4
    }

    /// <summary>
    /// The design rule.
    /// </summary>
    public enum DesignRule
    {
        /// <summary>
        /// Service limit state design.
        /// </summary>
        ServiceDesign = 1,

        /// <summary>
        /// The minimum requirements of NBR-6118/2007
        /// </summary>
        MinimumDesign = 2,

        /// <summary>
        /// Ultimate limit state design.
        /// </summary>
        StrengthDesign = 3,

        /// <summary>
        /// Additional ultimate limit state design requirements in Brazilian NBR-6118/2007 for seismic loading
        /// </summary>
        /// <remarks>Only to be used if using the Brazilian NBR-6118/2007 for seismic loading.</remarks>
        DuctilityDesign = 4
    }

    /// <summary>
    /// Options for the current value and development curve value of rebar area.
    /// </summary>
    public enum DevelopmentType
    {
        /// <summary>
        /// The current strength value.
        /// </summary>
        Raw = 0,

        /// <summary>
        /// The development curve value.
        /// </summary>
        Tension = 2
    }

    /// <summary>
    /// Envelope of criterion.
    /// </summary>
    public enum Envelope
    {
        /// <summary>
        /// The restrictive values is the minimum from demand and capacity.
        /// </summary>
        Min = 0,

        /// <summary>
        /// The restrictive values is the maximum from demand and capacity.
        /// </summary>
        Max = 1,

        /// <summary>
        /// The restrictive values is the maximum from demand and the minimum from capacity.
        /// </summary>
        Critical = 2
    }

    /// <summary>
    /// The type of offset from the lateral center for rebar. This value is identical to the enum for rebar laterals offsets.  The enum is replicated here to allow access to scripts.
    /// </summary>
    public enum LateralOffset
    {
        /// <summary>
        /// Lateral offset to the left, or bottom face, depending on if the line is horizontal or vertical.
        /// </summary>
        Left = 0,

        /// <summary>
        /// Lateral offset to the right, or top face, depending on if the line is horizontal or vertical.
        /// </summary>
        Right = 1,

        /// <summary>
        /// No lateral offset, but the line still may require a lateral clear distance.
        /// </summary>
        Center = 2
    }

    /// <summary>
    /// Type of hook
    /// </summary>
    public enum HookType
    {
        /// <summary>
        /// Numbering starts at 1, so default(HookType) is 0 and is not a named member.
        /// </summary>
        Straight = 1,
        Hook90=2,
        Hook135=3,
        Hook180=4,
        Anchor=5,
        Continuous=6
    }

    /// <summary>
    /// Type of loading combination.
    /// </summary>
    public enum LoadingType
    {
        /// <summary>
        /// No explicit values are set, so these are 0, 1 and 2 in declaration order; inserting a
        /// member in the middle renumbers the ones after it.
        /// </summary>
        Persistent,

        Transient,

        Accidental,
    }
}
