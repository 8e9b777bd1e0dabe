using System;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Analysis of a value used in a design check
    /// </summary>
    /// <typeparam name="Crit">Type of design criterion</typeparam>
    public interface IAnalysisResult<Crit>
    {
        /// <summary>
        /// The actual value used in the equation (e.g., the required force)
        /// </summary>
        double Actual { get; }
        /// <summary>
        /// The lower bound of the acceptable interval. May be -Infinity.
        /// </summary>
        double MinLimit { get; }
        /// <summary>
        /// The upper bound of the acceptable interval. May be Infinitiy.
        /// </summary>
        double MaxLimit { get; }
        /// <summary>
        /// y = (actual - min) / (max - min). Demand Capacity Ratio
        /// </summary>
        double DemandCapacityRatio { get; }
        /// <summary>
        /// The design criterion against which the demand-capacity ratio was computed.
        /// </summary>
        Crit Criterion { get; }
    }
}
