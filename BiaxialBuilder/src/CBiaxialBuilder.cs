/*
 * COM clients create this factory through its registered identity, then use it to get new force
 * containers, a PMM calculator, design-code objects, concrete and steel material models, and bar
 * sets. Every Create call builds a fresh object. The unit setting and the section builder, by
 * contrast, belong to the factory instance, so all callers of one factory share them. The BS and
 * PSF steel factories reduce fy by the partial factor Gammam before building the same elastic or
 * plastic steel classes the plain factories use.
 */
using System;
using System.Runtime.InteropServices;

using UnitConversions;

using BiaxialInteraction.Surface;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Section;
using BiaxialInteraction.Materials;
using BiaxialInteraction.DesignCode;

namespace BiaxialInteraction
{
	/// <summary>
	/// ProgId and Guid are the registry identity COM clients use to create this class, and AutoDual
	/// exposes a dual class interface for both late-bound and early-bound callers. Changing either
	/// identifier breaks existing registrations.
	/// </summary>
	[
		ProgId("Bentley.BiaxialBuilder"),
		Guid("75650239-840E-4c01-aaae-FF5A3A5623D0"),
		ClassInterface(ClassInterfaceType.AutoDual)
	]
	public class CBiaxialBuilder : IBiaxialBuilder
	{
		#region Private Fields

		/// <summary>
		/// Holds the current unit system for this builder instance; the Units property reads and
		/// writes it directly.
		/// </summary>
		readonly WrapperUnitConversions.Units mUnits = new WrapperUnitConversions.Units();
		/// <summary>
		/// This is a single section builder per factory, so sections made through Sections by any
		/// caller of this factory go through the same object.
		/// </summary>
		readonly CSectionBuilder mSectionBuilder = new CSectionBuilder();

		#endregion
		
		#region Public Members
        
		#region IBiaxialBuilder Members

