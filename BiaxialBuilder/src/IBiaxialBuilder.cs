/*
 * Declares the library's COM-visible factory. It holds the unit system and creates force sets, bar
 * collections, the PMM calculator, design codes, concrete and steel material models for several
 * codes, and the section builder. Its products are the inputs to IPMMCalculator: a section and
 * steel and concrete materials, plus for Optimize a bar set, a design code and a force set.
 */
using System.Runtime.InteropServices;
using WrapperUnitConversions;

namespace BiaxialInteraction
{
    [Guid("3B653C96-785D-4442-931C-B635BEDCF628")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBiaxialBuilder
    {
        #region Properties

        /// <summary>
        /// Unit system, an EUnits value from WrapperUnitConversions.
        /// </summary>
        EUnits Units { get; set; }

        #endregion

        #region ICurveForcesLimit

        /// <summary>
        /// Creates the force set type that Optimize takes.
        /// </summary>
        BiaxialInteraction.Surface.ICurveForcesData CreateForces();

        #endregion

        #region Bars

        /// <summary>
        /// Three bar set creators; the last two are named for imperial and European bar series.
        /// </summary>
        BiaxialInteraction.Section.IBars CreateBars();

        BiaxialInteraction.Section.IBars CreateBarsUSImperial();

        BiaxialInteraction.Section.IBars CreateBarsEuropean();

        #endregion

        #region PMM calculations

        /// <summary>
        /// The calculator that builds surfaces, stressed sections and optimized bar layouts.
        /// </summary>
        BiaxialInteraction.Calculator.IPMMCalculator CreatePMMCalculator();

        #endregion

        #region CDesignCodeACI_318_05

        /// <summary>
        /// Each design code creator returns an IDesignCode with its own compression limit,
        /// reduction factor and labels.
        /// </summary>
        BiaxialInteraction.DesignCode.IDesignCode CreateDesignCodeACI_318_05();

        #endregion

        #region CDesignCodeACI_318_99

        BiaxialInteraction.DesignCode.IDesignCode CreateDesignCodeACI_318_99();

        #endregion

        #region CDesignCodeBS_8110

        BiaxialInteraction.DesignCode.IDesignCode CreateDesignCodeBS_8110();

        #endregion

        #region CDesignCodeAS_3600_01

        BiaxialInteraction.DesignCode.IDesignCode CreateDesignCodeAS_3600_01();

        #endregion

        #region CConcreteMaterialACI

        /// <summary>
        /// Parabolic ACI concrete from eY, eU, fc and Wf, passed as given.
        /// </summary>
        BiaxialInteraction.Materials.IConcreteMaterial
            CreateConcreteMaterialACIParabola(
            double eY,
            double eU,
            double fc,
            double Wf);

        /// <summary>
        /// ACI concrete with a rectangular stress block from e and fc.
        /// </summary>
        BiaxialInteraction.Materials.IConcreteMaterial
            CreateConcreteMaterialACIRectangular(double e, double fc);

        #endregion

        #region CConcreteMaterialBS

        /// <summary>
        /// BS concrete factories also take Gammam.
        /// </summary>
        BiaxialInteraction.Materials.IConcreteMaterial
            CreateConcreteMaterialBSParabola(double e, double fc, double Gammam);

        BiaxialInteraction.Materials.IConcreteMaterial
            CreateConcreteMaterialBSRectangular(double e, double fc, double Gammam);

        #endregion

        #region CConcreteMaterialAS

        /// <summary>
        /// AS rectangular concrete from e and fc.
        /// </summary>
        BiaxialInteraction.Materials.IConcreteMaterial
            CreateConcreteMaterialASRectangular(double e, double fc);

        #endregion

        #region CSteelMaterial

        /// <summary>
        /// Elastic and plastic steel; the transverse reinforcement type is kept on the steel, and
        /// the ACI reduction factor reads it to choose its phi curve.
        /// </summary>
        BiaxialInteraction.Materials.ISteelMaterial
            CreateSteelMaterialElastic(
            double e,
            double fy,
            BiaxialInteraction.Materials.ETransverseReinforcement TransverseReinforcement);

        BiaxialInteraction.Materials.ISteelMaterial
            CreateSteelMaterialPlastic(
            double e,
            double fy,
            BiaxialInteraction.Materials.ETransverseReinforcement TransverseReinforcement);

        #endregion

        #region CSteelMaterialBS

        /// <summary>
        /// BS steel factories add Gammam to the same parameters.
        /// </summary>
        BiaxialInteraction.Materials.ISteelMaterial
            CreateSteelMaterialBSElastic(
            double e,
            double fy,
            BiaxialInteraction.Materials.ETransverseReinforcement TransverseReinforcement,
            double Gammam);

        BiaxialInteraction.Materials.ISteelMaterial
            CreateSteelMaterialBSPlastic(
            double e,
            double fy,
            BiaxialInteraction.Materials.ETransverseReinforcement TransverseReinforcement,
            double Gammam);

        #endregion

        #region Sections

        /// <summary>
        /// Section builder that creates the sections the calculator takes.
        /// </summary>
        Section.ISectionBuilder Sections { get; }

        #endregion

        #region CDesignCodeGB_50010_02

        BiaxialInteraction.DesignCode.IDesignCode CreateDesignCodeGB_50010_02();

        #endregion

        #region CConcreteMaterialGB

        /// <summary>
        /// GB concrete is given fcu rather than fc.
        /// </summary>
        BiaxialInteraction.Materials.IConcreteMaterial CreateConcreteMaterialGBRectanglular(double e, double fcu);

        #endregion

        #region CSteelMaterialGB

        /// <summary>
        /// GB steel factories take the same parameters as the general steel ones.
        /// </summary>
        BiaxialInteraction.Materials.ISteelMaterial CreateSteelMaterialGBElastic(double e, double fy, Materials.ETransverseReinforcement TransverseReinforcement);

        BiaxialInteraction.Materials.ISteelMaterial CreateSteelMaterialGBPlastic(double e, double fy, Materials.ETransverseReinforcement TransverseReinforcement);

        #endregion

        #region CDesignCodeEN_1992_04

        BiaxialInteraction.DesignCode.IDesignCode CreateDesignCodeEN_1992_04();

        #endregion

        #region CConcreteMaterialEN

        /// <summary>
        /// The three EN concrete models share fck, alphacc and gammac; the strain argument is named
        /// for each model.
        /// </summary>
        BiaxialInteraction.Materials.IConcreteMaterial CreateConcreteMaterialENRectangular(double Ecu3, double fck, double alphacc, double gammac);

        BiaxialInteraction.Materials.IConcreteMaterial CreateConcreteMaterialENParabola(double Ecu2, double fck, double alphacc, double gammac);

        BiaxialInteraction.Materials.IConcreteMaterial CreateConcreteMaterialENBilinear(double Ecu3, double fck, double alphacc, double gammac);

        #endregion

        #region CSteelMaterialPSF

        /// <summary>
        /// Steel factories that add Gammam to the elastic and plastic models.
        /// </summary>
        BiaxialInteraction.Materials.ISteelMaterial CreateSteelMaterialElasticPSF(double e, double fy, Materials.ETransverseReinforcement TransverseReinforcement, double Gammam);

        BiaxialInteraction.Materials.ISteelMaterial CreateSteelMaterialPlasticPSF(double e, double fy, Materials.ETransverseReinforcement TransverseReinforcement, double Gammam);

        #endregion
    }
}
