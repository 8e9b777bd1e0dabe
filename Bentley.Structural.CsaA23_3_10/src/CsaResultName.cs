namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Represent a result.
    /// </summary>
    public enum CsaResultName
    {
        /// <summary>
        ///     As
        /// </summary>
        As,
        /// <summary>
        ///     The result name for the the stress/reinforcement ratio.
        /// </summary>
        ZFactor,
        /// <summary>
        ///     Rebar stress.
        /// </summary>
        RebarStress,
        /// <summary>
        /// Concrete stress.
        /// </summary>
        ConcreteStress,
        /// <summary>
        ///     The result name for the vertical shear reinforcement density.
        /// </summary>
        AsvShearDensityX,
        /// <summary>
        ///     The result name for the vertical shear reinforcement density.
        /// </summary>
        AsvShearDensityY,
        /// <summary>
        ///     The result name for the vertical torison reinforcement density.
        /// </summary>
        AsvTorsionDensityX,
        /// <summary>
        ///     The result name for the vertical torison reinforcement density.
        /// </summary>
        AsvTorsionDensityY,
        /// <summary>
        ///     The result name for the vertical minimum reinforcement density.
        /// </summary>
        AsvMinDensityX,
        /// <summary>
        ///     The result name for the vertical minimum reinforcement density.
        /// </summary>
        AsvMinDensityY,
        /// <summary>
        ///     The result name for the shear force parallel to global X axis.
        /// </summary>
        VrX,
        /// <summary>
        ///     The result name for the shear force parallel to global Y axis.
        /// </summary>
        VrY,
        /// <summary>
        ///     The result name for the torsion moment.
        /// </summary>
        Tr,
        /// <summary>
        ///     The result name for the ultimate concrete shear resistance.
        /// </summary>
        VcX,
        /// <summary>
        ///     The result name for the ultimate concrete shear resistance.
        /// </summary>
        VcY,
        /// <summary>
        ///     The result name for the ultimate reinforcement shear resistance.
        /// </summary>
        VsX,
        /// <summary>
        ///     The result name for the ultimate reinforcement shear resistance.
        /// </summary>
        VsY,
        /// <summary>
        ///     The result name for the maximum shear around Y axis.
        /// </summary>
        VrMaxY,
        /// <summary>
        /// The result name for the maximum shear around X axis.
        /// </summary>
        VrMaxX,
        /// <summary>
        /// The spacing names below are reported without their own descriptions.
        /// </summary>
        BarClearSpacing,
        BarCenterSpacing,
        /// <summary>
        /// Default spacing requirements.
        /// </summary>
        MaxStirrupSpacingY,
        /// <summary>
        /// Default spacing requirements.
        /// </summary>
        MaxStirrupSpacingX,
        /// <summary>
        /// Axial and flexural strength, neutral axis depth ratio and bar count and size results
        /// follow. Callers may persist these by name or number, so new members go at the end.
        /// </summary>
        SkinReinforcementDensityY,
        SkinReinforcementDensityX,
        FlexureStrength,
        AxialStrength,
        NeutralAxisDepthRatio,
        NumBars,
        BarDiameter,
        ALFaX = SkinReinforcementDensityX,
        ALFaY = SkinReinforcementDensityY,
        VcyMax = VrMaxY,
        VcxMax = VrMaxX,
        VsEffY = VsY,
        VsEffX = VsX,
        VcEffY = VcY,
        VcEffX = VcX,
        VerY = VrY,
        VerX = VrX,
    }
}
