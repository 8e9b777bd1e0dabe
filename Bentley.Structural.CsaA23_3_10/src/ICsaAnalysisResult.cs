using System.Dynamic;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Read-only result of one check, returned to callers together with its limits and the
    /// governing criterion.
    /// </summary>
    public interface ICsaAnalysisResult
    {
        /// <summary>
        ///     The actual value.
        /// </summary>
        double Actual { get; }
        /// <summary>
        ///     The minimum limit.
        /// </summary>
        double MinLimit { get; }
        /// <summary>
        ///     The maximum limit.
        /// </summary>
        double MaxLimit { get; }
        /// <summary>
        ///     The controling criterion.
        /// </summary>
        CsaCriterion Criterion { get; }
        /// <summary>
        ///     Demand/Capacity ratio.
        /// </summary>
        double DemandCapacityRatio { get; }
        /// <summary>
        /// The concentrated force for which this applies.
        /// </summary>
        string ForceName { get; }
        /// <summary>
        /// Governing design code equation.
        /// </summary>
        string Equation { get; }
        /// <summary>
        /// Governing design code equation with replaced symbols.
        /// </summary>
        string ReplacedEquation { get; }
    }
}