		WrapperUnitConversions.EUnits IBiaxialBuilder.Units
		{
			get { return mUnits.Current; }
			set { mUnits.Current = value; }
		}
		/// <summary>
		/// These members are explicit interface implementations, so callers can reach them only
		/// through IBiaxialBuilder and not through a CBiaxialBuilder reference.
		/// </summary>
		ICurveForcesData IBiaxialBuilder.CreateForces()
		{
			return new CCurveForcesData();
		}
		IPMMCalculator IBiaxialBuilder.CreatePMMCalculator()
		{
			return new CPMMCalculator();
		}
		IDesignCode IBiaxialBuilder.CreateDesignCodeACI_318_05()
		{
			return new CDesignCodeACI_318_05();
		}
		IDesignCode IBiaxialBuilder.CreateDesignCodeACI_318_99()
		{
			return new CDesignCodeACI_318_99();
		}
		IDesignCode IBiaxialBuilder.CreateDesignCodeBS_8110()
		{
			return new CDesignCodeBS_8110();
		}
		IDesignCode IBiaxialBuilder.CreateDesignCodeAS_3600_01()
		{
			return new CDesignCodeAS_3600_01();
		}
		/// <summary>
		/// The two strains, fc and Wf are passed on unchanged and in the same order.
		/// </summary>
		IConcreteMaterial IBiaxialBuilder.CreateConcreteMaterialACIParabola(double eY, double eU, double fc, double Wf)
		{
			return new CConcreteMaterialACIParabola(eY, eU, fc, Wf);
		}
		IConcreteMaterial IBiaxialBuilder.CreateConcreteMaterialACIRectangular(double e, double fc)
		{
			return new CConcreteMaterialACIRectangular(e, fc);
		}
		IConcreteMaterial IBiaxialBuilder.CreateConcreteMaterialBSParabola(double e, double fc, double Gammam)
		{
			return new CConcreteMaterialBSParabola(e, fc, Gammam);
		}
		IConcreteMaterial IBiaxialBuilder.CreateConcreteMaterialBSRectangular(double e, double fc, double Gammam)
		{
			return new CConcreteMaterialBSRectangular(e, fc, Gammam);
		}
		IConcreteMaterial IBiaxialBuilder.CreateConcreteMaterialASRectangular(double e, double fc)
		{
			return new CConcreteMaterialASRectangular(e, fc);
		}
		ISteelMaterial IBiaxialBuilder.CreateSteelMaterialElastic(double E, double fy, ETransverseReinforcement TransverseReinforcement)
		{
			return new CSteelMaterialElastic(E, fy, TransverseReinforcement);
		}
		ISteelMaterial IBiaxialBuilder.CreateSteelMaterialPlastic(double E, double fy, ETransverseReinforcement TransverseReinforcement)
		{
			return new CSteelMaterialPlastic(E, fy, TransverseReinforcement);
		}
		/// <summary>
		/// fy is divided by Gammam to give a design strength before building the ordinary elastic
		/// steel; for example, fy 460 with Gammam 1.15 gives 400. E and TransverseReinforcement
		/// pass through unchanged.
		/// </summary>
		ISteelMaterial IBiaxialBuilder.CreateSteelMaterialBSElastic(double E, double fy, ETransverseReinforcement TransverseReinforcement, double Gammam)
		{
			return new CSteelMaterialElastic(E, fy / Gammam, TransverseReinforcement);
		}
		/// <summary>
		/// This is the plastic counterpart of the BS elastic factory and applies the same fy /
		/// Gammam reduction.
		/// </summary>
		ISteelMaterial IBiaxialBuilder.CreateSteelMaterialBSPlastic(double E, double fy, ETransverseReinforcement TransverseReinforcement, double Gammam)
		{
			return new CSteelMaterialPlastic(E, fy / Gammam, TransverseReinforcement);
		}
		/// <summary>
		/// Each read returns the same mSectionBuilder instance.
		/// </summary>
		ISectionBuilder IBiaxialBuilder.Sections
		{
			get { return mSectionBuilder; }
		}
		IBars IBiaxialBuilder.CreateBars()
		{
			return new CBars();
		}
		/// <summary>
		/// The US imperial and European bar sets come ready-made from ToolsDesignCode helpers,
		/// whereas CreateBars constructs a CBars here.
		/// </summary>
		IBars IBiaxialBuilder.CreateBarsUSImperial()
		{
			return ToolsDesignCode.CreateBarsUSImperial();
		}
		IBars IBiaxialBuilder.CreateBarsEuropean()
		{
			return ToolsDesignCode.CreateBarsEuropean();
		}
		IDesignCode IBiaxialBuilder.CreateDesignCodeGB_50010_02()
		{
			return new CDesignCodeGB_50010_02();
		}
		/// <summary>
		/// fcu is passed as the base material's fc argument.
		/// </summary>
		IConcreteMaterial IBiaxialBuilder.CreateConcreteMaterialGBRectanglular(double e, double fcu)
		{
			return new CConcreteMaterialGBRectangular(e, fcu);
		}
		ISteelMaterial IBiaxialBuilder.CreateSteelMaterialGBElastic(double e, double fy, ETransverseReinforcement TransverseReinforcement)
		{
			return new CSteelMaterialGBElastic(e, fy, TransverseReinforcement);
		}
		ISteelMaterial IBiaxialBuilder.CreateSteelMaterialGBPlastic(double e, double fy, ETransverseReinforcement TransverseReinforcement)
		{
			return new CSteelMaterialGBPlastic(e, fy, TransverseReinforcement);
		}
		IDesignCode IBiaxialBuilder.CreateDesignCodeEN_1992_04()
		{
			return new CDesignCodeEN_1992_04();
		}
		/// <summary>
		/// The EN concrete factories pass all four values unchanged. The parabola variant takes
		/// Ecu2 as its first strain, while the rectangular and bilinear variants take Ecu3.
		/// </summary>
		IConcreteMaterial IBiaxialBuilder.CreateConcreteMaterialENRectangular(double Ecu3, double fck, double dalphacc, double gammac)
		{
			return new CConcreteMaterialENRectangular(Ecu3, fck, dalphacc, gammac);
		}
		IConcreteMaterial IBiaxialBuilder.CreateConcreteMaterialENBilinear(double Ecu3, double fck, double dalphacc, double gammac)
		{
			return new CConcreteMaterialENBilinear(Ecu3, fck, dalphacc, gammac);
		}
		IConcreteMaterial IBiaxialBuilder.CreateConcreteMaterialENParabola(double Ecu2, double fck, double dalphacc, double gammac)
		{
			return new CConcreteMaterialENParabola(Ecu2, fck, dalphacc, gammac);
		}
		/// <summary>
		/// For the same inputs, the PSF pair builds objects identical to the BS pair, dividing fy
		/// by Gammam in the same way.
		/// </summary>
		ISteelMaterial IBiaxialBuilder.CreateSteelMaterialElasticPSF(double E, double fy, ETransverseReinforcement TransverseReinforcement, double Gammam)
		{
			return new CSteelMaterialElastic(E, fy / Gammam, TransverseReinforcement);
		}
		ISteelMaterial IBiaxialBuilder.CreateSteelMaterialPlasticPSF(double E, double fy, ETransverseReinforcement TransverseReinforcement, double Gammam)
		{
			return new CSteelMaterialPlastic(E, fy / Gammam, TransverseReinforcement);
		}
		#endregion

		#endregion
	}
}
