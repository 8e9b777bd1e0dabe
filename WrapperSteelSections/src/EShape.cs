/*
 * Lists the shape kinds that ISection.Shape reports; values run from zero in declaration order, so
 * Unassigned is 0 and DoubleI is 25, and inserting a member shifts every number after it.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("BD56B70D-5BF4-4D21-A16E-412D3F9868A9")]
    public enum EShape
    {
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
        H,
        UniversalBeam,
        MC,
        MT,
        MS,
        DoubleI
    }
}
