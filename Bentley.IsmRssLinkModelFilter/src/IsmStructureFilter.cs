/*
 * Filters structural model objects in two stages. The constructor declares, type by type, which
 * object types are kept and which of their properties are kept, using the inherited
 * AddKeeperObjectType and AddKeeperProperty calls. KeepObject then refines the result one object
 * at a time: it asks the base filter first, and then applies two extra rules, one for steel
 * materials and one for feature additions. The rebar types are declared only if
 * UserOptions.RebarExportEnabled is true when an instance is built, so that option must be set
 * before the filter is created. Initialize accepts a string but ignores it.
 */
using Bentley.Structural.Ism.Api_3_0;

namespace IsmRssLinkModelFilter
{
	/// <summary>
	/// Builds on IsmModelFilterByMap. Everything this class adds lives in the constructor's keeper
	/// declarations and in the KeepObject override further down.
	/// </summary>
	public class IsmStructureFilter : Bentley.Structural.Ism.Api_3_0.IsmModelFilterByMap
	{
		/// <summary>
		/// Each block names one object type and then lists the property names to keep for that
		/// type. Property names are plain strings and the compiler does not check them, so each
		/// must match the model's property name exactly.
		/// </summary>
		public IsmStructureFilter ()
		{
			// Gridlines keep Name, Grids and ReferenceElevation. A misspelling such as "Grid" for
			// "Grids" would still compile and would quietly fail to match.
			this.AddKeeperObjectType (IsmObjectType.IsmGridlinesObj);
			this.AddKeeperProperty (IsmObjectType.IsmGridlinesObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmGridlinesObj, "Grids");
			this.AddKeeperProperty (IsmObjectType.IsmGridlinesObj, "ReferenceElevation");

            // Parametric shapes keep only their Name and ParametricShapeKind.
            this.AddKeeperObjectType (IsmObjectType.IsmParametricShapeObj);
			this.AddKeeperProperty (IsmObjectType.IsmParametricShapeObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmParametricShapeObj, "ParametricShapeKind");

            // Joist members keep JoistName, Bearing and Name. The IsmJoistObj block further down
            // keeps only Name for the joist type itself.
            this.AddKeeperObjectType(IsmObjectType.IsmJoistMemberObj);
            this.AddKeeperProperty(IsmObjectType.IsmJoistMemberObj, "JoistName");
            this.AddKeeperProperty(IsmObjectType.IsmJoistMemberObj, "Bearing");
            this.AddKeeperProperty(IsmObjectType.IsmJoistMemberObj, "Name");

            // Curve loads keep a single property, Geometry, so no other property of a curve load
            // is listed as a keeper.
            this.AddKeeperObjectType (IsmObjectType.IsmCurveLoadObj);
			this.AddKeeperProperty (IsmObjectType.IsmCurveLoadObj, "Geometry");

			// Curve members keep Geometry, Material and Use.
			this.AddKeeperObjectType (IsmObjectType.IsmCurveMemberObj);
			this.AddKeeperProperty (IsmObjectType.IsmCurveMemberObj, "Geometry");
			this.AddKeeperProperty (IsmObjectType.IsmCurveMemberObj, "Material");
			this.AddKeeperProperty (IsmObjectType.IsmCurveMemberObj, "Use");

            // Feature additions keep twelve properties. One of them is Use, the same property
            // KeepObject tests: additions whose Use is not LoadResistingSystemEnum are rejected
            // there, however many properties are listed here.
            this.AddKeeperObjectType(IsmObjectType.IsmFeatureAdditionObj);
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "Name");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "Story");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "Use");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "Boundary");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "SystemKind");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "Thickness");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "PlacementSurface");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "Offset");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "RAxisOrientation");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "LoadResistance");
            this.AddKeeperProperty(IsmObjectType.IsmFeatureAdditionObj, "BendingBehavior");

            // Feature bounds keep Name, Boundary, SurfaceMember and Thickness.
            this.AddKeeperObjectType (IsmObjectType.IsmFeatureBoundObj);
			this.AddKeeperProperty (IsmObjectType.IsmFeatureBoundObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureBoundObj, "Boundary");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureBoundObj, "SurfaceMember");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureBoundObj, "Thickness");

			// Openings keep five properties and, unlike the bound block above, no Name.
			this.AddKeeperObjectType (IsmObjectType.IsmFeatureOpeningObj);
			this.AddKeeperProperty (IsmObjectType.IsmFeatureOpeningObj, "Boundary");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureOpeningObj, "PlacementSurface");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureOpeningObj, "Thickness");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureOpeningObj, "Material");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureOpeningObj, "Use");

			// Feature curves carry the longest list in the file, twenty-four property names. This
			// covers placement, section, material, end fixities, camber, stud zones and reaction
			// data.
			this.AddKeeperObjectType (IsmObjectType.IsmFeatureCurveObj);
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "Story");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "Use");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "Location");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "Orientation");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "Section");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "Material");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "SystemKind");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "PlacementPoint");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "Rotation");
			// The fixity names come in pairs suffixed 1 and 2 for each of the R, S and T axes, six
			// entries in all. When adding an axis, list both suffixes or only one of its pair is
			// kept.
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "RAxisRotationFixity1");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "RAxisRotationFixity2");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "SAxisRotationFixity1");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "SAxisRotationFixity2");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "TAxisRotationFixity1");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "TAxisRotationFixity2");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "MirrorShapeAboutYAxis");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "LoadResistance");
			// Camber, ShearStudZones and Features are kept alongside the structural properties.
			// Each must be spelled exactly as the model names it.
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "Camber");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "ShearStudZones");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "Features");
			// The reaction properties are listed with End before Start. The order within a block
			// makes no difference to the code here, since each call is independent.
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "ReactionForceAtEnd");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "ReactionForceAtStart");
			this.AddKeeperProperty (IsmObjectType.IsmFeatureCurveObj, "ReactionLimitState");

			// Profiles keep Name plus StandardsOrganization, Revision, Manufacturer and
			// SectionName.
			this.AddKeeperObjectType (IsmObjectType.IsmProfileObj);
			this.AddKeeperProperty (IsmObjectType.IsmProfileObj, "Name");
            this.AddKeeperProperty (IsmObjectType.IsmProfileObj, "StandardsOrganization");
            this.AddKeeperProperty (IsmObjectType.IsmProfileObj, "Revision");
            this.AddKeeperProperty (IsmObjectType.IsmProfileObj, "Manufacturer");
            this.AddKeeperProperty (IsmObjectType.IsmProfileObj, "SectionName");

            // Shear stud zones keep Member together with the stud count, diameter, length, tensile
            // strength and zone length.
            this.AddKeeperObjectType (IsmObjectType.IsmShearStudZoneObj);
			this.AddKeeperProperty (IsmObjectType.IsmShearStudZoneObj, "Member");
			this.AddKeeperProperty (IsmObjectType.IsmShearStudZoneObj, "StudCount");
			this.AddKeeperProperty (IsmObjectType.IsmShearStudZoneObj, "StudDiameter");
			this.AddKeeperProperty (IsmObjectType.IsmShearStudZoneObj, "StudLength");
			this.AddKeeperProperty (IsmObjectType.IsmShearStudZoneObj, "StudTensileStrength");
			this.AddKeeperProperty (IsmObjectType.IsmShearStudZoneObj, "ZoneLength");

			// Spaces keep seven properties, including the references Spaces, PointLoad and
			// UsedByCurveMembers.
			this.AddKeeperObjectType (IsmObjectType.IsmSpaceObj);
			this.AddKeeperProperty (IsmObjectType.IsmSpaceObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmSpaceObj, "Depth");
			this.AddKeeperProperty (IsmObjectType.IsmSpaceObj, "Spaces");
			this.AddKeeperProperty (IsmObjectType.IsmSpaceObj, "PointLoad");
			this.AddKeeperProperty (IsmObjectType.IsmSpaceObj, "LoadKind");
			this.AddKeeperProperty (IsmObjectType.IsmSpaceObj, "Bearing");
			this.AddKeeperProperty (IsmObjectType.IsmSpaceObj, "UsedByCurveMembers");

			// General materials keep nine properties, covering mass, strength, modulus, Poisson's
			// ratio, thermal expansion and Name.
			this.AddKeeperObjectType (IsmObjectType.IsmMaterialObj);
			this.AddKeeperProperty (IsmObjectType.IsmMaterialObj, "UnitMass");
			this.AddKeeperProperty (IsmObjectType.IsmMaterialObj, "CompressiveStrength");
			this.AddKeeperProperty (IsmObjectType.IsmMaterialObj, "ElasticModulusCalc");
			this.AddKeeperProperty (IsmObjectType.IsmMaterialObj, "SpecifiedElasticModulus");
			this.AddKeeperProperty (IsmObjectType.IsmMaterialObj, "SpecifiedTensileStrength");
			this.AddKeeperProperty (IsmObjectType.IsmMaterialObj, "TensileStrengthCalc");
			this.AddKeeperProperty (IsmObjectType.IsmMaterialObj, "PoissonsRatio");
			this.AddKeeperProperty (IsmObjectType.IsmMaterialObj, "ThermalExpansionCoefficient");
			this.AddKeeperProperty (IsmObjectType.IsmMaterialObj, "Name");

			// Rebar materials are declared outside the RebarExportEnabled check below. This type
			// is therefore registered even when the other rebar types are not.
			this.AddKeeperObjectType (IsmObjectType.IsmRebarMaterialObj);
			this.AddKeeperProperty (IsmObjectType.IsmRebarMaterialObj, "YieldStress");
			this.AddKeeperProperty (IsmObjectType.IsmRebarMaterialObj, "PoissonsRatio");
			this.AddKeeperProperty (IsmObjectType.IsmRebarMaterialObj, "ElasticModulus");
			this.AddKeeperProperty (IsmObjectType.IsmRebarMaterialObj, "Name");

			// Composite steel decks keep Concrete, SteelDeck, ElasticModulus and Name.
			this.AddKeeperObjectType (IsmObjectType.IsmCompositeSteelDeckObj);
			this.AddKeeperProperty (IsmObjectType.IsmCompositeSteelDeckObj, "Concrete");
			this.AddKeeperProperty (IsmObjectType.IsmCompositeSteelDeckObj, "SteelDeck");
			this.AddKeeperProperty (IsmObjectType.IsmCompositeSteelDeckObj, "ElasticModulus");
			this.AddKeeperProperty (IsmObjectType.IsmCompositeSteelDeckObj, "Name");

            // The joist type keeps only its Name.
            this.AddKeeperObjectType(IsmObjectType.IsmJoistObj);
            this.AddKeeperProperty(IsmObjectType.IsmJoistObj, "Name");

            // Load cases keep Name, LoadCause, AnalysisKind and IncludesSelfWeightLoads.
            this.AddKeeperObjectType(IsmObjectType.IsmLoadCaseObj);
			this.AddKeeperProperty (IsmObjectType.IsmLoadCaseObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmLoadCaseObj, "LoadCause");
			this.AddKeeperProperty (IsmObjectType.IsmLoadCaseObj, "AnalysisKind");
			this.AddKeeperProperty (IsmObjectType.IsmLoadCaseObj, "IncludesSelfWeightLoads");

			// Stories keep Name, Origin, RAxis, SAxis, GridLines and UsedByStories.
			this.AddKeeperObjectType (IsmObjectType.IsmStoryObj);
			this.AddKeeperProperty (IsmObjectType.IsmStoryObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmStoryObj, "Origin");
			this.AddKeeperProperty (IsmObjectType.IsmStoryObj, "RAxis");
			this.AddKeeperProperty (IsmObjectType.IsmStoryObj, "SAxis");
			this.AddKeeperProperty (IsmObjectType.IsmStoryObj, "GridLines");
			this.AddKeeperProperty (IsmObjectType.IsmStoryObj, "UsedByStories");

			// Arc grid lines keep Radius and an angle range, given as MinimumAngle and
			// MaximumAngle, plus the kind, Name and both bubble flags.
			this.AddKeeperObjectType (IsmObjectType.IsmArclineGridLineObj);
			this.AddKeeperProperty (IsmObjectType.IsmArclineGridLineObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmArclineGridLineObj, "Radius");
			this.AddKeeperProperty (IsmObjectType.IsmArclineGridLineObj, "GridLineKind");
			this.AddKeeperProperty (IsmObjectType.IsmArclineGridLineObj, "MaximumAngle");
			this.AddKeeperProperty (IsmObjectType.IsmArclineGridLineObj, "MinimumAngle");
			this.AddKeeperProperty (IsmObjectType.IsmArclineGridLineObj, "StartBubble");
			this.AddKeeperProperty (IsmObjectType.IsmArclineGridLineObj, "EndBubble");

			// Radial grid lines mirror the arc block, swapping the roles of angle and radius: a
			// single Angle plus MinimumRadius and MaximumRadius.
			this.AddKeeperObjectType (IsmObjectType.IsmRadialGridLineObj);
			this.AddKeeperProperty (IsmObjectType.IsmRadialGridLineObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmRadialGridLineObj, "Angle");
			this.AddKeeperProperty (IsmObjectType.IsmRadialGridLineObj, "GridLineKind");
			this.AddKeeperProperty (IsmObjectType.IsmRadialGridLineObj, "MaximumRadius");
			this.AddKeeperProperty (IsmObjectType.IsmRadialGridLineObj, "MinimumRadius");
			this.AddKeeperProperty (IsmObjectType.IsmRadialGridLineObj, "StartBubble");
			this.AddKeeperProperty (IsmObjectType.IsmRadialGridLineObj, "EndBubble");

			// This type lists the same six property names as IsmStoryObj above. The two lists are
			// separate calls, so editing one does not change the other.
			this.AddKeeperObjectType (IsmObjectType.IsmLinearStoryGridLineObj);
			this.AddKeeperProperty (IsmObjectType.IsmLinearStoryGridLineObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmLinearStoryGridLineObj, "Origin");
			this.AddKeeperProperty (IsmObjectType.IsmLinearStoryGridLineObj, "RAxis");
			this.AddKeeperProperty (IsmObjectType.IsmLinearStoryGridLineObj, "SAxis");
			this.AddKeeperProperty (IsmObjectType.IsmLinearStoryGridLineObj, "GridLines");
			this.AddKeeperProperty (IsmObjectType.IsmLinearStoryGridLineObj, "UsedByStories");

			// Linear grid lines keep Coordinate with MinimumExtent and MaximumExtent, plus Name,
			// kind and both bubble flags.
			this.AddKeeperObjectType (IsmObjectType.IsmLinearGridLineObj);
			this.AddKeeperProperty (IsmObjectType.IsmLinearGridLineObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmLinearGridLineObj, "GridLineKind");
			this.AddKeeperProperty (IsmObjectType.IsmLinearGridLineObj, "Coordinate");
			this.AddKeeperProperty (IsmObjectType.IsmLinearGridLineObj, "MaximumExtent");
			this.AddKeeperProperty (IsmObjectType.IsmLinearGridLineObj, "MinimumExtent");
			this.AddKeeperProperty (IsmObjectType.IsmLinearGridLineObj, "StartBubble");
			this.AddKeeperProperty (IsmObjectType.IsmLinearGridLineObj, "EndBubble");

			// Point loads keep seven properties, including LoadCase, Location, IsNodalLoad and
			// UseProjectedScale.
			this.AddKeeperObjectType (IsmObjectType.IsmPointLoadObj);
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadObj, "Force");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadObj, "Moment");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadObj, "LoadCase");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadObj, "Location");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadObj, "IsNodalLoad");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadObj, "UseProjectedScale");

			// Spectrum point loads list Force0/Force1 and Moment0/Moment1 pairs in place of Force
			// and Moment. They do not list IsNodalLoad.
			this.AddKeeperObjectType (IsmObjectType.IsmPointLoadOnSpectrumObj);
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadOnSpectrumObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadOnSpectrumObj, "Force0");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadOnSpectrumObj, "Force1");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadOnSpectrumObj, "Moment0");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadOnSpectrumObj, "Moment1");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadOnSpectrumObj, "LoadCase");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadOnSpectrumObj, "Location");
			this.AddKeeperProperty (IsmObjectType.IsmPointLoadOnSpectrumObj, "UseProjectedScale");

			// Structure groups keep Name, Location and Members.
			this.AddKeeperObjectType (IsmObjectType.IsmStructureGroupObj);
			this.AddKeeperProperty (IsmObjectType.IsmStructureGroupObj, "Name");
			this.AddKeeperProperty (IsmObjectType.IsmStructureGroupObj, "Location");
			this.AddKeeperProperty (IsmObjectType.IsmStructureGroupObj, "Members");

            // The option is read once, inside the constructor. Turning it on or off later does not
            // change which rebar types an existing instance declares; a new filter must be
            // constructed.
            if (UserOptions.RebarExportEnabled)
            {

                // Area-defined rebar keeps Area, Surface, YieldStress, Diameter and Name.
                this.AddKeeperObjectType(IsmObjectType.IsmRebarAreaDefnObj);
                this.AddKeeperProperty(IsmObjectType.IsmRebarAreaDefnObj, "Area");
                this.AddKeeperProperty(IsmObjectType.IsmRebarAreaDefnObj, "Surface");
                this.AddKeeperProperty(IsmObjectType.IsmRebarAreaDefnObj, "YieldStress");
                this.AddKeeperProperty(IsmObjectType.IsmRebarAreaDefnObj, "Diameter");
                this.AddKeeperProperty(IsmObjectType.IsmRebarAreaDefnObj, "Name");

                // Cage and circle rebar use the plural names StartHookDirections and
                // EndHookDirections. Hoop, linear, rectangle, spiral, spiral-linear and both
                // surface types use the singular StartHookDirection and EndHookDirection. Because
                // matching is by string, the spelling used must follow each type.
                this.AddKeeperObjectType(IsmObjectType.IsmRebarCageObj);
                // The cage keeps a separate bar count for the corners and for each of the four
                // faces, along with Depth, Width and TAxis.
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "CornerBarCount");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "TopBarCount");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "LeftBarCount");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "RightBarCount");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "BottomBarCount");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "Depth");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "Width");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "TAxis");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "LayoutPath");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "Use");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "Material");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "StartHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "EndHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "EndHookDirections");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCageObj, "StartHookDirections");

                // Circle rebar keeps one BarCount and one Diameter instead of per-face counts,
                // plus TAxis, layout, use, material and hooks.
                this.AddKeeperObjectType(IsmObjectType.IsmRebarCircleObj);
                this.AddKeeperProperty(IsmObjectType.IsmRebarCircleObj, "BarCount");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCircleObj, "Diameter");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCircleObj, "TAxis");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCircleObj, "LayoutPath");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCircleObj, "Use");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCircleObj, "Material");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCircleObj, "StartHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCircleObj, "EndHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCircleObj, "EndHookDirections");
                this.AddKeeperProperty(IsmObjectType.IsmRebarCircleObj, "StartHookDirections");

                // Hoop rebar keeps Depth, Width, Spacing and LayoutPath. It has no Diameter entry,
                // unlike the linear and rectangle blocks.
                this.AddKeeperObjectType(IsmObjectType.IsmRebarHoopObj);
                this.AddKeeperProperty(IsmObjectType.IsmRebarHoopObj, "Depth");
                this.AddKeeperProperty(IsmObjectType.IsmRebarHoopObj, "Width");
                this.AddKeeperProperty(IsmObjectType.IsmRebarHoopObj, "Material");
                this.AddKeeperProperty(IsmObjectType.IsmRebarHoopObj, "StartHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarHoopObj, "EndHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarHoopObj, "StartHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarHoopObj, "EndHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarHoopObj, "Spacing");
                this.AddKeeperProperty(IsmObjectType.IsmRebarHoopObj, "LayoutPath");
                this.AddKeeperProperty(IsmObjectType.IsmRebarHoopObj, "Use");

                // Linear rebar keeps Diameter, Material, hook ends and directions, Spacing,
                // LayoutPath and Use.
                this.AddKeeperObjectType(IsmObjectType.IsmRebarLinearObj);
                this.AddKeeperProperty(IsmObjectType.IsmRebarLinearObj, "Diameter");
                this.AddKeeperProperty(IsmObjectType.IsmRebarLinearObj, "Material");
                this.AddKeeperProperty(IsmObjectType.IsmRebarLinearObj, "StartHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarLinearObj, "EndHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarLinearObj, "StartHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarLinearObj, "EndHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarLinearObj, "Spacing");
                this.AddKeeperProperty(IsmObjectType.IsmRebarLinearObj, "LayoutPath");
                this.AddKeeperProperty(IsmObjectType.IsmRebarLinearObj, "Use");

                // Rectangle rebar lists the same nine property names as the linear block above.
                this.AddKeeperObjectType(IsmObjectType.IsmRebarRectangleObj);
                this.AddKeeperProperty(IsmObjectType.IsmRebarRectangleObj, "Diameter");
                this.AddKeeperProperty(IsmObjectType.IsmRebarRectangleObj, "Material");
                this.AddKeeperProperty(IsmObjectType.IsmRebarRectangleObj, "StartHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarRectangleObj, "EndHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarRectangleObj, "StartHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarRectangleObj, "EndHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarRectangleObj, "Spacing");
                this.AddKeeperProperty(IsmObjectType.IsmRebarRectangleObj, "LayoutPath");
                this.AddKeeperProperty(IsmObjectType.IsmRebarRectangleObj, "Use");

                // Spiral rebar keeps Depth, Width and Spacing together with hooks, material,
                // layout path and use.
                this.AddKeeperObjectType(IsmObjectType.IsmRebarSpiralObj);
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralObj, "Depth");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralObj, "Width");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralObj, "StartHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralObj, "EndHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralObj, "StartHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralObj, "EndHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralObj, "Spacing");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralObj, "Material");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralObj, "LayoutPath");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralObj, "Use");

                // Spiral-linear rebar adds Length to the spacing, layout, hook and material
                // entries.
                this.AddKeeperObjectType(IsmObjectType.IsmRebarSpiralLinearObj);
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralLinearObj, "Spacing");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralLinearObj, "LayoutPath");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralLinearObj, "Use");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralLinearObj, "StartHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralLinearObj, "EndHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralLinearObj, "StartHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralLinearObj, "EndHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralLinearObj, "Length");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSpiralLinearObj, "Material");

                // Surface rebar keeps BarSpacing, BarDirection, LayoutBoundary and
                // ConsiderMemberOpenings, plus hooks, use and material.
                this.AddKeeperObjectType(IsmObjectType.IsmRebarSurfaceObj);
                this.AddKeeperProperty(IsmObjectType.IsmRebarSurfaceObj, "BarSpacing");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSurfaceObj, "Use");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSurfaceObj, "BarDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSurfaceObj, "StartHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSurfaceObj, "EndHook");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSurfaceObj, "StartHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSurfaceObj, "EndHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSurfaceObj, "ConsiderMemberOpenings");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSurfaceObj, "LayoutBoundary");
                this.AddKeeperProperty(IsmObjectType.IsmRebarSurfaceObj, "Material");

                // Straight surface rebar places bars from a LayoutPoint along a LayoutDirection.
                // It keeps BarCount, BarLength and BarSpacing, and the twelve entries include
                // hooks, material and use.
                this.AddKeeperObjectType(IsmObjectType.IsmStraightRebarSurfaceObj);
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "LayoutPoint");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "LayoutDirection");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "BarDirection");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "BarCount");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "BarLength");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "BarSpacing");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "StartHook");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "EndHook");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "StartHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "EndHookDirection");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "Material");
                this.AddKeeperProperty(IsmObjectType.IsmStraightRebarSurfaceObj, "Use");


            }
        }

		/// <summary>
		/// The body is empty and does not call base.Initialize. Whatever string is passed is
		/// therefore ignored, and any base-class handling of it does not run.
		/// </summary>
		public override void Initialize (string initializerString)
		{
		}

        /// <summary>
        /// Decides per object whether it stays. The base filter is asked first, then a
        /// type-specific rule is applied for steel or feature additions, and any other object the
        /// base accepts is kept.
        /// </summary>
        public override bool KeepObject(IIsmObject ismObject)
        {
			// Short-circuits on a base rejection, so neither rule below can bring back an object
			// the base filter already dropped.
			if (!base.KeepObject (ismObject))
				return false;

			// The steel test runs before the feature-addition test. An object that implemented
			// both interfaces would be judged by the steel rule alone, and its result returned.
			if (ismObject is IIsmSteel) {
				var steel = ismObject as IIsmSteel;
				// Counts the curve members that reference this steel. Any count above zero marks
				// it as used.
				bool isUsedByCurveMembers = (steel.UsedByCurveMembers.Count > 0);
				// A steel is kept if curve members use it or if it is not a feature material.
				// Example: Count 0 with IsFeatureMaterial true gives false || false, so it is
				// dropped. Count 2 with IsFeatureMaterial true gives true and it is kept. Count 0
				// with IsFeatureMaterial false is kept.
				return (isUsedByCurveMembers || !steel.IsFeatureMaterial);
			}
			// Feature additions are the second type given a rule of its own.
			if (ismObject is IIsmFeatureAddition) {
				var featureAddition = ismObject as IIsmFeatureAddition;
				// Only additions whose Use equals LoadResistingSystemEnum are kept. Every other
				// Use value returns false, even though the base filter accepted the object.
				return (featureAddition.Use == IsmFeatureAdditionUse.LoadResistingSystemEnum);
			}

			// Objects of any other type keep the base filter's acceptance unchanged.
			return true;
			}
		}
}
