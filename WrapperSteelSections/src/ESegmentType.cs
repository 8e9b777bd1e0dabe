/*
 * Enumerates the segment kinds that ISectionCustomSegment.SegmentType reads and writes; members
 * have no explicit values, so each is numbered by position from zero, and reordering or inserting
 * members changes the numbers COM clients see.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("EDD3C56D-8923-440F-A795-1D9FCFA2616F")]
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
}
