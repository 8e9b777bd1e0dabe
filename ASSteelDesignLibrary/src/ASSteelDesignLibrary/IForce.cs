/*
 * Describes one load case on a member. Two enums tag the stress distribution and whether
 * transverse load is present. The force interface carries per-axis end moments, the largest
 * moment, deflections, storey sums and optional amplification inputs on top of the base force.
 */
using SteelDesignLibrary;

namespace ASSteelDesignLibrary
{
    public enum EStressDistribution
    {
        Uniform,
        Gradient
    }

    public enum ETransverseLoad
    {
        WithTransverseLoad,
        WithoutTransverseLoad
    }

    public interface IForce : IForceBase
    {
        /// <summary>
        /// Only getters here, so the implementing class sets the stress distribution, while
        /// transverse load flags are set by callers.
        /// </summary>
        EStressDistribution VerticalStressDistribution { get; }
        EStressDistribution HorizontalStressDistribution { get; }
        ETransverseLoad TransverseLoadr { get; set; }
        ETransverseLoad TransverseLoadt { get; set; }
        double M1r { get; set; }
        double M1t { get; set; }
        double M2r { get; set; }
        double M3r { get; set; }
        double M4r { get; set; }
        double M5r { get; set; }
        double M5t { get; set; }
        double Mmax { get; set; }
        bool IsUplift { get; set; }
        /// <summary>
        /// The nullable deltas, betas and Alpham let a caller leave a value unset, which differs
        /// from zero. DeltaSr and DeltaSt are plain doubles, so they always hold a number.
        /// </summary>
        double? DeltaCtr { get; set; }
        double? DeltaCtt { get; set; }
        double? DeltaCwr { get; set; }
        double? DeltaCwt { get; set; }
        double DeltaSr { get; set; } 
        double DeltaSt { get; set; }
        double SumN { get; set; }
        double SumVt { get; set; }
        double SumVr { get; set; }
        double? BetamForMomentAmplificationr { get; set; }
        double? BetamForMomentAmplificationt { get; set; }
        double? Alpham { get; set; }

    }
}
