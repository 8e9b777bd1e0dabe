/*
 * Enumerations that select design inputs: restraint, load position, frame, residual-stress,
 * slenderness and analysis choices read through IMemberDesignCriteria and passed to IDesignCode
 * formulas. Members take implicit values from 0 in declaration order, so reordering or inserting
 * one changes any stored integer.
 */
namespace AS4100_98
{
    public enum ELoadHeightPosition
    {
        ShearCentre,
        TopFlange
    }

    public enum ELoadLongitudinalPosition
    {
        WithinSegment,
        EndSegment
    }


    public enum EEndsWithLateralRotationRestraints
    {
        None,
        One,
        Both
    }
        
    public enum EFrameShape
    {
        Rectangular,
        NonRectangular
    }

    public enum EFrameType
    {
        SwayMember,
        BracedMember
    }

    public enum ECompressionRestraintArrangement
    {
        Fixed_Fixed,
        Fixed_Pin,
        Pin_Pin,
    }

    /// <summary>
    /// Codes taken by IDesignCode.kt, kl and kr, and set per flange through RestraintArrangementTop
    /// and RestraintArrangementBottom.
    /// </summary>
    public enum ERestraintArrangement
    {
        FF,
        FL,
        LL,
        FU,
        FP,
        PL,
        PU,
        PP
    }

    public enum EResidualStressCategory
    {
        SR,
        HR,
        LW,
        CF,
        HW
    }

    public enum ESlendernessClassification
    {
        Compact,
        NonCompact,
        Slender
    }

    public enum EAnalysisType
    {
        FirstOrderElastic,
        SecondOrderElastic
    }

    public enum EEdgesSupported
    {
        One,
        Both
    }

    internal enum ELocation
    {
        Top,
        Bottom
    } 
}
