/*
 * Declares the cover-plate contract and the enums that tag sections and segments. Several enum
 * members are declared as another member, so they share its number. They compare equal, cannot
 * both be case labels in one switch, and formatting such a value may print either name.
 */
namespace SteelSectionsLibrary
{
    /// <summary>
    /// All three members are get-only, so a cover's size and offset cannot change through this
    /// interface once it is created.
    /// </summary>
    public interface ISectionCover
    {
        double Width { get;}
        double Thickness { get;}
        double OffsetR { get;}
    }

    public enum ESectionType
    {
        eOpenThinWalled,
        eClosedThinWalled,
        eSolid
    }

    public enum ESegmentOrientation
    {
        Vertical,
        Horizontal,
        // Names used by the design libraries
        Web = Vertical,
        Flange = Horizontal
    }

    public enum ESegmentType
    {
        Flange_I_C,
        Flange_BuiltUpI,
        Short_Leg_Angle,
        Long_Leg_Angle,
        Flange_Tee,
        Web_I_C,
        Web_RectangularHSS,
        Flange_RectangularHSS,
        Wall_CircularHSS,
        Stem_Tee,
        CF_RIGID_WITH_ONE_STIFFENER,
        CF_RIGID_WITH_EDGE_STIFFENER,
        CF_RIGID_LIP,
        CF_RIGID_UNSTIFFENED,
        CF_RIGID_STIFFENED,
        CF_RIGID_NOT_DEFINED
    }

    /// <summary>
    /// Values count up from 0 in declaration order, so inserting a member before DoubleI renumbers
    /// every later one. The aliases below follow their targets by name.
    /// </summary>
    public enum EShape
    {
        /// <summary>
        /// Unassigned is 0, the default value of an uninitialised EShape, and Unknown is an alias
        /// of it.
        /// </summary>
        Unassigned,
        I,
        BuiltUpI,
        BuiltUpHaunched,
        Channel,
        BuiltUpC,
        Angle,
        Tee,
        Box,
        BuiltUpBox,
        CircularHollow,
        DoubleAngle,
        RectangularBar,
        CircularBar,
        Custom,
        Z,
        IWithChannelCap,
        I2C,
        IWithCoverPlates,
        IWeldedWithCoverPlates,
        // Shapes the design codes name that no factory here produces
        H,
        UniversalBeam,
        MC,
        MT,
        MS,
        DoubleI,
        // Other names of the shapes above, used by the design libraries
        L = Angle,
        T = Tee,
        C = Channel,
        CH = CircularHollow,
        CHS = CircularHollow,
        CirHollow = CircularHollow,
        HollowCircle = CircularHollow,
        RectHollow = Box,
        HollowRectangle = Box,
        BuiltUpH = BuiltUpHaunched,
        FlatBar = RectangularBar,
        RoundBar = CircularBar,
        TwoL = DoubleAngle,
        Unknown = Unassigned
    }
}
