/*
 * Declares enumerations for result quantities, section shapes, warnings, offsets, rebar and shear
 * options, stress states, curve kinds, subsections, transverse rebar and cement types. No member
 * has an explicit value, so each member's integer is its position counting from 0.
 */
namespace Bentley.Structural.Nbr6118_07
{
	/// <summary>
	/// The X and Y pairs are not in a fixed order (VRd2Y precedes VRd2X), so one member cannot be
	/// derived from its pair by adding 1.
	/// </summary>
	public enum NbrResultName
	{
		As,
		CrackWidth,
		RebarStress,
		ConcreteStress,
		AsvMinDensityX,
		AsvMinDensityY,
		ShearCapacityX,
		ShearCapacityY,
		TRd3,
		VRd2Y,
		VRd2X,
		VcX,
		VcY,
		VswX,
		VswY,
		TRd2,
		BarCenterSpacing,
		BarClearSpacing,
		MaxStirrupSpacingX,
		MaxStirrupSpacingY,
		MinStirrupSpacingX,
		MinStirrupSpacingY,
		SkinReinforcementDensityY,
		SkinReinforcementDensityX,
		FlexureStrength,
		AxialStrength,
		NeutralAxisDepthRatio
	}

	public enum NbrShapeType
	{
		Flanged,
		Round,
		General
	}

	public enum NbrWarning
	{
		NoEquilibrium,
		AscProvidedBelowMinAscRequired,
		ColumnAscAbove8percent,
		MemberAsAbove4percent,
		BarSpacingLessThanMinBarSpacing,
		LongitudinalBarNumberLessThanMinForColumns,
		BarSpacingGreaterThanMaxBarSpacing,
		TransverseBarSizeLessThanMinTransverseBarSize,
		TiesSpacingExceedingMinSpacing,
		CrackControlNotSatisfied,
		ConcreteStrengthOutsideAllowedRange,
		ConcreteDensityOutsideAllowedRange,
		SteelStrengthOutsideAllowedRange
	}

	public enum Offset
	{
		Out,
		Center,
		In
	};

	public enum RebarCombinationType
	{
		Incorporation,
		Addition
	}

	public enum RebarSurfaceType
	{
		/// <summary>
		/// Unset is 0, so a field of this type that was never assigned reads as Unset.
		/// </summary>
		Unset,
		Smooth,
		Deformed,
		Fabricated_Deformed
	}

	public enum ShearCalculationType
	{
		ModelI_With_Constant_Theta,
		ModelII_With_Variable_Theta
	}

	public enum StressState
	{
		Tension,
		Bending,
		Compression,
		Diagonal
	}

	public enum StressStrainCurveType
	{
		Service,
		ULSWithPersistentActions,
		ULSWithTransientActions,
		ULSWithAccidentalActions
	}

	public enum SubsectionType
	{
		Gross,
		ShearCoreX,
		ShearCoreY,
		TorsionCore
	};

	public enum TransverseRebarType
	{
		/// <summary>
		/// Unset is 0, which makes it the default value.
		/// </summary>
		Unset,
		Open,
		Closed,
		Hoop,
		Spiral
	}

	public enum TypeOfCement
	{
		/// <summary>
		/// Unset is 0, which makes it the default value.
		/// </summary>
		Unset,
		CementCPIIIandIV,
		CementCPIandII,
		CementCPV_ARI
	}
}
