/*
 * Carries ISM surface members into the RSS model: suspended slabs become decks, foundations become
 * isolated or continuous footings, and bearing walls become layout walls split per story. Surface
 * member modifiers and openings are routed to the slab or wall they belong to. ImportElement,
 * ModifyElement and RemoveElement first branch on the object kind and then on the parent member's
 * Use, where a null Use is read as UNDEFINED and is not handled. Slab work is partly deferred:
 * PreProcess builds the deck id mapping and a deck snapshot, the element handlers change decks and
 * raise flags or queue slabs, and PostProcess rebuilds slab edges, slab openings and modifier
 * decks before storing the mapping. Footings and walls are written at once, and PostProcess splits
 * walls at their break points and moves their openings before creating hanging columns and
 * finishing slabs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using Bentley.IsmRssLink.Utils;
using Bentley.IsmRssLink.RssHandlers;
using Bentley.IsmRssLink.Entities;
using Bentley.IsmRssLink.Mappings;
using Bentley.Geometry;

namespace Bentley.IsmRssLink.IsmHandlers
{
    #region SurfaceMemberHandler

    /// <summary>
    /// Holds state for one handler run: the slab id mapping, deck mappings and deck snapshot live
    /// in fields that PreProcess fills and PostProcess reads, so they are shared across all element
    /// calls of the run. The footing and wall methods use none of these fields and write to the RSS
    /// model directly.
    /// </summary>
    sealed class SurfaceMemberHandler : IsmObjectHandler
    {
        #region Fields

        /// <summary>
        /// Links RSS deck lUIDs to ISM ids. It is created in PreProcessSlabs from the deck list of
        /// that moment, changed when slabs are added or removed, and persisted by StoreMapping at
        /// the end of PostProcessSlabs. GetlUID answers -1 for an ISM id it does not know, which
        /// every caller here treats as not found.
        /// </summary>
        private SlabIdMapping m_IdMapping;
        /// <summary>
        /// Resolves an ISM slab material plus thickness to an RSS deck property (composite,
        /// noncomposite or concrete slab); built in PreProcessSlabs and read only through
        /// GetDeckPropId.
        /// </summary>
        private SlabMappings m_SlabMappings;

        /// <summary>
        /// Cache for the fallback noncomposite deck property, where -1 means not looked up yet.
        /// Once GetDefaultDeckPropId has found or created one, every later call on this handler
        /// returns the cached id without searching the model again.
        /// </summary>
        private int m_DefaultDeckPropId = -1;
        /// <summary>
        /// Deck property of the slab currently being modified, or -1 when none is pending;
        /// ModifySlab writes it and AddSlab consumes it.
        /// </summary>
        private int m_DeckPropIdBeforeUpdate = -1;
        /// <summary>
        /// Snapshot of the decks taken in PreProcessSlabs. RemoveSlabById looks decks up here and
        /// drops each one it removes; decks created later in the run are not appended, so only
        /// decks that existed at PreProcess can be removed through it.
        /// </summary>
        private List<DeckWrapper> m_DecksInTheModel = new List<DeckWrapper>();
        /// <summary>
        /// Raised when a slab or slab opening is added, changed or removed; PostProcessSlabs then
        /// clears and rewrites the openings of every story that has a mapped deck. PreProcessSlabs
        /// resets it to false.
        /// </summary>
        private bool m_UpdateSlabOpenings;
        /// <summary>
        /// Raised when the slab handlers add, replace or remove a deck; when true, PostProcessSlabs
        /// recomputes each story's slab edge polygons from the union of its decks.
        /// </summary>
        private bool m_UpdateSlabEdges;

        /// <summary>
        /// Slabs whose modifier decks must be rebuilt in PostProcessSlabs. Only the keys matter,
        /// since the value written is always true, and keying by slab means that several modifier
        /// changes on one slab cause a single rebuild.
        /// </summary>
        private Dictionary<IIsmSurfaceMember, bool> m_SlabModifierUpdate =
            new Dictionary<IIsmSurfaceMember, bool>();
        #endregion

        /// <summary>
        /// Result of GetFootingType, which returns only Isolated or Continuous; Unknown would fall
        /// into the empty default branch of AddFooting and add nothing.
        /// </summary>
        private enum FootingType
        {
            Isolated,
            Continuous,
            Unknown
        }

        public SurfaceMemberHandler(RssData rssData, IsmData ismData,
            IIsmUpdateApplicationInfo updateInfo)
            : base(rssData, ismData, updateInfo)
        {
        }

        #region Internals

        #region Materials

        /// <summary>
        /// Looks up the RSS concrete material by id and copies the ISM concrete values onto it
        /// through SetMaterial. Footing and wall callers pass the material id of the element they
        /// just created, after any saved material properties were reapplied, so the ISM values take
        /// precedence over restored ones.
        /// </summary>
        private void SetConcreteMaterial(IIsmMaterial ismMaterial,
            int rssMaterialId, IsmSurfaceMemberUse memUse)
        {
            IConcreteMaterial rssMaterial = RssData.Model.GetConcreteMaterial(rssMaterialId);
            IIsmConcrete ismConcreteMaterial = ismMaterial as IIsmConcrete;

            SetMaterial(ismConcreteMaterial, rssMaterial, memUse);
        }

        /// <summary>
        /// Copies only the ISM values that are set; each unset value leaves the RSS material as it
        /// was. Tensile strength and elastic modulus follow the calculation mode: AS_CALCULATED
        /// writes a marker value instead of a number, SPECIFIED writes the specified value only if
        /// one exists, and with no mode at all a specified value is still written.
        /// </summary>
        public static void SetMaterial(IIsmConcrete ismConcreteMaterial,
            RAMDATAACCESSLib.IConcreteMaterial rssConcreteMaterial, IsmSurfaceMemberUse memUse)
        {
            // Poisson's ratio is not transferred for foundations, so a footing's material keeps
            // its RSS value even when ISM supplies one.
            if (ismConcreteMaterial.PoissonsRatio.HasValue
                && IsmSurfaceMemberUse.FOUNDATION != memUse) {
                rssConcreteMaterial.dPoissonsRatio = ismConcreteMaterial.PoissonsRatio.Value;
            }

            if (ismConcreteMaterial.TensileStrengthCalc.HasValue) {
                switch (ismConcreteMaterial.TensileStrengthCalc.Value)
                {
                    case IsmConcretePropertyCalc.AS_CALCULATED:
                        // As-calculated tensile strength is stored as 0 rather than as a computed
                        // strength.
                        rssConcreteMaterial.dFct = 0;
                        break;
                    case IsmConcretePropertyCalc.SPECIFIED:
                        // SPECIFIED without a specified value leaves dFct untouched.
                        if (ismConcreteMaterial.SpecifiedTensileStrength.HasValue) {
                            rssConcreteMaterial.dFct = ismConcreteMaterial.SpecifiedTensileStrength.Value;
                        }
                        break;
                }
            } else if (ismConcreteMaterial.SpecifiedTensileStrength.HasValue) {
                rssConcreteMaterial.dFct = ismConcreteMaterial.SpecifiedTensileStrength.Value;
            }

            if (ismConcreteMaterial.UnitMass.HasValue) {
                // Unit mass is scaled by the fixed factor 1728 before it is stored as unit weight;
                // for example a UnitMass of 0.0000868 gives a dUnitWeight of about 0.15.
                rssConcreteMaterial.dUnitWeight = ismConcreteMaterial.UnitMass.Value * 1728;
            }

            if (ismConcreteMaterial.ElasticModulusCalc.HasValue) {
                switch (ismConcreteMaterial.ElasticModulusCalc.Value)
                {
                    case IsmConcretePropertyCalc.AS_CALCULATED:
                        // As-calculated elastic modulus is stored as -1, a different marker from
                        // the 0 used for tensile strength.
                        rssConcreteMaterial.dElasticModulus = -1;
                        break;
                    case IsmConcretePropertyCalc.SPECIFIED:
                        if (ismConcreteMaterial.SpecifiedElasticModulus.HasValue) {
                            rssConcreteMaterial.dElasticModulus = ismConcreteMaterial.SpecifiedElasticModulus.Value;
                        }
                        break;
                }
            } else if (ismConcreteMaterial.SpecifiedElasticModulus.HasValue) {
                rssConcreteMaterial.dElasticModulus = ismConcreteMaterial.SpecifiedElasticModulus.Value;
            }

            if (ismConcreteMaterial.CompressiveStrength.HasValue) {
                // Concrete strength, F'c
                rssConcreteMaterial.dFpc = ismConcreteMaterial.CompressiveStrength.Value;
            }
        }
        #endregion Materials

        /// <summary>
        /// Chooses the RSS story for a surface member. The member's ISM story wins when RSS knows
        /// its id; when the member has no story, or RSS returns -1 for it, the story closest in
        /// height to the first boundary control point is used. Example: a member without a story
        /// whose first point lies at Z 118, with stories at 120 and 240, gets the index of the 120
        /// story. The boundary must be set, because its first point is read before the story check.
        /// </summary>
        public int GetAttachmentStoryIndex(IIsmSurfaceMember ismCurveMember)
        {
            int storyIndex = -1;

            IIsmPoint3D ismPoint =
                GetPoint(ismCurveMember.Boundary.ControlPoints()[0]);

            bool hasStory = ismCurveMember.Story != null;
            if (hasStory) {
                storyIndex = RssData.Model.GetStoryIndex(ismCurveMember.Story.Id);
            }

            if (!hasStory || storyIndex == -1) {
                storyIndex = RssData.Model.GetClosestStoryIndex(ismPoint.Z);
            }

            return storyIndex;
        }

        /// <summary>
        /// Returns a fresh list of the members that share nodes with the surface member. During an
        /// update with a shadow model, the connections come from the shadow model's member with the
        /// same id rather than from the passed object. The copy lets callers filter with FindAll
        /// without touching the ISM collection.
        /// </summary>
        private List<IIsmMember> GetConnectedMembers(IIsmSurfaceMember ismSurfaceMember)
        {
            if (IsUpdateAction() && IsmData.Model.ShadowModel != null) {
                return new List<IIsmMember>(IsmData.Model.ShadowModel.FindSurfaceMember(
                    ismSurfaceMember.Id).NodeConnectedMembers);
            }

            return new List<IIsmMember>(ismSurfaceMember.NodeConnectedMembers);
        }
        #endregion  // Internals

        #region  IsmObjectHandler
        protected override string GetElementName()
        {
            return StringTable.ids_SurfaceMember;
        }

        /// <summary>
        /// The three object kinds routed to this handler; ImportElement, ModifyElement and
        /// RemoveElement branch on the same three.
        /// </summary>
        protected override IsmObjectType[] GetIsmObjectType()
        {
            return new[]{IsmObjectType.SURFACE_MEMBER,
                         IsmObjectType.SURFACE_MEMBER_MODIFIER,
                         IsmObjectType.SURFACE_MEMBER_OPENING};
        }

        /// <summary>
        /// Openings and modifiers are tested first; any other object is handled as a plain surface
        /// member. Each branch goes through ExecuteTypedAction with the matching typed overload of
        /// ImportElementImpl.
        /// </summary>
        protected override void ImportElement(IIsmObject ismObject)
        {
            if (ismObject is IIsmSurfaceMemberOpening)
            {
                ExecuteTypedAction((IIsmSurfaceMemberOpening ism) => ImportElementImpl(ism), ismObject);
            }
            else if (ismObject is IIsmSurfaceMemberModifier)
            {
                ExecuteTypedAction((IIsmSurfaceMemberModifier ism) => ImportElementImpl(ism), ismObject);
            }
            else
            {
                ExecuteTypedAction((IIsmSurfaceMember ism) => ImportElementImpl(ism), ismObject);
            }
        }

        /// <summary>
        /// Same dispatch as ImportElement, routing to the ModifyElementImpl overloads.
        /// </summary>
        protected override void ModifyElement(IIsmObject ismObject)
        {
            if (ismObject is IIsmSurfaceMemberOpening)
            {
                ExecuteTypedAction((IIsmSurfaceMemberOpening ism) => ModifyElementImpl(ism), ismObject);
            }
            else if (ismObject is IIsmSurfaceMemberModifier)
            {
                ExecuteTypedAction((IIsmSurfaceMemberModifier ism) => ModifyElementImpl(ism), ismObject);
            }
            else
            {
                ExecuteTypedAction((IIsmSurfaceMember ism) => ModifyElementImpl(ism), ismObject);
            }
        }

        /// <summary>
        /// Same dispatch as ImportElement, routing to the RemoveElementImpl overloads.
        /// </summary>
        protected override void RemoveElement(IIsmObject ismObject)
        {
            if (ismObject is IIsmSurfaceMemberOpening)
            {
                ExecuteTypedAction((IIsmSurfaceMemberOpening ism) => RemoveElementImpl(ism), ismObject);
            }
            else if (ismObject is IIsmSurfaceMemberModifier)
            {
                ExecuteTypedAction((IIsmSurfaceMemberModifier ism) => RemoveElementImpl(ism), ismObject);
            }
            else
            {
                ExecuteTypedAction((IIsmSurfaceMember ism) => RemoveElementImpl(ism), ismObject);
            }
        }
        #endregion

        #region SurfaceMemberModifier
        /// <summary>
        /// Modifiers are only handled on suspended slabs; a modifier of a footing, a wall or a
        /// member without Use only reports progress. Adding merely queues the slab, and its
        /// modifier decks are built later in PostProcessSlabs.
        /// </summary>
        private void ImportElementImpl(IIsmSurfaceMemberModifier ismSurfaceMemberModifier)
        {
            IIsmSurfaceMember ismSurface = ismSurfaceMemberModifier.SurfaceMember;
            if (IsmSurfaceMemberUse.SUSPENDED == (ismSurface.Use ?? IsmSurfaceMemberUse.UNDEFINED))
            {
                AddSlabModifier(ismSurfaceMemberModifier);
            }

            // Show progress
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, GetHandlerDescription());
        }

        /// <summary>
        /// Removal also just queues the slab; the rebuild in PostProcessSlabs drops all old
        /// modifier decks and recreates only the ones still present in ISM, which is what takes
        /// this one away.
        /// </summary>
        private void RemoveElementImpl(IIsmSurfaceMemberModifier ismSurfaceMemberModifier)
        {
            IIsmSurfaceMember ismSurface = ismSurfaceMemberModifier.SurfaceMember;
            if (IsmSurfaceMemberUse.SUSPENDED == (ismSurface.Use ?? IsmSurfaceMemberUse.UNDEFINED))
            {
                RemoveSlabModifier(ismSurfaceMemberModifier);
            }

            // Show progress
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, GetHandlerDescription());
        }

        /// <summary>
        /// Modification queues the slab like add and remove, since all three are served by the same
        /// whole-slab rebuild.
        /// </summary>
        private void ModifyElementImpl(IIsmSurfaceMemberModifier ismSurfaceMemberModifier)
        {
            IIsmSurfaceMember ismSurface = ismSurfaceMemberModifier.SurfaceMember;
            if (IsmSurfaceMemberUse.SUSPENDED == (ismSurface.Use ?? IsmSurfaceMemberUse.UNDEFINED))
            {
                ModifySlabModifier(ismSurfaceMemberModifier);
            }

            // Show progress
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, GetHandlerDescription());
        }

        #endregion

        #region SurfaceMember

        #region SurfaceMemberHadler
        /// <summary>
        /// Routes a new surface member by its Use: SUSPENDED to a deck, FOUNDATION to a footing,
        /// BEARING_WALL to wall segments. Any other Use, including a missing one read as UNDEFINED,
        /// adds nothing but still reports progress.
        /// </summary>
        private void ImportElementImpl(IIsmSurfaceMember ismSurfaceMember)
        {
            switch (ismSurfaceMember.Use ?? IsmSurfaceMemberUse.UNDEFINED)
            {
                case IsmSurfaceMemberUse.SUSPENDED:
                    AddSlab(ismSurfaceMember);
                    break;

                case IsmSurfaceMemberUse.FOUNDATION:
                    AddFooting(ismSurfaceMember);
                    break;

                case IsmSurfaceMemberUse.BEARING_WALL:
                    AddWall(ismSurfaceMember);
                    break;
            }

            // Show progress
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, GetHandlerDescription());
        }

        /// <summary>
        /// Removal dispatch by Use, mirroring ImportElementImpl; unsupported uses leave the RSS
        /// model unchanged.
        /// </summary>
        private void RemoveElementImpl(IIsmSurfaceMember ismSurfaceMember)
        {
            switch (ismSurfaceMember.Use ?? IsmSurfaceMemberUse.UNDEFINED)
            {
                case IsmSurfaceMemberUse.SUSPENDED:
                    RemoveSlab(ismSurfaceMember);
                    break;

                case IsmSurfaceMemberUse.FOUNDATION:
                    RemoveFooting(ismSurfaceMember);
                    break;

                case IsmSurfaceMemberUse.BEARING_WALL:
                    RemoveWall(ismSurfaceMember);
                    break;
            }

            // Show progress
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, GetHandlerDescription());
        }

        /// <summary>
        /// Modify dispatch by Use; each target method removes the old RSS element and adds it again
        /// from the current ISM data.
        /// </summary>
        private void ModifyElementImpl(IIsmSurfaceMember ismSurfaceMember)
        {
            switch (ismSurfaceMember.Use ?? IsmSurfaceMemberUse.UNDEFINED)
            {
                case IsmSurfaceMemberUse.SUSPENDED:
                    ModifySlab(ismSurfaceMember);
                    break;

                case IsmSurfaceMemberUse.FOUNDATION:
                    ModifyFooting(ismSurfaceMember);
                    break;

                case IsmSurfaceMemberUse.BEARING_WALL:
                    ModifyWall(ismSurfaceMember);
                    break;
            }

            // Show progress
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, GetHandlerDescription());
        }
        #endregion

        #region SurfaceMemberPreAndPostProcess

        /// <summary>
        /// Must run before any element is handled, because slab add, modify and remove use the id
        /// mapping, deck mappings and deck snapshot created in PreProcessSlabs.
        /// </summary>
        protected override void PreProcess()
        {
            PreProcessSlabs();
        }

        /// <summary>
        /// Order matters: walls are split at break points first, then hanging columns are created,
        /// and slab post-processing runs last so the id mapping is stored after all slab changes of
        /// the run.
        /// </summary>
        protected override void PostProcess()
        {
            PostProcessWalls();
            // A separate CurveMemberHandler is built with null update info just to run
            // CreateHangingColumns on the selection from HangingColumnSelect.
            new CurveMemberHandler(RssData, IsmData, null)
                .CreateHangingColumns(CurveMemberHandlerUtils.HangingColumnSelect(RssData));
            PostProcessSlabs();
        }
        #endregion

        #region FootingInternals

        /// <summary>
        /// Returns false for an empty list; otherwise true when every point's Z is within
        /// DOUBLE_ROUND_TOLERANCE of the first point's Z. Points at Z 0, 0 and 0.5 pass only if the
        /// tolerance is at least 0.5.
        /// </summary>
        private bool IsBoundaryHorizontal(IList<IIsmPoint3D> points)
        {
            if (points.Count == 0) {
                return false;
            }

            double Z = points[0].Z;
            return points.All((pt) => Math.Abs(pt.Z - Z) <= Constants.DOUBLE_ROUND_TOLERANCE);
        }

        #region Footing_Add_Methods

        /// <summary>
        /// Creates a continuous footing on the story with the given index and returns its layout
        /// object. EnsureFloorTypeIsolation runs on the story before its floor type is fetched and
        /// edited. The line end points are passed as given, the height is converted to the RSS
        /// relative elevation, and the four offsets and the thickness are set afterwards on the
        /// created object.
        /// </summary>
        public static RAMDATAACCESSLib.ILayoutContinuousFnd AddContinuousFooting(
            RAMDATAACCESSLib.IModel rssModel,
            double dX1, double dY1, double dX2,
            double dY2, double dZ, double dLeft,
            double dRight, double dTop, double dBottom,
            double dThickness, int storyIndex)
        {
            RAMDATAACCESSLib.IStories rssStories = rssModel.GetStories();
            RAMDATAACCESSLib.IStory rssStory = rssStories.GetAt(storyIndex);

            rssStory.EnsureFloorTypeIsolation();

            RAMDATAACCESSLib.IFloorType rssFloorType =
                rssStory.GetFloorType();

            // In RSS, each foundation is assigned an elevation, which must be given
            // relative to the top of the foundation face of the floor level on which
            // it resides. Since foundation elevations differ by floor type, you must
            // know not only the floor level on which a given foundation resides, but
            // also the foundation floor type ID associated with that grid level.
            double dBelowElevation = storyIndex > 0 ?
                rssModel.GetStories().GetAt(storyIndex - 1).dElevation : 0;
            // Worked example: at story index 2 with story 1 at elevation 120, a footing line at dZ
            // 100 is stored as -20; at story index 0 the height is used unchanged.
            double dRssElevation = dZ - dBelowElevation;

            RAMDATAACCESSLib.ILayoutContinuousFnd rssLayoutContinuousFnd =
                rssFloorType.GetLayoutContinuousFnds().Add(
                    dX1, dY1, dX2, dY2, dRssElevation);
            rssLayoutContinuousFnd.dBottom = dBottom;
            rssLayoutContinuousFnd.dTop = dTop;
            rssLayoutContinuousFnd.dLeft = dLeft;
            rssLayoutContinuousFnd.dRight = dRight;
            rssLayoutContinuousFnd.dThickness = dThickness;

            return rssLayoutContinuousFnd;
        }

        /// <summary>
        /// Creates an isolated footing located by its centre point on the story with the given
        /// index; the elevation is made relative as in AddContinuousFooting, and the side offsets,
        /// thickness and orientation are written after creation.
        /// </summary>
        public static RAMDATAACCESSLib.ILayoutIsolatedFnd AddIsolatedFooting(
            RAMDATAACCESSLib.IModel rssModel,
            double xCenter, double yCenter, double zCenter, double dLeft, double dRight,
            double dTop, double dBottom, double dOrientation, double dThickness, int storyIndex)
        {
            RAMDATAACCESSLib.IStories rssStories = rssModel.GetStories();
            RAMDATAACCESSLib.IStory rssStory = rssStories.GetAt(storyIndex);
            rssStory.EnsureFloorTypeIsolation();

            RAMDATAACCESSLib.IFloorType rssFloorType =
                rssStory.GetFloorType();

            // In RSS, each foundation is assigned an elevation, which must be given
            // relative to the top of the foundation face of the floor level on which
            // it resides. Since foundation elevations differ by floor type, you must
            // know not only the floor level on which a given foundation resides, but
            // also the foundation floor type ID associated with that grid level.
            double dBelowElevation = storyIndex > 0 ?
                rssModel.GetStories().GetAt(storyIndex - 1).dElevation : 0;

            // Example: zCenter 100 on story index 1 with story 0 at elevation 120 is stored as
            // -20.
            double dRssElevation = zCenter - dBelowElevation;

            RAMDATAACCESSLib.ILayoutIsolatedFnd rssLayoutIsolatedFnd =
                rssFloorType.GetLayoutIsolatedFnds().Add(
                EIsolatedFndType.eCENTER_LOCATION, xCenter,
                    yCenter, dRssElevation);
            rssLayoutIsolatedFnd.dBottom = dBottom;
            rssLayoutIsolatedFnd.dTop = dTop;
            rssLayoutIsolatedFnd.dLeft = dLeft;
            rssLayoutIsolatedFnd.dRight = dRight;
            rssLayoutIsolatedFnd.dThickness = dThickness;
            rssLayoutIsolatedFnd.dOrientation = dOrientation;

            return rssLayoutIsolatedFnd;
        }
        #endregion

        #region Footing_Modify_Methods

        /// <summary>
        /// Applies saved and ISM data to a newly created isolated footing. The saved dictionaries
        /// (null on import, filled on modify) are written first to the footing, its layout object
        /// and its user properties, then to its material; the ISM concrete values come after, so
        /// they override restored material values. A missing ISM material only produces a warning.
        /// The ISM id is stored last, which FindIsolatedFndById depends on later.
        /// </summary>
        private void SetIsolatedFndProperties(IIsmSurfaceMember ismSurfaceMember,
            ILayoutIsolatedFnd rssLayoutIsolatedFnd,
            Dictionary<string, object> isolatedFndProps,
            Dictionary<string, object> layoutIsolatedFndProps,
            Dictionary<string, object> userIsolatedFndProps,
            Dictionary<string, object> materialProps)
        {
            // The footing object is fetched with the layout footing's lUID.
            IIsolatedFnd rssIsolatedFnd =
                RssData.Model.GetIsolatedFnd(rssLayoutIsolatedFnd.lUID);

            ReflectionUtils.SetProperties(rssIsolatedFnd, isolatedFndProps);
            ReflectionUtils.SetProperties(rssLayoutIsolatedFnd, layoutIsolatedFndProps);
            RssApiUtils.SetProperties(rssIsolatedFnd.GetProperties(""), userIsolatedFndProps);

            IConcreteMaterial concreteMaterial =
                RssData.Model.GetConcreteMaterial(rssIsolatedFnd.lMaterialID);
            ReflectionUtils.SetProperties(concreteMaterial, materialProps);
            if (ismSurfaceMember.Material != null) {
                SetConcreteMaterial(ismSurfaceMember.Material,
                    rssIsolatedFnd.lMaterialID, IsmSurfaceMemberUse.FOUNDATION);
            } else {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask,
                    StringTable.ids_MaterialNotSetDefaultValues, ismSurfaceMember);
            }

            rssIsolatedFnd.SetIsmId(ismSurfaceMember.Id);
        }

        /// <summary>
        /// Continuous counterpart of SetIsolatedFndProperties with the same order: saved
        /// properties, saved material values, ISM material values, then the ISM id tag.
        /// </summary>
        private void SetContinuousFndProperties(IIsmSurfaceMember ismSurfaceMember,
            ILayoutContinuousFnd rssLayoutContinuousFnd,
            Dictionary<string, object> continuousFndProps,
            Dictionary<string, object> layoutContinuousFndProps,
            Dictionary<string, object> userContinuousFndProps,
            Dictionary<string, object> materialProps)
        {
            IContinuousFnd rssContinuousFnd =
                RssData.Model.GetContinuousFnd(rssLayoutContinuousFnd.lUID);

            ReflectionUtils.SetProperties(rssContinuousFnd, continuousFndProps);
            ReflectionUtils.SetProperties(rssLayoutContinuousFnd, layoutContinuousFndProps);
            RssApiUtils.SetProperties(rssContinuousFnd.GetProperties(""), userContinuousFndProps);

            IConcreteMaterial concreteMaterial =
                RssData.Model.GetConcreteMaterial(rssContinuousFnd.lMaterialID);
            ReflectionUtils.SetProperties(concreteMaterial, materialProps);
            if (ismSurfaceMember.Material != null) {
                SetConcreteMaterial(ismSurfaceMember.Material,
                    rssContinuousFnd.lMaterialID, IsmSurfaceMemberUse.FOUNDATION);
            } else {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask,
                    StringTable.ids_MaterialNotSetDefaultValues, ismSurfaceMember);
            }

            rssContinuousFnd.SetIsmId(ismSurfaceMember.Id);
        }
        #endregion

        /// <summary>
        /// Import path: adds a footing with no saved RSS properties to restore.
        /// </summary>
        private void AddFooting(IIsmSurfaceMember ismSurfaceMember)
        {
            AddFooting(ismSurfaceMember, null, null, null, null);
        }

        /// <summary>
        /// Checks that a footing can be represented in RSS and returns false with a message key in
        /// description at the first failure: missing boundary, non-horizontal boundary,
        /// non-rectangular boundary, non-uniform thickness. As a side effect the member's placement
        /// surface is moved to BOTTOM before the geometry checks, so all later steps see the bottom
        /// face.
        /// </summary>
        private bool IsFootingImportable(IIsmSurfaceMember ismSurfaceMember,
            out string description)
        {
            description = string.Empty;
            // Test boundary
            if (ismSurfaceMember.Boundary == null) {
                description = StringTable.ids_FootingBoundarNetSet;
                return false;
            }

            ismSurfaceMember.SetPlacementSurfaceAndAdjustAll(IsmPlacementSurface.BOTTOM);

            // ControlPoints is cast to List because RemoveSurplusPoints edits the list in place;
            // the checks below run on the cleaned points.
            List<IIsmPoint3D> points = (List<IIsmPoint3D>)ismSurfaceMember.Boundary.ControlPoints();
            // Transform values smaller then round tolerance to zero
            PolygonUtils.RemoveSurplusPoints(points);

            if (!IsBoundaryHorizontal(points)) {
                description = StringTable.ids_FootingNotHorizontal;
                return false;
            }
            if (!PolygonUtils.IsRectangular(points.ToArray())) {
                description = StringTable.ids_FootingNotRectangular;
                return false;
            }

            if (!ismSurfaceMember.HasUniformThickness) {
                description = StringTable.ids_FootingNonuniformThickness;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the columns a footing carries. Every connected member used as COLUMN is returned.
        /// primaryColumns gets the only column when there is one; the column nearest the footing
        /// side's start and the one nearest its end when they differ and the line through their
        /// location end points is parallel to that side; otherwise the column whose lower end lies
        /// nearest the footing centre. With no columns both lists are empty.
        /// </summary>
        private List<IIsmMember> GetSupportedColumnsList(List<IIsmMember> connectedMembers,
            DSegment3d footingHorSegment, DPoint3d ptCenter,  out List<IIsmCurveMember> primaryColumns)
        {
            primaryColumns = new List<IIsmCurveMember>();
            // Filter supported columns
            List<IIsmMember> supportedColumns = connectedMembers.FindAll((obj) =>
                {
                    if (obj is IIsmCurveMember) {
                        IsmCurveMemberUse? use = (obj as IIsmCurveMember).Use;
                        return use == IsmCurveMemberUse.COLUMN && use != null;
                    }

                    return false;
                });
            if (supportedColumns.Count == 0) {
                return supportedColumns;
            }

            // A single column is primary without any distance search.
            if (supportedColumns.Count == 1) {
                primaryColumns.Add((supportedColumns[0] as IIsmCurveMember));
                return supportedColumns;
            }

            // Look for parallel columns which have the same length
            primaryColumns = new List<IIsmCurveMember>();

            double minDistStart = double.MaxValue;
            double minDistEnd = double.MaxValue;
            double minDistClosest = double.MaxValue;

            DPoint3d footingStart = footingHorSegment.StartPoint;
            DPoint3d footingEnd = footingHorSegment.EndPoint;
            
            IIsmCurveMember[] projColumns = new IIsmCurveMember[2];
            IIsmCurveMember closestColumn = null;

            foreach (IIsmMember ismMember in supportedColumns) {
                IIsmCurveMember ismColumn = ismMember as IIsmCurveMember;

                // use column node locations to find the closes point and segment on the footing
                if (ismColumn.Location != null) {
                    IIsmPoint3D start = GetPoint(ismColumn.Location.StartPoint);
                    IIsmPoint3D end = GetPoint(ismColumn.Location.EndPoint);

                    // Takes the lower end of the column, the end that meets a footing below it.
                    IIsmPoint3D topPoint = start.Z < end.Z ? start : end;

                    DPoint3d topPointPos = new DPoint3d(topPoint.X, topPoint.Y, topPoint.Z);
                    double fraction = 0;
                    // find the closest end of the column node locations to the starting and ending point of the footing
                    DPoint3d closestPoint;
                    // Projects the column's lower end onto the footing's long side; the distances
                    // from that projection to the side's two ends decide which column sits nearest
                    // each end.
                    footingHorSegment.ClosestFractionAndPoint(ref topPointPos, true, out fraction, out closestPoint);

                    double distStart = closestPoint.Distance(ref footingStart);
                    double distEnd = closestPoint.Distance(ref footingEnd);
                    double distClosest = topPointPos.Distance(ref ptCenter);

                    // Tracks the column nearest the footing centre as the fallback primary column.
                    if (distClosest < minDistClosest) {
                        minDistClosest = distClosest;
                        closestColumn = ismColumn;
                    }

                    // find the two columns closest to the footing start and footing end
                    if (distStart < minDistStart) {
                        minDistStart = distStart;
                        projColumns[0] = ismColumn;
                    }
                    if (distEnd < minDistEnd) {
                        minDistEnd = distEnd;
                        projColumns[1] = ismColumn;
                    }
                }
            }

            //  if the columns are not parallel choose the closest column only
            if (projColumns[0] != projColumns[1]) {
                IIsmLineSegment3D projSegment = GeometryUtils.CreateSegment(
                    GetPoint(projColumns[0].Location.EndPoint),
                    GetPoint(projColumns[1].Location.EndPoint));
                DSegment3d projSegmentApi = GeometryUtils.ConvertSegment(projSegment);

                DVector3d footingVector = GeometryUtils.SegmentToVector(footingHorSegment);
                DVector3d projVector = GeometryUtils.SegmentToVector(projSegmentApi);

                Angle angle = footingVector.AngleTo(ref projVector);
                if (Math.Abs(angle.Degrees) < 0.0001) {
                    primaryColumns.AddRange(projColumns);
                }
            }

            // If the pair was not parallel, or one column was nearest both ends, the column
            // nearest the centre is used alone.
            if (primaryColumns.Count == 0) {
                primaryColumns.Add(closestColumn);
            }

            return supportedColumns;
        }

        /// <summary>
        /// Finds bearing walls standing on the footing. A connected member qualifies when it is a
        /// bearing wall with a rectangular four-point boundary made of two vertical edges, its
        /// bottom edge points the same way as the footing's long side, and both bottom corners
        /// project past the start of that side. All qualifying walls are returned, and primaryWall
        /// is the one with the longest bottom edge, or null when none qualifies.
        /// </summary>
        private List<IIsmMember> GetSupportedWallsList(List<IIsmMember> connectedMembers,
            DSegment3d footingHorSegment, DPoint3d ptCenter, out IIsmSurfaceMember primaryWall)
        {
            double maxDistance = 0;
            IIsmSurfaceMember _primaryWall = null;

            // Filter supported walls
            List<IIsmMember> supportedWalls = connectedMembers.FindAll((obj) =>
            {
                IIsmSurfaceMember ismWall = obj as IIsmSurfaceMember;
                if (ismWall == null) {
                    return false;
                }

                // test if the surface member is a bearing wall
                bool isBearingWall = IsmSurfaceMemberUse.BEARING_WALL == (ismWall.Use ?? IsmSurfaceMemberUse.UNDEFINED);
                if (!isBearingWall) {
                    return false;
                }

                // test if it has a boudary
                if (ismWall.Boundary == null) {
                    return false;
                }

                // The cast list is edited in place, first by RemoveSurplusPoints and then by
                // GetWallPoints, which removes entries from it.
                List<IIsmPoint3D> points = (List<IIsmPoint3D>)ismWall.Boundary.ControlPoints();
                // Transform values smaller then round tolerance to zero
                PolygonUtils.RemoveSurplusPoints(points);
                // Test if the based polygon is rectangle
                if (!PolygonUtils.IsRectangular(points.ToArray())) {
                    return false;
                }

                IIsmPoint3D[] wallPoints = null;
                // test if the wall is vertical or trapezoid
                if(!GetWallPoints(points, out wallPoints)) {
                    return false;
                }

                // test if the wall is parallel to the footing
                IIsmPoint3D verSegment = wallPoints[2].Minus(wallPoints[0]);
                DVector3d verVector = GeometryUtils.PointToVector(verSegment);
                DVector3d footingVector = GeometryUtils.SegmentToVector(footingHorSegment);
                Angle angle = verVector.AngleTo(ref footingVector);
                // A wall whose bottom edge turns more than 0.0001 degrees away from the footing's
                // long side is not treated as supported.
                if (Math.Abs(angle.Degrees) > 0.0001) {
                    return false;
                }

                // test if the wall close or touchs the footing
                DPoint3d topPoint = GeometryUtils.ConvertPoint(wallPoints[2]);
                DPoint3d botPoint = GeometryUtils.ConvertPoint(wallPoints[0]);
                DPoint3d contactPoint = new DPoint3d();

                double topFraction = 0;
                double botFraction = 0;

                // Both bottom corners are projected onto the footing side; a fraction of 0 or less
                // means the corner projects at or before the side's start, which rejects the wall.
                footingHorSegment.ClosestFractionAndPoint(ref topPoint, true, out topFraction, out contactPoint);
                bool contactTopPoint = topFraction > 0;
                footingHorSegment.ClosestFractionAndPoint(ref botPoint, true, out botFraction, out contactPoint);
                bool contactBotPoint = botFraction > 0;

                if (!contactTopPoint || !contactBotPoint) {
                    return false;
                }

                // cach the longest wall
                double wallHorDistance = verSegment.Magnitude();
                if (wallHorDistance > maxDistance) {
                    _primaryWall = ismWall;
                    maxDistance = wallHorDistance;
                }

                return true;
            });

            primaryWall = _primaryWall;
            return supportedWalls;
        }

        /// <summary>
        /// Computes the arguments for a continuous footing. The line the footing follows comes from
        /// the primary wall's bottom edge when there is one, otherwise from where the two primary
        /// columns cross the footing's bottom plane. The end points are ordered from the footing
        /// side's start, and the four offsets give how far the footing extends past that line: left
        /// and right along the long side, bottom and top across it. AddFooting reaches this only
        /// after GetFootingType found a primary wall or two primary columns.
        /// </summary>
        private void GetContinuousFootingParameters(IIsmSurfaceMember ismSurfaceMember,
            out int storyIndex, out double dX1, out double dY1, out double dX2,
            out double dY2, out double dZ, out double dLeft, out double dRight,
            out double dTop, out double dBottom, out double dThickness)
        {
            // the geometry API works with the middle of the region

            ismSurfaceMember.SetPlacementSurfaceAndAdjustAll(IsmPlacementSurface.BOTTOM);

            List<IIsmPoint3D> points = (List<IIsmPoint3D>)Shifted(ismSurfaceMember.Boundary).ControlPoints();

            // Transform values smaller then round tolerance to zero
            PolygonUtils.RemoveSurplusPoints(points);

            // Thickness is the first entry of Thickness; IsFootingImportable already required it
            // to be uniform.
            dThickness = ismSurfaceMember.Thickness[0];
            // Default story, replaced below by the wall's or the start column's story.
            storyIndex = GetAttachmentStoryIndex(ismSurfaceMember);

            DSegment3d horFootingSegment = new DSegment3d();
            DSegment3d verFootingSegment = new DSegment3d();
            DPoint3d ptCenter = new DPoint3d();
            double dungle;
            GetFootingPolygonConfiguration(points, out horFootingSegment,
                out verFootingSegment, out ptCenter, out dungle);

            var ismConnectedMembers = GetConnectedMembers(ismSurfaceMember);
            List<IIsmCurveMember> primaryColumns = null;
            GetSupportedColumnsList(ismConnectedMembers,
                horFootingSegment, ptCenter, out primaryColumns);

            IIsmSurfaceMember primaryWall = null;
            GetSupportedWallsList(ismConnectedMembers,
                horFootingSegment, ptCenter, out primaryWall);

            DPoint3d startPoint = new DPoint3d();
            DPoint3d endPoint = new DPoint3d();

            // A supporting wall wins over columns: the top of its first vertical edge decides the
            // story, and its two bottom corners become the footing line.
            if (primaryWall != null) {
                List<IIsmPoint3D> wallPoints = (List<IIsmPoint3D>)Shifted(primaryWall.Boundary).ControlPoints();
                // Transform values smaller then round tolerance to zero
                PolygonUtils.RemoveSurplusPoints(wallPoints);
                IIsmPoint3D[] ptsWall = null;
                GetWallPoints(wallPoints, out ptsWall);
                storyIndex = RssData.Model.GetClosestStoryIndex(ptsWall[1].Z);
                startPoint = GeometryUtils.ConvertPoint(ptsWall[0]);
                endPoint = GeometryUtils.ConvertPoint(ptsWall[2]);
            } else if (primaryColumns != null) {
                // find the footing level
                DPlane3d plane = new DPlane3d(points[0].X, points[0].Y, points[0].Z, 0, 0, 1);
                DPoint3d pointProj = new DPoint3d();
                DSegment3d segColumn = new DSegment3d();

                // find column rss ids
                var stiffColumnsStart = RssData.Model.FindColumnsById(primaryColumns[0].Id);
                var columnsStart = ColumnHandler.GetClosestColumns(stiffColumnsStart, points[0].Z);

                segColumn = GeometryUtils.ConvertSegment(stiffColumnsStart[0].LocationLine);
                pointProj = GeometryUtils.IntersectionPoint(plane, segColumn);
                startPoint = new DPoint3d(pointProj.X, pointProj.Y, pointProj.Z);

                var stiffColumnsEnd = RssData.Model.FindColumnsById(primaryColumns[1].Id);
                var columnsEnd = ColumnHandler.GetClosestColumns(stiffColumnsEnd, points[0].Z);

                segColumn = GeometryUtils.ConvertSegment(columnsEnd[0].LocationLine);
                pointProj = GeometryUtils.IntersectionPoint(plane, segColumn);
                endPoint = new DPoint3d(pointProj.X, pointProj.Y, pointProj.Z);
                
                // get the rss story
                storyIndex = RssData.Model.GetStoryIndex(columnsStart[0].Story.lUID);
            }

            // set ordered by distance from the footing start point
            if (horFootingSegment.StartPoint.Distance(ref startPoint) > horFootingSegment.StartPoint.Distance(ref endPoint)) {
                DPoint3d cache = startPoint;
                startPoint = endPoint;
                endPoint = cache;
            }

            dX1 = startPoint.X;
            dY1 = startPoint.Y;
            dX2 = endPoint.X;
            dY2 = endPoint.Y;
            dZ = endPoint.Z;

            double fraction = 0;
            DPoint3d projPoint = new DPoint3d();
            // project the start point to the footing in order to calculate the offsets
            horFootingSegment.ClosestFractionAndPoint(ref startPoint, true, out fraction, out projPoint);
            dLeft = horFootingSegment.StartPoint.Distance(ref projPoint);

            // project the end point to the footing in order to calculate the offsets
            horFootingSegment.ClosestFractionAndPoint(ref endPoint, true, out fraction, out projPoint);
            dRight = horFootingSegment.EndPoint.Distance(ref projPoint);

            // project the start point to the footing in order to calculate the offsets
            verFootingSegment.ClosestFractionAndPoint(ref startPoint, true, out fraction, out projPoint);
            dBottom = verFootingSegment.StartPoint.Distance(ref projPoint);
            dTop = verFootingSegment.EndPoint.Distance(ref projPoint);
        }

        /// <summary>
        /// Reads a rectangle from its first four points, which must run around the shape: points
        /// 0-1 and 0-3 are the two sides from corner 0, and point 2 is the opposite corner used for
        /// the centre. The longer side becomes horSegment and the other verSegment; with equal
        /// lengths the original order stays. dOrientation is the plan angle of the chosen long side
        /// from the global X axis, in degrees. Example: (0,0),(2,0),(2,6),(0,6) swaps the sides,
        /// giving horSegment (0,0)-(0,6), orientation 90 and centre (1,3).
        /// </summary>
        private void  GetFootingPolygonConfiguration(IList<IIsmPoint3D> points, out DSegment3d horSegment,
            out DSegment3d verSegment, out DPoint3d ptCenter, out double dOrientation)
        {
            // find the horizontal and vertical directions
            IIsmPoint3D vectorHor = points[1].Minus(points[0]);
            IIsmPoint3D vectorVer = points[3].Minus(points[0]);

            DVector3d vector3dHor = new DVector3d(vectorHor.X, vectorHor.Y, vectorHor.Z);
            DVector3d vector3dVer = new DVector3d(vectorVer.X, vectorVer.Y, vectorVer.Z);

            DVector3d globalX = new DVector3d(1, 0, 0);

            Angle angleHor = globalX.AngleToXY(ref vector3dHor);
            Angle angleVer = globalX.AngleToXY(ref vector3dVer);

            horSegment = new DSegment3d(points[0].X, points[0].Y, points[0].Z,
                points[1].X, points[1].Y, points[1].Z);
            verSegment = new DSegment3d(points[0].X, points[0].Y, points[0].Z,
                points[3].X, points[3].Y, points[3].Z);

            // Half the diagonal from corner 0 gives the rectangle centre.
            IIsmPoint3D vectorMiddle = points[2].Minus(points[0]).Times(0.5);
            ptCenter = GeometryUtils.ConvertPoint(points[0].Plus(vectorMiddle));

            // the longer side of the footing defines its orientation
            if (Math.Abs(horSegment.Length - verSegment.Length) < Constants.DOUBLE_ROUND_TOLERANCE || horSegment.Length > verSegment.Length) {
                dOrientation = angleHor.Degrees;
            } else {
                DSegment3d cacheSeg = horSegment;
                horSegment = verSegment;
                verSegment = cacheSeg;
                dOrientation = angleVer.Degrees;
            }
        }

        /// <summary>
        /// Computes the arguments for an isolated footing. By default it is located at its
        /// rectangle centre with half the side lengths as offsets. When a primary column exists,
        /// the location moves to where that column's RSS line meets the footing's bottom plane, the
        /// offsets become the distances from that point to the ends of the long and short sides,
        /// and the column's story replaces the default. Example: long side 0 to 6 along X, short
        /// side 0 to 4 along Y, column at (2,1) gives dLeft 2, dRight 4, dBottom 1, dTop 3.
        /// </summary>
        private void GetIsolatedFootingParameters(IIsmSurfaceMember ismSurfaceMember,
            out int storyIndex, out double dCenterX, out double dCenterY, out double dCenterZ,
            out double dLeft, out double dRight, out double dTop, out double dBottom,
            out double dOrientation, out double dThickness)
        {
            // the geometry API works with the middle of the footing

            ismSurfaceMember.SetPlacementSurfaceAndAdjustAll(IsmPlacementSurface.BOTTOM);

            List<IIsmPoint3D> points = (List<IIsmPoint3D>)Shifted(ismSurfaceMember.Boundary).ControlPoints();

            // Transform values smaller then round tolerance to zero
            PolygonUtils.RemoveSurplusPoints(points);

            dThickness = ismSurfaceMember.Thickness[0];
            storyIndex = GetAttachmentStoryIndex(ismSurfaceMember);

            DSegment3d horFootingSegment = new DSegment3d();
            DSegment3d verFootingSegment = new DSegment3d();
            DPoint3d ptCenter = new DPoint3d();
            GetFootingPolygonConfiguration(points, out horFootingSegment,
                out verFootingSegment, out ptCenter, out dOrientation);

            var ismConnectedMembers = GetConnectedMembers(ismSurfaceMember);
            List<IIsmCurveMember> supportedColumns = null;
            // Only the primaryColumns output is kept; the returned list of all supported columns
            // is not needed here.
            GetSupportedColumnsList(ismConnectedMembers,
                horFootingSegment, ptCenter, out supportedColumns);

            dCenterX = ptCenter.X;
            dCenterY = ptCenter.Y;
            dCenterZ = ptCenter.Z;

            dLeft = horFootingSegment.Length / 2;
            dRight = horFootingSegment.Length / 2;
            dBottom = verFootingSegment.Length / 2;
            dTop = verFootingSegment.Length / 2;

            // No primary column: the centre and half-length offsets stay.
            if (supportedColumns == null || supportedColumns.Count == 0) {
                return;
            }

            // find the footing level
            IIsmCurveMember ismColumn = supportedColumns[0];

            // find column rss ids
            var stiffColumns = RssData.Model.FindColumnsById(ismColumn.Id);
            var columns = ColumnHandler.GetClosestColumns(stiffColumns, points[0].Z);

            // find the intersection point between the isolated footing plane
            // and column polygon, which is the projection of the column to the foundation
            storyIndex = RssData.Model.GetStoryIndex(columns[0].Story.lUID);
            DPlane3d plane = new DPlane3d(points[0].X, points[0].Y, points[0].Z, 0, 0, 1);
            DSegment3d segment = GeometryUtils.ConvertSegment(columns[0].LocationLine);
            DPoint3d intersectionPoint = GeometryUtils.IntersectionPoint(plane, segment);

            // calculate the distances from the intersection point to the footing polygon
            dCenterX = intersectionPoint.X;
            dCenterY = intersectionPoint.Y;
            dCenterZ = intersectionPoint.Z;

            DPoint3d projPoint = new DPoint3d();
            // The crossing point is projected onto each side to split that side's length into its
            // two offsets.
            projPoint = GeometryUtils.IntersectionPoint(horFootingSegment, intersectionPoint);
            dLeft = horFootingSegment.StartPoint.Distance(ref projPoint);
            dRight = horFootingSegment.EndPoint.Distance(ref projPoint);

            projPoint = GeometryUtils.IntersectionPoint(verFootingSegment, intersectionPoint);
            dBottom = verFootingSegment.StartPoint.Distance(ref projPoint);
            dTop = verFootingSegment.EndPoint.Distance(ref projPoint);
        }

        /// <summary>
        /// Classifies a footing from its supports: a primary wall or a parallel pair of primary
        /// columns makes it continuous; one column, no column or columns that are not a parallel
        /// pair make it isolated. Unknown is not returned.
        /// </summary>
        private FootingType GetFootingType(IIsmSurfaceMember ismSurfaceMember)
        {
            DSegment3d horFootingSegment = new DSegment3d();
            DSegment3d verFootingSegment = new DSegment3d();
            double dOrientation = 0;
            DPoint3d ptCenter = new DPoint3d();

            List<IIsmPoint3D> points = (List<IIsmPoint3D>)Shifted(ismSurfaceMember.Boundary).ControlPoints();
            // Transform values smaller then round tolerance to zero
            PolygonUtils.RemoveSurplusPoints(points);

            GetFootingPolygonConfiguration(points, out horFootingSegment,
                out verFootingSegment, out ptCenter, out dOrientation);

            List<IIsmMember> ismConnectedMembers = GetConnectedMembers(ismSurfaceMember);

            List<IIsmCurveMember> supportedColumns = null;
            GetSupportedColumnsList(ismConnectedMembers,
                horFootingSegment, ptCenter, out supportedColumns);

            IIsmSurfaceMember primaryWall = null;
            GetSupportedWallsList(
                ismConnectedMembers, horFootingSegment, ptCenter, out primaryWall);

            bool isContinuous = primaryWall != null ||
                (supportedColumns != null && supportedColumns.Count == 2);

            return isContinuous ?
                FootingType.Continuous :
                FootingType.Isolated;
        }

        /// <summary>
        /// Gathers continuous-footing geometry, creates the footing through the static
        /// AddContinuousFooting, then applies saved properties, material and the ISM id.
        /// </summary>
        private void AddContinuousFooting(IIsmSurfaceMember ismSurfaceMember,
            Dictionary<string, object> footingProps,
            Dictionary<string, object> layoutFootingProps,
            Dictionary<string, object> userFootingProps,
            Dictionary<string, object> materialProps)
        {
            double dX1 = 0;
            double dY1 = 0;
            double dX2 = 0;
            double dY2 = 0;
            double dZ = 0;
            double dLeft = 0;
            double dRight = 0;
            double dTop = 0;
            double dBottom = 0;
            double dThickness = 0;
            int storyIndex = -1;

            GetContinuousFootingParameters(ismSurfaceMember,
                out storyIndex, out dX1, out dY1, out dX2, out dY2, out dZ,
                out dLeft, out dRight, out dTop, out dBottom, out dThickness);

            ILayoutContinuousFnd rssLayoutContinuousFnd =
                AddContinuousFooting(RssData.Model, dX1, dY1, dX2,
                    dY2, dZ, dLeft, dRight, dTop, dBottom, dThickness, storyIndex);
            SetContinuousFndProperties(ismSurfaceMember, rssLayoutContinuousFnd,
                footingProps, layoutFootingProps, userFootingProps, materialProps);
        }

        /// <summary>
        /// Isolated counterpart: computes centre, offsets and orientation, creates the footing,
        /// then applies properties.
        /// </summary>
        private void AddIsolatedFooting(IIsmSurfaceMember ismSurfaceMember,
            Dictionary<string, object> footingProps,
            Dictionary<string, object> layoutFootingProps,
            Dictionary<string, object> userFootingProps,
            Dictionary<string, object> materialProps)
        {
            double dCenterX = 0;
            double dCenterY = 0;
            double dCenterZ = 0;
            double dLeft = 0;
            double dRight = 0;
            double dTop = 0;
            double dBottom = 0;
            int storyIndex = -1;
            double dOrientation = 0;
            double dThickness = 0;

            GetIsolatedFootingParameters(ismSurfaceMember, out storyIndex,
                out dCenterX, out dCenterY, out dCenterZ,
                out dLeft, out dRight, out dTop, out dBottom,
                out dOrientation, out dThickness);

            ILayoutIsolatedFnd rssLayoutisolatedFnd =
                AddIsolatedFooting(RssData.Model, dCenterX, dCenterY, dCenterZ,
                    dLeft, dRight, dTop, dBottom, dOrientation, dThickness, storyIndex);
            SetIsolatedFndProperties(ismSurfaceMember, rssLayoutisolatedFnd,
                footingProps, layoutFootingProps, userFootingProps, materialProps);
        }

        /// <summary>
        /// Validates, classifies and creates a footing; a failed check is reported as an error with
        /// the description from IsFootingImportable and nothing is created. The property
        /// dictionaries are null on import and hold the previous RSS values on modify.
        /// </summary>
        private void AddFooting(IIsmSurfaceMember ismSurfaceMember,
            Dictionary<string, object> footingProps,
            Dictionary<string, object> layoutFootingProps,
            Dictionary<string, object> userFootingProps,
            Dictionary<string, object> materialProps)
        {
            string description = string.Empty;
            if (!IsFootingImportable(ismSurfaceMember, out description)) {
                StatusReportMethods.
                    ReportError(TaskContext.CurrentTask, description, ismSurfaceMember);
                return;
            }

            FootingType footingType = GetFootingType(ismSurfaceMember);
            switch (footingType)
            {
                case FootingType.Isolated:
                    AddIsolatedFooting(ismSurfaceMember, footingProps,
                        layoutFootingProps, userFootingProps, materialProps);
                    break;
                case FootingType.Continuous:
                    AddContinuousFooting(ismSurfaceMember, footingProps,
                        layoutFootingProps, userFootingProps, materialProps);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region RemoveFooting
        /// <summary>
        /// Removes the RSS footing tagged with the member's ISM id, searching isolated footings
        /// first; only the first match is removed, and when an isolated footing is found continuous
        /// ones are not looked at. EnsureFloorTypeIsolation runs on the footing's story before
        /// removal.
        /// </summary>
        private void RemoveFooting(IIsmSurfaceMember ismSurfaceMember)
        {
            var rssIsolatedFnds = RssData.Model.FindIsolatedFndById(ismSurfaceMember.Id);
            if (rssIsolatedFnds.Count > 0) {
                rssIsolatedFnds[0].Story.EnsureFloorTypeIsolation();
                rssIsolatedFnds[0].Remove();
                return;
            }

            var rssContinuousFnds = RssData.Model.FindContinuousFndById(ismSurfaceMember.Id);
            if (rssContinuousFnds.Count > 0) {
                rssContinuousFnds[0].Story.EnsureFloorTypeIsolation();
                rssContinuousFnds[0].Remove();
            }
        }

        #endregion

        #region ModifyFooting
        /// <summary>
        /// Rebuilds a footing from current ISM data while keeping its RSS settings: the existing
        /// footing's properties, layout properties, user properties and material values are read
        /// into dictionaries, the footing is removed, and AddFooting creates a new one and writes
        /// the dictionaries back. Isolated footings are looked up first; if the member has no RSS
        /// footing of either kind nothing is added.
        /// </summary>
        private void ModifyFooting(IIsmSurfaceMember ismSurfaceMember)
        {
            // isolate the floor type, remove the old footing and add the updated one
            Dictionary<string, object> isolatedFndProps = new Dictionary<string, object>();
            Dictionary<string, object> layoutIsolatedFndProps = new Dictionary<string, object>();
            Dictionary<string, object> userIsolatedFndProps = new Dictionary<string, object>();
            Dictionary<string, object> materialProps = new Dictionary<string, object>();

            var rssIsolatedFndLst = RssData.Model.FindIsolatedFndById(ismSurfaceMember.Id);
            var rssIsolatedFnd = rssIsolatedFndLst.Count > 0 ? 
                rssIsolatedFndLst[0] : null;

            if (rssIsolatedFnd != null) {
                rssIsolatedFnd.GetPropertiesData(out isolatedFndProps, out layoutIsolatedFndProps,
                    out userIsolatedFndProps, out materialProps);
                rssIsolatedFnd.Story.EnsureFloorTypeIsolation();
                RemoveFooting(ismSurfaceMember);
                AddFooting(ismSurfaceMember, isolatedFndProps, layoutIsolatedFndProps,
                    userIsolatedFndProps, materialProps);
                return;
            }

            Dictionary<string, object> continuousFndProps = new Dictionary<string, object>();
            Dictionary<string, object> layoutContinuousFndProps = new Dictionary<string, object>();
            Dictionary<string, object> userContinuousFndProps = new Dictionary<string, object>();
            materialProps = new Dictionary<string, object>();

            var rssContinuousFndLst = RssData.Model.FindContinuousFndById(ismSurfaceMember.Id);
            var rssContinuousFnd = rssContinuousFndLst.Count > 0 ?
                rssContinuousFndLst[0] : null;

            if (rssContinuousFnd == null) {
                return;
            }

            rssContinuousFnd.GetPropertiesData(out continuousFndProps, out layoutContinuousFndProps,
                out userContinuousFndProps, out materialProps);
            rssContinuousFnd.Story.EnsureFloorTypeIsolation();
            RemoveFooting(ismSurfaceMember);
            AddFooting(ismSurfaceMember, continuousFndProps, layoutContinuousFndProps,
                userContinuousFndProps, materialProps);
        }
        #endregion

        #endregion SurfaceMemberPreAndPostProcess

        #region SurfaceMemberSlab
        /// <summary>
        /// Called from PreProcess before any element: the id mapping is built from the decks
        /// present now, and a second deck list becomes the snapshot used by RemoveSlabById.
        /// </summary>
        private void PreProcessSlabs()
        {
            m_IdMapping =
                new SlabIdMapping(RssData, IsmData, RssData.Model.GetDeckList());
            m_SlabMappings = new SlabMappings(RssData, IsmData);

            m_DecksInTheModel = m_RssData.Model.GetDeckList();

            m_UpdateSlabOpenings = false;
        }

        /// <summary>
        /// Deferred slab work in fixed order: slab edges from the current decks, then openings,
        /// then modifier decks, and the id mapping is stored last. Because edges are computed
        /// before UpdateSlabModifiers, modifier decks rebuilt in this call are not part of this
        /// call's edge calculation.
        /// </summary>
        private void PostProcessSlabs()
        {
            if (m_UpdateSlabEdges) {
                UpdateSlabEdges();
            }

            if (m_UpdateSlabOpenings) {
                UpdateSlabOpenings();
            }

            if (m_SlabModifierUpdate.Count > 0) {
                UpdateSlabModifiers();
            }

            // Persists every mapping change of the run, including those from ModifySlab and
            // RemoveSlabById.
            m_IdMapping.StoreMapping();
        }

        /// <summary>
        /// Groups the ISM openings of every mapped slab by the RSS story of its deck. The shadow
        /// model is searched when it exists, otherwise the main model; decks without a mapping, or
        /// whose ISM slab cannot be found, are skipped. Two slabs on one story add their openings
        /// to the same list.
        /// </summary>
        Dictionary<IStory, List<IIsmSurfaceMemberOpening>> CollectAllSlabOpenings()
        {
            List<DeckWrapper> decks = RssData.Model.GetDeckList();

            IIsmModel model = m_IsmData.Model.ShadowModel != null ?
                m_IsmData.Model.ShadowModel : m_IsmData.Model;

            Dictionary<IStory, List<IIsmSurfaceMemberOpening>> res =
                new Dictionary<IStory, List<IIsmSurfaceMemberOpening>>();
            foreach (DeckWrapper rssDeck in decks) {
                string id = m_IdMapping.GetIsmId(rssDeck.Element.lUID);
                if(id == null) {
                    continue;
                }

                IIsmSurfaceMember ismSlab = model.FindSurfaceMember(id);
                if(ismSlab == null) {
                    continue;
                }

                if(!res.ContainsKey(rssDeck.Story)) {
                    res.Add(rssDeck.Story, new List<IIsmSurfaceMemberOpening>());
                }
                res[rssDeck.Story].AddRange(ismSlab.Openings);
            }
            return res;
        }

        /// <summary>
        /// Pairs each queued slab with its RSS deck. The deck list is read fresh, so decks added
        /// earlier in this run are found; slabs without a mapping (lUID -1) or whose deck no longer
        /// exists are left out.
        /// </summary>
        Dictionary<IIsmSurfaceMember, DeckWrapper> GetUpdatedSlabMap()
        {
            List<DeckWrapper> decks = RssData.Model.GetDeckList();

            Dictionary<IIsmSurfaceMember, DeckWrapper> res =
                new Dictionary<IIsmSurfaceMember, DeckWrapper>();
            foreach (IIsmSurfaceMember ismSlab in m_SlabModifierUpdate.Keys) {
                int lUID = m_IdMapping.GetlUID(ismSlab.Id);
                if (lUID == -1) {
                    continue;
                }

                DeckWrapper rssDeck = decks.Find((x) => { return x.Element.lUID == lUID; });
                if (rssDeck == null) {
                    continue;
                }

                res.Add(ismSlab, rssDeck);
            }

            return res;
        }

        /// <summary>
        /// Decides whether a modifier becomes a drop cap: only when the slab is suspended, exactly
        /// one of the columns collected from the slab's nodes lies inside or on the modifier's plan
        /// outline, and the modifier's Use is REMOVE, a missing Use counting as ADD. ismColumn is
        /// set to the single column found even when the Use test then fails, and with two columns
        /// inside the method returns false early.
        /// </summary>
        bool IsDropCap(IIsmSurfaceMemberModifier ismModifier, out IIsmCurveMember ismColumn)
        {
            ismColumn = null;
            IIsmSurfaceMember ismSurface = ismModifier.SurfaceMember;
            if (IsmSurfaceMemberUse.SUSPENDED !=
                    (ismSurface.Use ?? IsmSurfaceMemberUse.UNDEFINED))
            {
                return false;
            }

            List<IIsmNode> nodes = new List<IIsmNode>(ismSurface.Nodes);
            Dictionary<IIsmCurveMember, DPoint2d> columns = 
                new Dictionary<IIsmCurveMember,DPoint2d>();
            // For each slab node the first column not yet recorded is stored with that node's plan
            // position; the break allows at most one new column per node, and a column meeting
            // several nodes keeps the first node's position.
            foreach(IIsmNode node in nodes) {
                foreach(IIsmMember mem in node.Members) {
                    IIsmCurveMember curMem = mem as IIsmCurveMember;
                    if(null == curMem) {
                        continue;
                    }

                    if(IsmCurveMemberUse.COLUMN == 
                            (curMem.Use ?? IsmCurveMemberUse.UNDEFINED) &&
                        !columns.ContainsKey(curMem))
                    {
                        columns.Add(curMem, 
                            node.Location.ToPoint2D().ToPoint2D());
                        break;
                    }
                }
            }

            if (columns.Count == 0) {
                return false;
            }

            List<IIsmPoint3D> pts =
                new List<IIsmPoint3D>(ismModifier.Boundary.ControlPoints());
            List<DPoint2d> box = PolygonUtils.GetHorizontalProjection(PolygonUtils.ToPoint3d(pts));
            ismColumn = null;
            foreach (KeyValuePair<IIsmCurveMember, DPoint2d> pair in columns) {
                // PointInPolygon2d answering -1 means outside; any other answer counts as inside
                // or on the outline.
                if (PolygonUtils.PointInPolygon2d(box, pair.Value, 
                    Constants.DOUBLE_ROUND_TOLERANCE) == -1)
                {
                    continue;
                }

                if (ismColumn == null) {
                    ismColumn = pair.Key;
                } else {
                    return false;
                }
            }

            return 
                 IsmSurfaceMemberModifierUse.REMOVE ==
                    (ismModifier.Use ?? IsmSurfaceMemberModifierUse.ADD);
        }

        /// <summary>
        /// Rebuilds modifier decks per queued slab: the story's floor type is isolated, every
        /// existing modifier deck of the slab's deck is removed, and all modifiers the ISM slab has
        /// now are added again. Rebuilding the whole set is why add, modify and remove of a
        /// modifier all just queue the slab.
        /// </summary>
        void UpdateSlabModifiers()
        {
            Dictionary<IIsmSurfaceMember, DeckWrapper> decks = GetUpdatedSlabMap();
            foreach (KeyValuePair<IIsmSurfaceMember, DeckWrapper> pair in decks) {
                IIsmSurfaceMember ismSlab = pair.Key;
                DeckWrapper rssDeck = pair.Value;

                rssDeck.Story.IsolateFloorType();
                // Removing the old modifier decks first keeps the re-add from doubling them.
                rssDeck.Modifiers.ForEach((x) => { x.Remove();});
                AddModifiers(rssDeck, ismSlab.Modifiers);
            }
        }

        /// <summary>
        /// Creates one RSS deck per modifier that has a boundary. The deck property follows the
        /// modifier's material, or the slab's when the modifier has none, with the default deck as
        /// fallback. A drop cap is attached to the RSS column on the deck's story; if no such
        /// column is found the modifier is added as a plain deck. These decks get no entry in the
        /// id mapping.
        /// </summary>
        void AddModifiers(DeckWrapper rssDeck, IEnumerable<IIsmSurfaceMemberModifier> ismModifiers)
        {
            foreach (IIsmSurfaceMemberModifier mod in ismModifiers) {
                int rssDeckPropId = GetDeckPropId(mod);
                if (rssDeckPropId == -1) {
                    rssDeckPropId = GetDefaultDeckPropId();
                }

                // Moves the modifier to its bottom face before its boundary is read; this also
                // happens for a modifier without a boundary.
                mod.SetPlacementSurfaceAndAdjustOffset(IsmPlacementSurface.BOTTOM);
                // Create solid slab
                if (mod.Boundary != null) {
                    List<IIsmPoint3D> boundary =
                        (List<IIsmPoint3D>)Shifted(mod.Boundary).ControlPoints();
                    IIsmCurveMember ismColumn = null;
                    int rssColumnId = -1;
                    bool isDropCap = IsDropCap(mod, out ismColumn);
                    if (isDropCap && ismColumn != null) {
                        var rssColumns = RssData.Model.FindColumnsById(ismColumn.Id);
                        // A column can have one RSS element per story; only the one on the deck's
                        // story carries this drop cap.
                        var col = rssColumns.Find((x) => { return x.Story.lUID == rssDeck.Story.lUID; });
                        if (col != null) {
                            rssColumnId = col.Element.lUID;
                        }
                    }

                    IDeck rssDeckNew = AddSlab(boundary, rssDeck.Story, rssDeckPropId, rssColumnId);
                    // Set properties
                    SetProperties(rssDeckNew, mod);
                }
            }
        }

        /// <summary>
        /// Replaces the slab openings of each story that has a mapped deck: the story's list is
        /// cleared and every ISM opening boundary collected for it is added. Stories with no mapped
        /// deck keep their openings.
        /// </summary>
        void UpdateSlabOpenings()
        {
            Dictionary<IStory, List<IIsmSurfaceMemberOpening>> allOpenings =
                CollectAllSlabOpenings();

            foreach (KeyValuePair<IStory, List<IIsmSurfaceMemberOpening>> pair
                in allOpenings) {
                IStory rssStory = pair.Key;
                List<IIsmSurfaceMemberOpening> openings = pair.Value;

                rssStory.ClearSlabOpenings();
                openings.ForEach((x) => { rssStory.AddToSlabOpenings(x.Boundary); });
            }
        }

        /// <summary>
        /// Recomputes each story's slab edge as the union of its deck outlines. Before the union,
        /// PutPolygonPointsOnGrid and PutPolygonPointsOnLineSegments adjust each deck polygon
        /// against the story's other deck polygons, both given 0.1. Clipper then unions the
        /// polygons, and only the outer ring of each result polygon is written, so holes inside a
        /// union are not stored as slab edges.
        /// </summary>
        void UpdateSlabEdges()
        {
            // get stories in the model
            IStories rssStories = RssData.Model.GetStories();
            List<DeckWrapper> decks = RssData.Model.GetDeckList();

            // Clipper is used for merging slab polgons into one
            ClipperLib.Clipper merger = new ClipperLib.Clipper();

            for (int i = 0; i < rssStories.GetCount(); ++i) {
                IStory currStory = rssStories.GetAt(i);

                currStory.GetSlabEdgePolygons();

                // take the slabs of the current story
                List<DeckWrapper> currDecks = decks.FindAll(
                    (x) => { return x.Story.lUID == currStory.lUID; });

                // calculate points of deck polygons
                List<DPoint2d>[] polys = new List<DPoint2d>[currDecks.Count];
                // pointsAll is shared by all decks of the story and grows as each deck's polygon
                // is processed.
                List<DPoint2d> pointsAll = new List<DPoint2d>();
                for (int j = 0; j < currDecks.Count; j++) {
                    polys[j] = currDecks[j].Get2DPolygon();

                    // find other points on the other polygons on the grid
                    PolygonUtils.PutPolygonPointsOnGrid(
                        0.1, polys[j], pointsAll);
                }

                // add other polygon points to the deck and put them to the clipper
                for (int j = 0; j < polys.Length; j++) {

                    // insert points which are on the line segments into the polygon
                    PolygonUtils.PutPolygonPointsOnLineSegments(
                        0.1, polys, j);

                    // All decks of the story go in as subject polygons, so the union merges them
                    // with each other.
                    merger.AddPolygon(
                        PolygonUtils.PolygonToClipperPoly2d(polys[j]),
                        ClipperLib.PolyType.ptSubject);
                }

                // get the union of the polygons
                List<ClipperLib.ExPolygon> solution = new List<ClipperLib.ExPolygon>();
                merger.Execute(ClipperLib.ClipType.ctUnion, solution);
                // The merger is reused across stories, so it is cleared right after the union to
                // keep one story's polygons out of the next.
                merger.Clear();

                // set the new slab edge polygon
                currStory.ClearSlabEdges();
                foreach (ClipperLib.ExPolygon poly in solution) {
                    currStory.AddToSlabEdges(
                        PolygonUtils.ClipperPolyToPolygon2d(
                        poly.outer));
                }
            }
        }

        #region SlabPropertyHelpers

        /// <summary>
        /// A modifier's own material overrides the slab material; modifiers are matched without a
        /// name.
        /// </summary>
        private int GetDeckPropId(IIsmSurfaceMemberModifier ismModifier)
        {
            IIsmSurfaceMemberMaterial ismMaterial =
                ismModifier.SurfaceMember.Material;
            if(ismModifier.Material != null) {
                ismMaterial = ismModifier.Material;
            }
            return GetDeckPropId(ismModifier, ismMaterial, string.Empty);
        }

        /// <summary>
        /// Slabs pass their ISM name so a concrete slab property can be matched by it.
        /// </summary>
        private int GetDeckPropId(IIsmSurfaceMember ismMember, string name)
        {
            return GetDeckPropId(ismMember, ismMember.Material, name);
        }

        /// <summary>
        /// Maps a material and thickness to an RSS deck property id, or -1. Composite decks are
        /// looked up by the net slab thickness above the deck, table steel decks by the deck alone,
        /// and concrete by name, material and average thickness. A null or other material gives -1,
        /// as does a lookup that finds nothing; a missing average thickness counts as 0.
        /// </summary>
        private int GetDeckPropId(IIsmSurfaceMemberRegion ismMember,
            IIsmSurfaceMemberMaterial material, string name)
        {
            bool isCompDeck = material is IIsmCompositeDeck;
            bool isTableSteelDeck = material is IIsmTableSteelDeck;
            bool isConcrete = material is IIsmConcrete;

            bool isUnknown = !isCompDeck && !isConcrete && !isTableSteelDeck;
            if (isUnknown) {
                return -1;
            }

            if (isCompDeck) {
                double averageThickness = ismMember.AverageThickness ?? 0;
                double deckDepth = material.GetDeckDepth();
                // Example: an average thickness of 6.5 over a deck depth of 3 gives a net
                // thickness of 3.5.
                double dNetThickness = averageThickness - deckDepth;
                ICompDeckProp rssCompDeckProp = m_SlabMappings.GetCompositeDeck(
                    material as IIsmCompositeDeck, dNetThickness);
                if (rssCompDeckProp != null) {
                    return rssCompDeckProp.lUID;
                }
            }

            if (isTableSteelDeck) {
                INonCompDeckProp noncompDeckProp = m_SlabMappings.GetNoncompositeDeck(
                    material as IIsmTableSteelDeck);
                if(noncompDeckProp != null) {
                    return noncompDeckProp.lUID;
                }
            }

            if (isConcrete) {
                double averageThickness = ismMember.AverageThickness ?? 0;
                IConcSlabProp rssSlabProp = m_SlabMappings.GetConcreteSlab(
                    name, material as IIsmConcrete, averageThickness);
                if (rssSlabProp != null) {
                    return rssSlabProp.lUID;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns a fallback noncomposite deck property, cached after the first call. An existing
        /// property is reused when its label contains "Default deck ISM" in any letter case and its
        /// self weight, effective thickness, Poisson's ratio and elastic modulus are all zero;
        /// otherwise a new one is created under a name no existing noncomposite deck uses.
        /// </summary>
        private int GetDefaultDeckPropId()
        {
            if (-1 != m_DefaultDeckPropId) {
                return m_DefaultDeckPropId;
            }

            // find(create) a default noncomposite steel deck property
            INonCompDeckProps rssNoncompDeckProps =
                m_RssData.Model.GetNonCompDeckProps();

            const string pattern = "Default deck ISM";
            for (int idx = 0; idx < rssNoncompDeckProps.GetCount(); ++idx)
            {
                INonCompDeckProp noncompProp = rssNoncompDeckProps.GetAt(idx);

                bool isOperative = noncompProp.strLabel.IndexOf(pattern,
                    StringComparison.OrdinalIgnoreCase) != -1;
                if (isOperative && DeckPropertiesEqualZero(noncompProp))
                {
                    m_DefaultDeckPropId = noncompProp.lUID;
                    return noncompProp.lUID;
                }
            }

            int cnt = 0;
            string name = pattern;
            HashSet<string> existingNames =
                new HashSet<string>(m_RssData.Model.GetNoncompDeckNamesList(),
                    StringComparer.OrdinalIgnoreCase);
            // Appends 1, 2, ... until the name is unused, comparing case-insensitively. Example:
            // with "Default deck ISM" and "default deck ism 1" taken, the new property is named
            // "Default deck ISM 2".
            while (existingNames.Contains(name))
            {
                ++cnt;
                name = string.Format(pattern + " {0}", cnt);
            }

            INonCompDeckProp newNoncompDeck = rssNoncompDeckProps.Add(name);
            m_DefaultDeckPropId = newNoncompDeck.lUID;
            return newNoncompDeck.lUID;
        }

        /// <summary>
        /// True only when all four checked values are zero by DoubleEqualsZero; any nonzero value
        /// means the property is not taken as the default.
        /// </summary>
        private bool DeckPropertiesEqualZero(INonCompDeckProp noncompProp)
        {
            if (!noncompProp.dSelfWeight.DoubleEqualsZero()) {
                return false;
            }
            if (!noncompProp.dEffectiveThickness.DoubleEqualsZero()) {
                return false;
            }
            if (!noncompProp.dPoissonsRatio.DoubleEqualsZero()) {
                return false;
            }
            if (!noncompProp.dElasticModulus.DoubleEqualsZero()) {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Plain deck without a drop-cap column.
        /// </summary>
        private IDeck AddSlab(IList<IIsmPoint3D> boundary, IStory rssStory, int rssDeckPropId)
        {
            return AddSlab(boundary, rssStory, rssDeckPropId, -1);
        }

        /// <summary>
        /// Adds a deck to the story's floor type, as a drop cap on columnId when one is given. The
        /// deck is created with as many points as the boundary, then all its points are deleted and
        /// written again from the boundary with their Z values, so the deck takes exactly the given
        /// polygon. Both callers isolate the floor type before calling.
        /// </summary>
        private IDeck AddSlab(IList<IIsmPoint3D> boundary, IStory rssStory,
            int rssDeckPropId, int columnId)
        {
            IFloorType rssFloorType = rssStory.GetFloorType();
            IDecks rssDecks = rssFloorType.GetDecks();
            IDeck rssDeckNew = columnId != -1 ?
                rssDecks.AddDropCap(rssDeckPropId, boundary.Count, columnId) :
                rssDecks.Add(rssDeckPropId, boundary.Count);

            // Remove all polygon points and add
            IPoints rssPoints = rssDeckNew.GetPoints();
            int cnt = rssPoints.GetCount();
            // Deleting index 0 cnt times empties the list, since each delete shifts the rest down.
            for (int idx = 0; idx < cnt; ++idx) {
                rssPoints.Delete(0);
            }
            rssDeckNew.SetPoints(rssPoints);

            foreach (IIsmPoint3D pt in boundary) {
                rssPoints.Add2(pt.X, pt.Y, pt.Z);
            }
            rssDeckNew.SetPoints(rssPoints);

            return rssDeckNew;
        }

        /// <summary>
        /// Sets the slab action and span angle. Composite and table steel decks default to one-way
        /// and everything else to two-way; an explicit ONE_WAY_PRIMARY or TWO_WAY bending behaviour
        /// overrides that, and any other value keeps the default. The angle is derived from the
        /// r-axis orientation.
        /// </summary>
        private void SetProperties(IDeck rssDeck, IIsmSurfaceMemberRegion ismSlab)
        {
            // Set slab action according to ism model data
            rssDeck.eSlabAction = (ismSlab.Material is IIsmCompositeDeck ||
                ismSlab.Material is IIsmTableSteelDeck) ?
                ESlabActions.eONE_WAY : ESlabActions.eTWO_WAY;
            // ... but try to set a more specific action
            if (ismSlab.BendingBehavior.HasValue) {
                IsmSurfaceMemberBendingBehavior behaviour =
                    ismSlab.BendingBehavior.Value;
                switch (behaviour) {
                    case IsmSurfaceMemberBendingBehavior.ONE_WAY_PRIMARY:
                        rssDeck.eSlabAction = ESlabActions.eONE_WAY;
                        break;
                    case IsmSurfaceMemberBendingBehavior.TWO_WAY:
                        rssDeck.eSlabAction = ESlabActions.eTWO_WAY;
                        break;
                    default:
                        break;
                }
            }

            // Convert r-axis orientation specified as a point on xy-plane into an angle in radians
            rssDeck.dAngle = GeometryUtils.GetRotationAngle(ismSlab.RAxisOrientation);
        }

        /// <summary>
        /// Creates the RSS deck for a suspended slab. Errors stop the import in this order: no
        /// boundary, non-planar boundary, set but non-uniform thickness. The member is moved to its
        /// bottom face, the deck property is resolved with fallbacks, the deck goes on the story
        /// nearest the first boundary point, and the new lUID is linked to the ISM id before the
        /// edge and opening flags are raised.
        /// </summary>
        private void AddSlab(IIsmSurfaceMember ismSurfaceMember)
        {
            // Copy properties to internals
            ismSurfaceMember.CopyAllShadowProperties();

            // Check if polygon is defined.
            if (ismSurfaceMember.Boundary == null) {
                StatusReportMethods.ReportError(TaskContext.CurrentTask,
                    StringTable.ids_ErrCannotImportSlabBoundaryIsNotSet,
                    ismSurfaceMember);
                // Nothing to do.
                return;
            }

            // Try to create the slab - check error conditions first
            // Check if the polygon is planar.
            if (!ismSurfaceMember.Boundary.IsPlanar(Constants.DOUBLE_ROUND_TOLERANCE)) {
                StatusReportMethods.ReportError(TaskContext.CurrentTask,
                    StringTable.ids_ErrCannotImportSlabBoundaryIsNotPlanar,
                    ismSurfaceMember);
                return;
            }

            // Check that thickness is uniform
            if (ismSurfaceMember.AverageThickness.HasValue
                && !ismSurfaceMember.HasUniformThickness) {
                StatusReportMethods.
                    ReportError(TaskContext.CurrentTask,
                    StringTable.ids_ErrCannotImportSlabNonUniformThickness,
                    ismSurfaceMember);
                return;
            }

            ismSurfaceMember.SetPlacementSurfaceAndAdjustAll(IsmPlacementSurface.BOTTOM);

            List<IIsmPoint3D> boundary =
                (List<IIsmPoint3D>)Shifted(ismSurfaceMember.Boundary).ControlPoints();

            // Get RSS-Deck
            int rssDeckPropId = GetDeckPropId(
                ismSurfaceMember, ismSurfaceMember.Name);
            if (-1 == rssDeckPropId) {
                string description;
                // On modify, a slab whose new material has no mapping keeps its previous deck
                // property. The saved value is the modified slab's own (ModifySlab sets or clears
                // it first); it is used once and reset.
                if (-1 != m_DeckPropIdBeforeUpdate)
                {
                    rssDeckPropId = m_DeckPropIdBeforeUpdate;
                    description = StringTable.ids_WrnNoMappingFoundDeckDataNotUpdated;
                    m_DeckPropIdBeforeUpdate = -1;
                }
                else {
                    rssDeckPropId = GetDefaultDeckPropId();
                    description = StringTable.ids_WrnDefaultDeckUsed;
                    // The warning names the cause: no ISM material, a composite deck without its
                    // steel deck, or a material type that has no mapping; a recognised material
                    // that only failed to match keeps the plain default-deck message.
                    IIsmSurfaceMemberMaterial material = ismSurfaceMember.Material;
                    bool isCompDeck = material is IIsmCompositeDeck;
                    bool isTableSteelDeck = material is IIsmTableSteelDeck;
                    bool isConcrete = material is IIsmConcrete;

                    if (material == null) {
                        description = StringTable.ids_WrnDefaultDeckUsedIsmMaterialUndefined;
                    }
                    else if (isCompDeck && (material as IIsmCompositeDeck).SteelDeck == null)
                    {
                        description = StringTable.ids_WrnDefaultDeckUsedSteelDeckUndefined;
                    }
                    else if (!isCompDeck && !isTableSteelDeck && !isConcrete) {
                        description = StringTable.ids_WrnDefaultDeckUsedIsmMaterialUndefined;
                    }
                }

                StatusReportMethods.
                    ReportWarning(TaskContext.CurrentTask, description, ismSurfaceMember);
            }

            // Determine the story
            IStory rssStory =
                RssData.Model.GetClosestStory(boundary[0].Z);
            rssStory.EnsureFloorTypeIsolation();

            IDeck rssDeckNew = AddSlab(boundary, rssStory, rssDeckPropId);

            // Set properties
            SetProperties(rssDeckNew, ismSurfaceMember);

            // Add elem map entry
            m_IdMapping.SetIsmId(rssDeckNew.lUID, ismSurfaceMember.Id);

            m_UpdateSlabEdges = true;
            m_UpdateSlabOpenings = true;
        }

        /// <summary>
        /// Replaces a slab's deck with one built from current ISM data. The old deck's property id
        /// is saved before removal so AddSlab can keep it when the new material has no mapping;
        /// removal deletes the old mapping entry, and AddSlab links the new lUID.
        /// </summary>
        private void ModifySlab(IIsmSurfaceMember ismSurfaceMember)
        {
            int lUID = m_IdMapping.GetlUID(ismSurfaceMember.Id);
            // A value saved for an earlier slab and left unused is cleared, so it serves no other slab.
            m_DeckPropIdBeforeUpdate = -1;
            if (-1 != lUID) {
                // GetDeck is called with the mapped lUID, so a deck must exist for every mapped id
                // reaching this line.
                m_DeckPropIdBeforeUpdate = m_RssData.Model.GetDeck(lUID).lPropID;
            }
            RemoveSlab(ismSurfaceMember);
            AddSlab(ismSurfaceMember);

            m_UpdateSlabEdges = true;
            m_UpdateSlabOpenings = true;
        }

        private void RemoveSlab(IIsmSurfaceMember ismSurfaceMember)
        {
            RemoveSlabById(ismSurfaceMember.Id);
        }

        /// <summary>
        /// Removes the deck linked to an ISM id. Both the mapping and the PreProcess snapshot must
        /// know the deck, otherwise false is returned and nothing changes; on success the mapping
        /// entry, the deck and the snapshot entry are removed and the edge and opening flags are
        /// raised.
        /// </summary>
        private bool RemoveSlabById(string ismId)
        {
            int lUID = m_IdMapping.GetlUID(ismId);
            if (lUID == -1) {
                // No element with given id found.
                return false;
            }

            List<DeckWrapper> rssDecks = m_DecksInTheModel.FindAll(
                (x) => { return x.Element.lUID == lUID; });
            if (rssDecks.Count == 0) {
                return false;
            }

            DeckWrapper rssDeck = rssDecks[0];
            m_IdMapping.RemoveIsmId(lUID);
            rssDeck.Remove();
            m_DecksInTheModel.Remove(rssDeck);

            m_UpdateSlabEdges = true;
            m_UpdateSlabOpenings = true;
            return true;
        }

        /// <summary>
        /// Queues the modifier's slab once; later calls for the same slab are ignored.
        /// </summary>
        private void QueueModifierForUpdate(IIsmSurfaceMemberModifier ismModifier)
        {
            if (!m_SlabModifierUpdate.ContainsKey(ismModifier.SurfaceMember)) {
                m_SlabModifierUpdate.Add(ismModifier.SurfaceMember, true);
            }
        }

        private void AddSlabModifier(IIsmSurfaceMemberModifier ismModifier)
        {
            QueueModifierForUpdate(ismModifier);
        }

        private void RemoveSlabModifier(IIsmSurfaceMemberModifier ismModifier)
        {
            QueueModifierForUpdate(ismModifier);
        }

        private void ModifySlabModifier(IIsmSurfaceMemberModifier ismModifier)
        {
            QueueModifierForUpdate(ismModifier);
        }
        #endregion

        #region SlabOpenings
        /// <summary>
        /// Slab openings are not edited one by one; the flag makes UpdateSlabOpenings rewrite every
        /// opening of each mapped story in PostProcessSlabs.
        /// </summary>
        private void AddSlabOpening(IIsmSurfaceMemberOpening ismOpenings)
        {
            // QueueForUpdate
            m_UpdateSlabOpenings = true;
        }

        /// <summary>
        /// Removal is covered by the same story-wide rewrite.
        /// </summary>
        private void RemoveSlabOpening(IIsmSurfaceMemberOpening ismOpenings)
        {
            m_UpdateSlabOpenings = true;
        }

        /// <summary>
        /// Changes are covered by the same story-wide rewrite.
        /// </summary>
        private void ModifySlabOpening(IIsmSurfaceMemberOpening ismOpenings)
        {
            m_UpdateSlabOpenings = true;
        }
        #endregion

        #region Wall

        #region Framing Methods
        /// <summary>
        /// Maps the ISM load resistance to the framing type of the wall's layout object: vertical
        /// with perpendicular gives shear wall, vertical only gives curtain wall, and both lateral
        /// values give steel stud framed. An unset value warns and also uses steel stud framed.
        /// AddWallOpenings adds openings only to steel stud framed walls, so this choice decides
        /// whether a wall keeps its openings.
        /// </summary>
        void SetWallLoadResistance(IIsmSurfaceMember ismSurface, RAMDATAACCESSLib.IWall rssWall)
        {
            ILayoutWall rssLayoutWall = RssData.Model.GetLayoutWall(rssWall.lUID);

            if (!ismSurface.LoadResistance.HasValue) {
                StatusReportMethods.
                    ReportWarning(TaskContext.CurrentTask,
                    StringTable.ids_WrnLoadResistanceNotSetLateralDefault, ismSurface);
                rssLayoutWall.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.eFRM_STEELSTUDFRAMED;
                return;
            }

            switch (ismSurface.LoadResistance.Value)
            {

                case IsmLoadResistance.VERTICAL_AND_THEIR_PERPENDICULAR:
                    rssLayoutWall.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.eFRM_SHEARWALL;
                    break;
                case IsmLoadResistance.VERTICAL_ONLY:
                    rssLayoutWall.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.eFRM_CURTAINWALL;
                    break;
                case IsmLoadResistance.LATERAL_ONLY:
                    rssLayoutWall.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.eFRM_STEELSTUDFRAMED;
                    break;
                case IsmLoadResistance.LATERAL_AND_THEIR_PERPENDICULAR:
                    rssLayoutWall.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.eFRM_STEELSTUDFRAMED;
                    break;
            }
        }
        #endregion

        #region Wallsegmentation

        /// <summary>
        /// Orders a vertical pair so pt0 is the lower point; equal heights keep the order.
        /// </summary>
        private static void PointBottomUp(ref IIsmPoint3D pt0, ref IIsmPoint3D pt1)
        {
            if (pt0.Z > pt1.Z) {
                IIsmPoint3D cache = pt0;
                pt0 = pt1;
                pt1 = cache;
            }
        }

        /// <summary>
        /// Splits a four-point wall boundary into two vertical edges. Point 0 is paired with the
        /// point at the same plan position but a different height; the two points left must also
        /// share a plan position and differ in height. Output is bottom0, top0, bottom1, top1. More
        /// than four points returns false, and the passed list loses the two points of the first
        /// edge. Example: (0,0,0),(10,0,0),(10,0,3),(0,0,3) gives
        /// (0,0,0),(0,0,3),(10,0,0),(10,0,3).
        /// </summary>
        public static bool GetWallPoints(List<IIsmPoint3D> ismBoundary, out IIsmPoint3D[] points)
        {
            points = null;
            // reject if more than 4 unique points are given
            if (ismBoundary.Count > 4) {
                return false;
            }

            points = new IIsmPoint3D[4];

            IIsmPoint3D ptBot0 = ismBoundary[0];
            ismBoundary.Remove(ptBot0);
            IIsmPoint3D ptUp0 = ismBoundary.Find(
                (obj) => {
                return (Math.Abs(obj.X - ptBot0.X) < Constants.DOUBLE_ROUND_TOLERANCE &&
                    Math.Abs(obj.Y - ptBot0.Y) < Constants.DOUBLE_ROUND_TOLERANCE &&
                    Math.Abs(obj.Z - ptBot0.Z) > Constants.DOUBLE_ROUND_TOLERANCE);});

            if (ptUp0 == null) {
                return false;
            }

            ismBoundary.Remove(ptUp0);
            IIsmPoint3D ptBot1 = ismBoundary[0];
            IIsmPoint3D ptUp1 = ismBoundary[1];
            // check if points 0 and 1 create a vertical segment
            bool areVertical = Math.Abs(ptBot1.X - ptUp1.X) < Constants.DOUBLE_ROUND_TOLERANCE &&
                    Math.Abs(ptBot1.Y - ptUp1.Y) < Constants.DOUBLE_ROUND_TOLERANCE &&
                    Math.Abs(ptBot1.Z - ptUp1.Z) > Constants.DOUBLE_ROUND_TOLERANCE;
            if (!areVertical) {
                return false;
            }

            PointBottomUp(ref ptBot0, ref ptUp0);
            PointBottomUp(ref ptBot1, ref ptUp1);
            points = new IIsmPoint3D[] { ptBot0, ptUp0, ptBot1, ptUp1 };

            return true;
        }

        /// <summary>
        /// Fits a four-corner outline around a wall boundary and returns eight numbers: left X,
        /// right X, the plan Y at each of those ends, then bottom and top Z at the left end and
        /// bottom and top Z at the right end. A sloped boundary edge can give a sloped top or
        /// bottom; without one the bottom is the lowest Z and the top the highest. isWithOpenings
        /// is set when the boundary has more than four points.
        /// </summary>
        public static double[] GetWallOutlinePoints(List<IIsmPoint3D> ismBoundary, out bool isWithOpenings)
        {
            isWithOpenings = ismBoundary.Count > 4;

            // get rss wall boundary values
            double leftX = ismBoundary[0].X;
            double topY = ismBoundary[0].Y;
            double rightX = ismBoundary[0].X;
            double botY = ismBoundary[0].Y;
            double minZ = ismBoundary[0].Z;
            double maxZ = ismBoundary[0].Z;

            double leftBottomZ = 0;
            double rightBottomZ = 0;
            double leftTopZ = 0;
            double rightTopZ = 0;

            IIsmPoint3D leftPoint = ismBoundary[0];
            // search boundary base coordinates and the left ordinates of the boundary
            foreach (IIsmPoint3D pt in ismBoundary) {
                if (pt.X < leftX) {
                    leftX = pt.X;
                    leftPoint = pt;
                }
                if (pt.X > rightX) {
                    rightX = pt.X;
                }
                if (pt.Y < topY) {
                    topY = pt.Y;
                }
                if (pt.Y > botY) {
                    botY = pt.Y;
                }
                if (pt.Z < minZ) {
                    minZ = pt.Z;
                }
                if(pt.Z > maxZ) {
                    maxZ = pt.Z;
                }
            }


            // search the top and the bottom edge of the wall outline
            bool isVertical = MathUtils.DoubleEquals(leftX, rightX);
            bool isTopFound = false;
            bool isBottomFound = false;
            // Each edge is tested as a candidate top or bottom line; edges with equal end heights
            // and vertical edges are skipped, so only sloped edges take part.
            for (int i = 0; i < ismBoundary.Count; i++) {
                IIsmPoint3D beginPt = ismBoundary[i - 1 < 0 ? ismBoundary.Count - 1 : i - 1];
                IIsmPoint3D endPt = ismBoundary[i];

                if (MathUtils.DoubleEquals(beginPt.Z, endPt.Z)) {
                    continue;
                }

                if (MathUtils.DoubleEquals(beginPt.X, endPt.X) &&
                    MathUtils.DoubleEquals(beginPt.Y, endPt.Y)) {
                    continue;
                }
                if (!MathUtils.DoubleEquals(beginPt.X, endPt.X)) {
                    // Extends the edge's line to the wall's left and right X, giving its height at
                    // both ends.
                    double leftCheckZ = ((endPt.Z - beginPt.Z) / (endPt.X - beginPt.X)) * (leftX - endPt.X) + endPt.Z;
                    double rightCheckZ = ((endPt.Z - beginPt.Z) / (endPt.X - beginPt.X)) * (rightX - endPt.X) + endPt.Z;
                    bool isTop = true;
                    bool isBottom = true;

                    // The line is a top when no boundary point lies above it and a bottom when
                    // none lies below, within DOUBLE_ROUND_TOLERANCE. Example: for boundary
                    // (0,0,0),(10,0,0),(10,0,5),(0,0,3), the edge from (10,0,5) to (0,0,3) gives
                    // heights 3 and 5 with no point above it, so leftTopZ is 3 and rightTopZ 5,
                    // while the bottom falls back to minZ 0.
                    foreach (IIsmPoint3D oneEdge in ismBoundary) {
                        double linearZ = ((rightCheckZ - leftCheckZ) / (rightX - leftX)) * (oneEdge.X - rightX) + rightCheckZ;
                        if (!MathUtils.DoubleEquals(linearZ, oneEdge.Z, Constants.DOUBLE_ROUND_TOLERANCE) && linearZ < oneEdge.Z) {
                            isTop = false;
                        }

                        if (!MathUtils.DoubleEquals(linearZ, oneEdge.Z, Constants.DOUBLE_ROUND_TOLERANCE) && linearZ > oneEdge.Z) {
                            isBottom = false;
                        }
                    }

                    if (isTop) {
                        isTopFound = true;
                        leftTopZ = leftCheckZ;
                        rightTopZ = rightCheckZ;
                    }

                    if (isBottom) {
                        isBottomFound = true;
                        leftBottomZ = leftCheckZ;
                        rightBottomZ = rightCheckZ;
                    }
                } else {
                    // Edge with constant X: the same test runs over Y, with the smallest Y as the
                    // left end and the largest as the right end.
                    double leftCheckZ = ((endPt.Z - beginPt.Z) / (endPt.Y - beginPt.Y)) * (topY - endPt.Y) + endPt.Z;
                    double rightCheckZ = ((endPt.Z - beginPt.Z) / (endPt.Y - beginPt.Y)) * (botY - endPt.Y) + endPt.Z;
                    bool isTop = true;
                    bool isBottom = true;

                    foreach (IIsmPoint3D oneEdge in ismBoundary) {
                        double linearZ = ((rightCheckZ - leftCheckZ) / (botY - topY)) * (oneEdge.Y - botY) + rightCheckZ;
                        if (!MathUtils.DoubleEquals(linearZ, oneEdge.Z, Constants.DOUBLE_ROUND_TOLERANCE) && linearZ < oneEdge.Z) {
                            isTop = false;
                        }

                        if (!MathUtils.DoubleEquals(linearZ, oneEdge.Z, Constants.DOUBLE_ROUND_TOLERANCE) && linearZ > oneEdge.Z) {
                            isBottom = false;
                        }
                    }

                    if (isTop) {
                        isTopFound = true;
                        leftTopZ = leftCheckZ;
                        rightTopZ = rightCheckZ;
                    }

                    if (isBottom) {
                        isBottomFound = true;
                        leftBottomZ = leftCheckZ;
                        rightBottomZ = rightCheckZ;
                    }
                }
            }

            if (!isBottomFound) {
                leftBottomZ = minZ;
                rightBottomZ = minZ;
            }

            if (!isTopFound) {
                leftTopZ = maxZ;
                rightTopZ = maxZ;
            }

            // A wall not along constant X whose leftmost point is not at the smallest Y runs with
            // falling Y, so the left end gets the largest Y; a wall from (0,10) to (10,0) yields
            // values starting 0, 10, 10, 0.
            if (!isVertical && !MathUtils.DoubleEquals(leftPoint.Y, topY)) {
                return new double[] { leftX, rightX,
                    botY, topY, 
                    leftBottomZ, leftTopZ,
                    rightBottomZ, rightTopZ };
            }
            

            return new double[] { leftX, rightX, 
                topY, botY,
                leftBottomZ, leftTopZ, 
                rightBottomZ, rightTopZ };
        }

        /// <summary>
        /// Turns the eight outline numbers into four points in the order left bottom, left top,
        /// right top, right bottom. GetBoundaryOpenings relies on that order and uses points 0 and
        /// 3 as the bottom ends. For the sloped example above the outline is
        /// (0,0,0),(0,0,3),(10,0,5),(10,0,0).
        /// </summary>
        public List<IIsmPoint3D> GetWallOutline(List<IIsmPoint3D> ismBoundary, out bool isWithOpenings)
        {
            double[] temp = GetWallOutlinePoints(ismBoundary, out isWithOpenings);
            if (temp.Length == 0) {
                return new List<IIsmPoint3D>(ismBoundary);
            }

            return new List<IIsmPoint3D>
                {IsmData.Api.NewPoint3D(temp[0], temp[2], temp[4]),
                IsmData.Api.NewPoint3D(temp[0], temp[2], temp[5]),
                IsmData.Api.NewPoint3D(temp[1], temp[3], temp[7]),
                IsmData.Api.NewPoint3D(temp[1], temp[3], temp[6])};
        }

        #endregion

        #region Wall_Add_Methods

        /// <summary>
        /// Adds one layout wall on the given story from points ordered bottom0, top0, bottom1,
        /// top1. The two top heights are passed relative to the story's own elevation and the two
        /// bottom heights relative to the elevation of the story below, or to 0 on the first story.
        /// Example: a story at 240 with the story below at 120 and a wall from 120 to 236 passes 0
        /// for the bottoms and -4 for the tops.
        /// </summary>
        public static RAMDATAACCESSLib.ILayoutWall AddWallSegment(IIsmPoint3D[] wallPoints,
            double thickness, RAMDATAACCESSLib.IStory rssStory,
            RAMDATAACCESSLib.IModel rssModel, EMATERIALTYPES rssMaterialType)
        {
            rssStory.EnsureFloorTypeIsolation();

            // Add the wall polygon.
            IFloorType rssFloorType = rssStory.GetFloorType();
            ILayoutWalls rssLayoutWalls = rssFloorType.GetLayoutWalls();

            int storyIndex = rssModel.GetStoryIndex(rssStory.lUID);

            // Despite their names, topBelowElevation and botBelowElevation are the tops of the two
            // ends (points 1 and 3); the two values below are their bottoms (points 0 and 2).
            double topBelowElevation = wallPoints[1].Z - rssStory.dElevation;
            double botBelowElevation = wallPoints[3].Z - rssStory.dElevation;

            double dBelowElevation = storyIndex > 0 ?
                rssModel.GetStories().GetAt(storyIndex - 1).dElevation : 0;

            double topBottomElevation = wallPoints[0].Z - dBelowElevation;
            double botBottomElevation = wallPoints[2].Z - dBelowElevation;

            RAMDATAACCESSLib.ILayoutWall rssLayoutWall = rssLayoutWalls.Add(
                rssMaterialType,
                wallPoints[1].X, wallPoints[1].Y,
                topBelowElevation, topBottomElevation,
                wallPoints[3].X, wallPoints[3].Y,
                botBelowElevation, botBottomElevation,
                thickness);
            return rssLayoutWall;
        }

        /// <summary>
        /// Resolves the story by index and delegates to the static overload.
        /// </summary>
        private ILayoutWall AddWallSegment(IIsmPoint3D[] wallPoints, double thickness,
            int storyIndex, EMATERIALTYPES rssMaterialType)
        {
            IStories rssStories = RssData.Model.GetStories();
            IStory rssStory = rssStories.GetAt(storyIndex);
            return AddWallSegment(wallPoints, thickness, rssStory, this.RssData.Model,
                rssMaterialType);
        }
        #endregion

        #region Wall_Modify_Methods
        /// <summary>
        /// Writes saved properties back onto one wall segment, fetches the material object matching
        /// the wall's material type (other, concrete or steel) to restore material values, and tags
        /// the wall with the ISM id so FindWallsById can find it.
        /// </summary>
        private void SetProperties(RAMDATAACCESSLib.ILayoutWall rssLayoutWall,
            Dictionary<string, object> wallProps,
            Dictionary<string, object> layoutWallProps,
            Dictionary<string, object> userWallProps,
            Dictionary<string, object> materialProps,
            string ismId)
        {
            RAMDATAACCESSLib.IWall rssWall = RssData.Model.GetWall(rssLayoutWall.lUID);
            ReflectionUtils.SetProperties(rssWall, wallProps);
            ReflectionUtils.SetProperties(rssLayoutWall, layoutWallProps);
            RssApiUtils.SetProperties(rssWall.GetProperties(""), userWallProps);

            object material = null;
            switch(rssWall.eMaterial){
                case EMATERIALTYPES.eMAT_OTHER:
                    material = RssData.Model.GetOtherMaterial(rssWall.lMaterialID);
                    break;
                case EMATERIALTYPES.eMAT_CONCRETE:
                    material = RssData.Model.GetConcreteMaterial(rssWall.lMaterialID);
                    break;
                case EMATERIALTYPES.eMAT_STEEL:
                    material = RssData.Model.GetSteelMaterial(rssWall.lMaterialID);
                    break;
            }

            ReflectionUtils.SetProperties(material, materialProps);

            rssWall.SetIsmId(ismId);
        }

        /// <summary>
        /// Applies data to every segment of a wall: saved properties first, then ISM concrete
        /// values, the framing type from the load resistance and the ISM thickness, so these ISM
        /// values override any saved ones.
        /// </summary>
        private void SetProperties(IIsmSurfaceMember ismSurfaceMember,
            IEnumerable<ILayoutWall> wallSegments,
            Dictionary<string, object> wallProps,
            Dictionary<string, object> layoutWallProps,
            Dictionary<string, object> userWallProps,
            Dictionary<string, object> materialProps)
        {
            foreach (var wallSegment in wallSegments) {
                SetProperties(wallSegment, wallProps, layoutWallProps, userWallProps,
                    materialProps, ismSurfaceMember.Id);

                RAMDATAACCESSLib.IWall rssWall = RssData.Model.GetWall(wallSegment.lUID);
                if (ismSurfaceMember.Material != null) {
                    SetConcreteMaterial(ismSurfaceMember.Material, rssWall.lMaterialID,
                        IsmSurfaceMemberUse.BEARING_WALL);
                } else {
                    StatusReportMethods.ReportWarning(TaskContext.CurrentTask,
                        StringTable.ids_MaterialNotSetDefaultValues, ismSurfaceMember);
                }

                SetWallLoadResistance(ismSurfaceMember, rssWall);
                rssWall.dThickness = ismSurfaceMember.Thickness[0];
            }
        }

        /// <summary>
        /// Creates the RSS wall segments for a bearing wall. After the checks (boundary set,
        /// planar, uniform thickness, concrete or no material), the member is moved to its centre
        /// plane, the boundary is fitted to a four-corner outline and split into two vertical
        /// edges, and the wall is cut into one segment per story it spans. Saved properties on
        /// modify and ISM data go to every segment, and openings are added when the boundary had
        /// more than four points.
        /// </summary>
        private void AddWall(IIsmSurfaceMember ismSurfaceMember,
            Dictionary<string, object> wallProps = null,
            Dictionary<string, object> layoutWallProps = null,
            Dictionary<string, object> userWallProps = null,
            Dictionary<string, object> materialProps = null)
        {
            // Check if polygon is defined.
            if (ismSurfaceMember.Boundary == null) {
                StatusReportMethods.ReportError(TaskContext.CurrentTask,
                    StringTable.ids_WallBoundaryNotSet, ismSurfaceMember);
                // Nothing to do.
                return;
            }

            // Check if the polygon is planar.
            if (!ismSurfaceMember.Boundary.IsPlanar(Constants.DOUBLE_ROUND_TOLERANCE)) {
                StatusReportMethods.ReportError(TaskContext.CurrentTask,
                    StringTable.ids_WallBoundaryNotPlanar, ismSurfaceMember);
                return;
            }

            // Check that thickness is uniform
            if (!ismSurfaceMember.HasUniformThickness) {
                StatusReportMethods.ReportError(TaskContext.CurrentTask,
                    StringTable.ids_WallHasNonuniformThickness,
                    ismSurfaceMember);
                return;
            }

            // Check material
            if (!(ismSurfaceMember.Material is IIsmConcrete) &&
                ismSurfaceMember.Material != null) {
                StatusReportMethods.ReportError(TaskContext.CurrentTask,
                    StringTable.ids_WallMaterialNotConcrete, ismSurfaceMember);
                return;
            }

            // Walls are placed on their centre plane, unlike slabs and footings, which use the
            // bottom face.
            ismSurfaceMember.SetPlacementSurfaceAndAdjustAll(IsmPlacementSurface.CENTER);
            List<IIsmPoint3D> boundary =
                (List<IIsmPoint3D>)Shifted(ismSurfaceMember.Boundary).ControlPoints();

            // Transform values smaller then round tolerance to zero
            PolygonUtils.RemoveSurplusPoints(boundary);

            bool isWithOpenings;
            var outlinePoints = GetWallOutline(boundary, out isWithOpenings); 

            List<IIsmPoint3D> outlinePointsCache = new List<IIsmPoint3D>();
            // GetWallPoints removes entries from its list, so it gets a copy and outlinePoints
            // stays intact for the opening calculation.
            outlinePointsCache.AddRange(outlinePoints);
            IIsmPoint3D[] wallPoints = null;
            if (!GetWallPoints(outlinePointsCache, out wallPoints)) {
                StatusReportMethods.ReportError(TaskContext.CurrentTask,
                    StringTable.ids_WallPolygonNotRectOrTrapezoid, ismSurfaceMember);
                return;
            }

            // Determine the wall level and the wall segment number
            // The elevation is the base-level of the higher wall point
            int topStoryIndex = RssData.Model.GetClosestStoryIndex(wallPoints[1].Z);
            // The elevation is the base-level of the lower wall point
            int botStoryIndex = RssData.Model.GetClosestStoryIndex(wallPoints[0].Z);

            // Both ends nearest the same story: the bottom index is lowered by one so the loop
            // below runs once, for that story; with both ends nearest index 1, the loop runs only
            // for index 1.
            if (botStoryIndex == topStoryIndex) {
                botStoryIndex = botStoryIndex - 1;
            }

            // A wall starting at index 0 but below half that story's elevation is treated as
            // starting from the ground: with the first story at 120, a bottom at Z 0 sets the
            // index to -1, so the loop also makes a segment for story 0.
            if(botStoryIndex == 0) {
                IStory story = RssData.Model.GetStories().GetAt(botStoryIndex);
                if (story.dElevation/2 > wallPoints[0].Z) {
                    botStoryIndex = -1;
                }
            }
            // Segmentation is needed when the wall spans more than one story interval; bottom -1
            // and top 2 give 3, so segments are made on stories 0, 1 and 2.
            bool isSegmentationRequired = Math.Abs(topStoryIndex - botStoryIndex) > 1;

            // Step by step add wall segments to rss and link generated
            EMATERIALTYPES rssMaterialType = EMATERIALTYPES.eMAT_WALLPROP_CONCRETE;
            List<ILayoutWall> rssWallSeg = new List<ILayoutWall>();
            // With no ISM material the wall gets the other wall property type; otherwise concrete,
            // since other materials were rejected above.
            if (ismSurfaceMember.Material == null) {
                rssMaterialType = EMATERIALTYPES.eMAT_WALLPROP_OTHER;
            }

            IIsmPoint3D[] tempPts = { wallPoints[0], wallPoints[1],
                                    wallPoints[2], wallPoints[3] };

            // Each story from just above the bottom index up to the top index gets one segment:
            // the first runs from the wall bottoms to that story's elevation, middle ones from the
            // previous segment's tops to the current story's elevation, and the last up to the
            // wall tops. Without segmentation i jumps to the top index and one segment with the
            // full wall points is made.
            for (int i = botStoryIndex + 1; i < topStoryIndex + 1; i++)
            {
                if (isSegmentationRequired) {
                    IStory currStorey = RssData.Model.GetStories().GetAt(i);
                    if (i == botStoryIndex + 1) {
                        tempPts[0] = wallPoints[0];
                        tempPts[2] = wallPoints[2];
                        tempPts[1] = GeometryUtils.Api.NewPoint3D(wallPoints[0].X,
                            wallPoints[0].Y, currStorey.dElevation);
                        tempPts[3] = GeometryUtils.Api.NewPoint3D(wallPoints[2].X,
                            wallPoints[2].Y, currStorey.dElevation);
                    }
                    else if (i == topStoryIndex) {
                        tempPts[0] = tempPts[1];
                        tempPts[2] = tempPts[3];
                        tempPts[1] = wallPoints[1];
                        tempPts[3] = wallPoints[3];
                    }
                    else {
                        tempPts[0] = tempPts[1];
                        tempPts[2] = tempPts[3];
                        tempPts[1] = GeometryUtils.Api.NewPoint3D(wallPoints[0].X,
                            wallPoints[0].Y, currStorey.dElevation);
                        tempPts[3] = GeometryUtils.Api.NewPoint3D(wallPoints[2].X,
                            wallPoints[2].Y, currStorey.dElevation);
                    }
                }
                else {
                    i = topStoryIndex;
                }

                rssWallSeg.Add(
                    AddWallSegment(tempPts, ismSurfaceMember.Thickness[0], 
                    i, rssMaterialType)); 
            }

            SetProperties(ismSurfaceMember, rssWallSeg,
                wallProps, layoutWallProps, userWallProps, materialProps); 

            if (isWithOpenings) {
                // Openings go only to the first story wall associated with the first segment.
                AddWallOpenings(rssWallSeg[0].GetAssociatedStoryWalls().GetAt(0),
                    GetBoundaryOpenings(outlinePoints, boundary));
            }
        }

        /// <summary>
        /// Derives rectangular wall openings from a wall boundary that has notches or holes.
        /// Outline and boundary are flattened into the wall plane, X along the wall from the
        /// outline's left bottom corner and Y as height. Sloped top or bottom outline edges are
        /// squared off first, the boundary is then cut into chains of points that leave the outline
        /// and come back, each chain is closed with an outline corner when needed, and every chain
        /// is split into rectangles that become WallOpeningWrapper objects.
        /// </summary>
        private IEnumerable<WallOpeningWrapper> GetBoundaryOpenings(
            IList<IIsmPoint3D> inOutline, IEnumerable<IIsmPoint3D> inBoundary)
        {
            List<DPoint2d> points1 = Convert3dPointListTo2d(inOutline, inOutline[0]);
            List<DPoint2d> points2 = Convert3dPointListTo2d(inBoundary, inOutline[0]);

            // isLeftVertical is true when outline points 1 and 2, the top corners, differ in
            // height, so the top edge slopes; isRightVertical tests the bottom corners 0 and 3 the
            // same way.
            bool isLeftVertical = !MathUtils.DoubleEquals(points1[1].Y, points1[2].Y,
                Constants.DOUBLE_ROUND_TOLERANCE);
            bool isRightVertical = !MathUtils.DoubleEquals(points1[0].Y, points1[3].Y,
                Constants.DOUBLE_ROUND_TOLERANCE);

            if (isLeftVertical || isRightVertical)
            {
                // The top is squared off at its higher corner and the bottom at its lower corner.
                double maxLineY = Math.Max(points1[1].Y, points1[2].Y);
                double minLineY = Math.Min(points1[0].Y, points1[3].Y);

                // extend the non horizontal lines and add the new static points to the boundary
                for (int i = 0; i < points2.Count; i++)
                {
                    if (isLeftVertical)
                    {
                        double k = (points1[2].Y - points1[1].Y) / (points1[2].X - points1[1].X);
                        double Yl = points1[2].Y - k * (points1[2].X - points2[i].X);
                        if (MathUtils.DoubleEquals(Yl, points2[i].Y, Constants.DOUBLE_ROUND_TOLERANCE)
                            &&
                            MathUtils.DoubleEquals(
                            points1[2].Y - k *
                            (points1[2].X - points2[(i + 1) % points2.Count].X),
                            points2[(i + 1) % points2.Count].Y,
                            Constants.DOUBLE_ROUND_TOLERANCE))
                        {
                            if (MathUtils.DoubleEquals(points2[i].Y, maxLineY,
                                Constants.DOUBLE_ROUND_TOLERANCE))
                            {
                                points2.Insert((i + 1) % points2.Count, new DPoint2d(
                                    points2[(i + 1) % points2.Count].X, maxLineY));
                            }
                            else if (MathUtils.DoubleEquals(points2[(i + 1) % points2.Count].Y, maxLineY,
                                Constants.DOUBLE_ROUND_TOLERANCE))
                            {
                                points2.Insert((i + 1) % points2.Count, new DPoint2d(points2[i].X, maxLineY));
                            }
                            else
                            {
                                points2.Insert((i + 1) % points2.Count, new DPoint2d(
                                    points2[(i + 1) % points2.Count].X, maxLineY));
                                points2.Insert((i + 1) % points2.Count, new DPoint2d(points2[i].X, maxLineY));
                            }
                        }
                    }
                    
                    if (isRightVertical)
                    {
                        double k = (points1[3].Y - points1[0].Y) / (points1[3].X - points1[0].X);
                        double Yl = points1[3].Y - k * (points1[3].X - points2[i].X);
                        if (MathUtils.DoubleEquals(Yl, points2[i].Y, Constants.DOUBLE_ROUND_TOLERANCE)
                            &&
                            MathUtils.DoubleEquals(
                            points1[3].Y - k *
                            (points1[3].X - points2[(i + 1) % points2.Count].X),
                            points2[(i + 1) % points2.Count].Y,
                            Constants.DOUBLE_ROUND_TOLERANCE))
                        {
                            if (MathUtils.DoubleEquals(points2[i].Y, minLineY,
                                Constants.DOUBLE_ROUND_TOLERANCE))
                            {
                                points2.Insert((i + 1) % points2.Count, new DPoint2d(
                                    points2[(i + 1) % points2.Count].X, minLineY));
                            }
                            else if (MathUtils.DoubleEquals(points2[(i + 1) % points2.Count].Y, minLineY,
                                Constants.DOUBLE_ROUND_TOLERANCE))
                            {
                                points2.Insert((i + 1) % points2.Count, new DPoint2d(points2[i].X, minLineY));
                            }
                            else
                            {
                                points2.Insert((i + 1) % points2.Count, new DPoint2d(
                                    points2[(i + 1) % points2.Count].X, minLineY));
                                points2.Insert((i + 1) % points2.Count, new DPoint2d(points2[i].X, minLineY));
                            }
                        }
                    }
                }

                // remove points which are on the same line
                for (int i = 0; i < points2.Count; i++)
                {
                    // Removes the middle of three points when both steps have the same direction
                    // code, merging collinear steps left by the insertions.
                    if (GetCurveDirection(points2[i], points2[(i + 1) % points2.Count]) ==
                        GetCurveDirection(points2[(i + 1) % points2.Count],
                        points2[(i + 2) % points2.Count]))
                    {
                        points2.RemoveRange((i + 1) % points2.Count, 1);
                    }
                }

                //extend the verical lines of the outline polygon
                if (isLeftVertical)
                {
                    points1[1] = new DPoint2d(points1[1].X, maxLineY);
                    points1[2] = new DPoint2d(points1[2].X, maxLineY);
                }

                if (isRightVertical)
                {
                    points1[0] = new DPoint2d(points1[0].X, minLineY);
                    points1[3] = new DPoint2d(points1[3].X, minLineY);
                }
            }

            // sort the point list
            bool checkpoints1, checkpoints2, firstCheck;
            // The boundary is split into chains that leave the outline: a chain starts at the last
            // point on an outline edge, takes the points off the outline and ends at the first
            // point back on an outline edge. checkpoints1 means a chain is being collected;
            // checkpoints2 means the walk began inside a chain, whose tail collected at the end is
            // then joined in front of the first chain.
            checkpoints1 = false;
            checkpoints2 = false;
            firstCheck = true;
            List<List<DPoint2d>> pointList = new List<List<DPoint2d>>();
            for (int i = 0; i < points2.Count; i++)
            {
                bool isIn = false;
                DPoint2d point = points2[i];
                for (int j = 0; j < points1.Count; j++)
                {
                    DPoint2d curPoint = points1[j];
                    DPoint2d nexPoint = points1[(j + 1) % 4];
                    // A point is on an outline edge when its distances to the edge's two ends add
                    // up to the edge length within tolerance.
                    if (MathUtils.DoubleEquals(point.Distance(ref curPoint) +
                        point.Distance(ref nexPoint), curPoint.Distance(ref nexPoint),
                        Constants.DOUBLE_ROUND_TOLERANCE))
                    {
                        isIn = true;
                    }
                }

                if (firstCheck)
                {
                    if (!isIn)
                    {
                        checkpoints1 = true;
                        checkpoints2 = true;
                    }
                    else
                    {
                        bool start, end;
                        start = false;
                        end = false;
                        DPoint2d prevPoint = points2[i - 1 < 0 ? points2.Count - 1 : i - 1];
                        for (int k = 0; k < points1.Count; k++)
                        {
                            DPoint2d curPoint = points1[k];
                            DPoint2d nexPoint = points1[(k + 1) % 4];
                            if (MathUtils.DoubleEquals(prevPoint.Distance(ref curPoint) +
                                prevPoint.Distance(ref nexPoint), curPoint.Distance(ref nexPoint),
                                Constants.DOUBLE_ROUND_TOLERANCE))
                            {
                                start = true;
                            }
                        }

                        DPoint2d nextPoint = points2[(i + 1) % points2.Count];
                        for (int k = 0; k < points1.Count; k++)
                        {
                            DPoint2d curPoint = points1[k];
                            DPoint2d nexPoint = points1[(k + 1) % 4];
                            if (MathUtils.DoubleEquals(nextPoint.Distance(ref curPoint) +
                                nextPoint.Distance(ref nexPoint), curPoint.Distance(ref nexPoint),
                                Constants.DOUBLE_ROUND_TOLERANCE))
                            {
                                end = true;
                            }
                        }

                        if (!start)
                        {
                            checkpoints2 = true;
                            pointList.Add(new List<DPoint2d>
                            {
                                points2[i]
                            });
                        }

                        if (!end)
                        {
                            checkpoints2 = false;
                            checkpoints1 = true;
                            pointList.Add(new List<DPoint2d>
                            {
                                points2[i]
                            });
                        }
                    }

                    firstCheck = false;
                    continue;
                }

                if (checkpoints1)
                {
                    pointList[pointList.Count - 1].Add(points2[i]);
                    if (isIn)
                    {
                        checkpoints1 = false;
                    }
                }
                else
                {
                    if (!isIn)
                    {
                        pointList.Add(new List<DPoint2d> { points2[i - 1], points2[i] });
                        checkpoints1 = true;
                    }
                }
            }

            if (checkpoints2)
            {
                pointList[0].InsertRange(0, pointList[pointList.Count - 1]);
                pointList.RemoveAt(pointList.Count - 1);
            }

            // add outline points which are not contained in the opening box
            foreach (List<DPoint2d> opening in pointList)
            {
                // A chain whose ends lie on different outline edges is closed with the outline
                // corner sharing X with one end and Y with the other. Example: a chain
                // (0,2),(2,2),(2,3) from the left edge to the top edge at height 3 gets the corner
                // (0,3).
                int indexStart = 0;
                int indexEnd = 0;
                for (int i = 0; i < points1.Count; i++)
                {
                    DPoint2d curPoint = points1[i];
                    DPoint2d nexPoint = points1[(i + 1) % 4];
                    if ((opening[0].Distance(ref curPoint) +
                        opening[0].Distance(ref nexPoint)).
                         DoubleEquals(curPoint.Distance(ref nexPoint)))
                    {
                        indexStart = i;
                    }

                    if ((opening[opening.Count - 1].Distance(ref curPoint) +
                        opening[opening.Count - 1].Distance(ref nexPoint)).
                         DoubleEquals(curPoint.Distance(ref nexPoint)))
                    {
                        indexEnd = i;
                    }
                }

                if (indexStart != indexEnd)
                {
                    foreach (var point in points1)
                    {
                        if ((MathUtils.DoubleEquals(opening[0].X, point.X, Constants.DOUBLE_ROUND_TOLERANCE) &&
                            MathUtils.DoubleEquals(opening[opening.Count - 1].Y, point.Y,
                            Constants.DOUBLE_ROUND_TOLERANCE))
                            ||
                            (MathUtils.DoubleEquals(opening[0].Y, point.Y, Constants.DOUBLE_ROUND_TOLERANCE) &&
                            MathUtils.DoubleEquals(opening[opening.Count - 1].X, point.X,
                            Constants.DOUBLE_ROUND_TOLERANCE)))
                        {
                            opening.Add(point);
                            break;
                        }
                    }
                }
            }

            // check validity of the sorted points and correct it if it's possible
            var openingRes = new List<WallOpeningWrapper>();
            foreach (var opening in pointList)
            {
                // Counts left turns as +1 and right turns as -1; a simple axis-aligned closed
                // chain sums to 4 or -4, and -4 is reversed so every chain is scanned
                // counterclockwise.
                int count = 0;
                for (int j = 0; j < opening.Count; j++)
                {
                    if (GetCurveRelativeDirection(opening[j - 1 < 0 ? opening.Count - 1 : j - 1],
                        opening[j], opening[(j + 1) % opening.Count]))
                    {
                        count = count + 1;
                    }
                    else
                    {
                        count = count - 1;
                    }
                }

                if (count == -4)
                {
                    opening.Reverse();
                }

                List<bool> curveDirections = new List<bool>();
                int index = 0;
                // Scans the chain for runs of two left turns and cuts rectangles off it: four
                // points already forming a rectangle are taken as is, otherwise the missing corner
                // is built from neighbouring points. A cut is kept only when
                // CheckWallOpeningValidity finds no other chain point in its way; the cut points
                // are then removed and the index stepped back so the shortened chain is rescanned.
                // The loop runs while at least four points remain.
                while (opening.Count >= 4)
                {
                    curveDirections.Add(index != 0 && GetCurveRelativeDirection(opening[index - 1], 
                        opening[index], opening[index + 1]));
                    int curveDir = GetCurveDirection(opening[index], opening[index + 1]);

                    if (curveDirections.Count < 3)
                    {
                        index = index + 1;
                    }
                    else if (curveDirections[index] && curveDirections[index - 1])
                    {
                        // With an even direction code (a vertical step) the closing test compares
                        // Y values, otherwise X values.
                        if ((curveDir % 2 == 0) ? MathUtils.DoubleEquals(opening[index + 1].y,
                         opening[index - 2].y, Constants.DOUBLE_ROUND_TOLERANCE) :
                         MathUtils.DoubleEquals(opening[index + 1].x, opening[index - 2].x,
                         Constants.DOUBLE_ROUND_TOLERANCE))
                        {
                            List<DPoint2d> tempPoints = new List<DPoint2d>
                                    {opening[index - 2], opening[index - 1],
                                    opening[index], opening[index + 1]};
                            if (!CheckWallOpeningValidity(tempPoints, opening))
                            {
                                index = index + 1;
                            }
                            else
                            {
                                openingRes.Add(CreateWallOpeningWrapper(tempPoints,
                                    inOutline[0], inOutline[3]));
                                // A cut at index 2 has used up the whole chain.
                                if (index == 2)
                                {
                                    opening.Clear();
                                    break;
                                }

                                index = index - 3;
                                opening.RemoveRange(index + 1, 4);
                                curveDirections.RemoveRange(curveDirections.Count - 4, 4);
                            }
                        }
                        else
                        {
                            // Depending on the step direction and on whether the point after the
                            // run lies lower or further left than the point two before it, the
                            // fourth corner is built in front of the run (first branch) or after
                            // it (second branch), and one remaining chain point is moved to keep
                            // the chain axis-aligned.
                            bool isKx = opening[index + 1].x < opening[index - 2].x;
                            bool isKy = opening[index + 1].y < opening[index - 2].y;
                            if ((curveDir == 2 && !isKy)
                                || (curveDir == 0 && isKy)
                                || (curveDir == 3 && !isKx)
                                || (curveDir == 1 && isKx))
                            {
                                List<DPoint2d> tempPoints = new List<DPoint2d>
                                    {(curveDir % 2 == 0) ? new DPoint2d(opening[index - 1].x,
                                    opening[index + 1].y) : new DPoint2d(
                                    opening[index + 1].x, opening[index - 1].y),
                                    opening[index - 1], opening[index], opening[index + 1]};
                                if (!CheckWallOpeningValidity(tempPoints, opening))
                                {
                                    index = index + 1;
                                }
                                else
                                {
                                    openingRes.Add(CreateWallOpeningWrapper(tempPoints,
                                        inOutline[0], inOutline[3]));
                                    index = index - 2;
                                    opening.RemoveRange(index + 1, 2);
                                    if (curveDir % 2 == 0)
                                    {
                                        opening[index + 1] = new DPoint2d(opening[index].x,
                                            opening[index + 1].y);
                                    }
                                    else
                                    {
                                        opening[index + 1] = new DPoint2d(opening[index + 1].x,
                                            opening[index].y);
                                    }

                                    curveDirections.RemoveRange(curveDirections.Count - 3, 3);
                                }
                            }
                            else
                            {
                                List<DPoint2d> tempPoints = new List<DPoint2d>
                                        {opening[index - 2], opening[index - 1], opening[index],
                                        curveDir % 2 != 0 ?
                                        new DPoint2d(opening[index - 2].x, opening[index + 1].y)
                                        : new DPoint2d(opening[index + 1].x, opening[index - 2].y)};
                                if (!CheckWallOpeningValidity(tempPoints, opening))
                                {
                                    index = index + 1;
                                }
                                else
                                {
                                    openingRes.Add(CreateWallOpeningWrapper(tempPoints,
                                        inOutline[0], inOutline[3]));
                                    index = index - 3;
                                    opening.RemoveRange(index + 2, 2);
                                    if (curveDir % 2 == 0)
                                    {
                                        opening[index + 1] = new DPoint2d(opening[index + 2].x,
                                            opening[index + 1].y);
                                    }
                                    else
                                    {
                                        opening[index + 1] = new DPoint2d(opening[index + 1].x,
                                            opening[index + 2].y);
                                    }

                                    curveDirections.RemoveRange(curveDirections.Count - 4, 4);
                                }
                            }
                        }
                    }
                    else
                    {
                        index = index + 1;
                    }
                }
            }

            return openingRes;
        }

        /// <summary>
        /// Accepts a candidate rectangle when no chain point lies strictly inside it and every
        /// chain point on its border has a neighbour that is one of the rectangle's own points;
        /// points clearly outside are ignored. Here top holds the smallest Y and bot the largest.
        /// Example: for a box from (0,0) to (2,2), a chain point at (1,1) makes it invalid.
        /// </summary>
        private bool CheckWallOpeningValidity(List<DPoint2d> inBox, List<DPoint2d> inBoundary)
        {
            double left = inBox[0].x;
            double top = inBox[0].y;
            double right = inBox[0].x;
            double bot = inBox[0].y;

            foreach (var point in inBox)
            {
                if (point.x < left)
                {
                    left = point.x;
                }

                if (point.x > right)
                {
                    right = point.x;
                }

                if (point.y < top)
                {
                    top = point.y;
                }

                if (point.y > bot)
                {
                    bot = point.y;
                }
            }

            for (int i = 0; i < inBoundary.Count; i++)
            {
                if (!MathUtils.DoubleEquals(left, inBoundary[i].x, Constants.DOUBLE_ROUND_TOLERANCE) &&
                    inBoundary[i].x <= left)
                {
                    continue;
                }

                if (!MathUtils.DoubleEquals(right, inBoundary[i].x, Constants.DOUBLE_ROUND_TOLERANCE) &&
                    inBoundary[i].x >= right)
                {
                    continue;
                }

                if (!MathUtils.DoubleEquals(top, inBoundary[i].y, Constants.DOUBLE_ROUND_TOLERANCE) &&
                    inBoundary[i].y <= top)
                {
                    continue;
                }

                if (!MathUtils.DoubleEquals(bot, inBoundary[i].y, Constants.DOUBLE_ROUND_TOLERANCE) &&
                   inBoundary[i].y >= bot)
                {
                    continue;
                }

                // On no border line: the point is strictly inside the box.
                if (!MathUtils.DoubleEquals(left, inBoundary[i].x, Constants.DOUBLE_ROUND_TOLERANCE) &&
                    !MathUtils.DoubleEquals(right, inBoundary[i].x, Constants.DOUBLE_ROUND_TOLERANCE) &&
                    !MathUtils.DoubleEquals(top, inBoundary[i].y, Constants.DOUBLE_ROUND_TOLERANCE) &&
                    !MathUtils.DoubleEquals(bot, inBoundary[i].y, Constants.DOUBLE_ROUND_TOLERANCE))
                {
                    return false;
                }

                // A point on the border is allowed only next to one of the box's points in the
                // chain.
                bool isPointInBox = false;
                foreach (var point in inBox)
                {
                    if ((MathUtils.DoubleEquals(inBoundary[i - 1 < 0 ? inBoundary.Count - 1 : i - 1].x, point.x,
                        Constants.DOUBLE_ROUND_TOLERANCE) &&
                        MathUtils.DoubleEquals(inBoundary[i - 1 < 0 ? inBoundary.Count - 1 : i - 1].y, point.y,
                        Constants.DOUBLE_ROUND_TOLERANCE))
                        ||
                        (MathUtils.DoubleEquals(inBoundary[(i + 1) % inBoundary.Count].x, point.x,
                        Constants.DOUBLE_ROUND_TOLERANCE) &&
                        MathUtils.DoubleEquals(inBoundary[(i + 1) % inBoundary.Count].y, point.y,
                        Constants.DOUBLE_ROUND_TOLERANCE)))
                    {
                        isPointInBox = true;
                    }
                }

                if (!isPointInBox)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Maps the rectangle back into 3D along the line from start to end, the outline's two
        /// bottom corners, and builds a wrapper with its left position, its lowest height as top,
        /// its width and its height, passing 0 as the last argument. Example: corners spanning X 1
        /// to 3 and Y 2 to 5 give left 1, top 2, width 2, height 3.
        /// </summary>
        private WallOpeningWrapper CreateWallOpeningWrapper(List<DPoint2d> inPoints, IIsmPoint3D start, IIsmPoint3D end)
        {
            List<IIsmPoint3D> inPoints3d = Convert2dPointListTo3d(inPoints, start, end);

            double left = inPoints[0].x;
            double top = inPoints[0].y;
            double right = inPoints[0].x;
            double bot = inPoints[0].y;

            foreach (var point in inPoints)
            {
                if (point.x < left)
                {
                    left = point.x;
                }

                if (point.x > right)
                {
                    right = point.x;
                }

                if (point.y < top)
                {
                    top = point.y;
                }

                if (point.y > bot)
                {
                    bot = point.y;
                }
            }

            double width = right - left;
            double height = bot - top;

            return new WallOpeningWrapper(inPoints3d.ToArray(), left, top, width, height, 0);
        }

        /// <summary>
        /// Direction code of a step: 0 up and 2 down when X is unchanged within tolerance,
        /// otherwise 1 for increasing X and 3 for decreasing X; a diagonal step from (0,0) to (1,1)
        /// therefore gives 1.
        /// </summary>
        private int GetCurveDirection(DPoint2d cur, DPoint2d next)
        {
            if (MathUtils.DoubleEquals(cur.X, next.X, Constants.DOUBLE_ROUND_TOLERANCE))
            {
                return cur.Y < next.Y ? 0 : 2;
            }
            else
            {
                return cur.X < next.X ? 1 : 3;
            }
        }

        /// <summary>
        /// True for a left (counterclockwise) turn at cur between axis-aligned steps, with X to the
        /// right and Y up: up then left or right then up gives true, up then right gives false. The
        /// X comparison uses DoubleEquals without an explicit tolerance.
        /// </summary>
        private bool GetCurveRelativeDirection(DPoint2d prev, DPoint2d cur, DPoint2d next)
        {
            if (MathUtils.DoubleEquals(prev.X, cur.X))
            {
                return prev.Y < cur.Y == next.X < cur.X;
            }
            else
            {
                return (prev.X < cur.X) != (next.Y < cur.Y);
            }
        }

        /// <summary>
        /// Flattens points into the wall plane: X becomes the unsigned plan distance from start and
        /// Y the height. Example: start (0,0,0) and point (3,4,7) give (5,7).
        /// </summary>
        private List<DPoint2d> Convert3dPointListTo2d(IEnumerable<IIsmPoint3D> inList, IIsmPoint3D start)
        {
            return inList.
                Select(i => new DPoint2d(Math.Sqrt(Math.Pow(i.X - start.X, 2) +
                Math.Pow(i.Y - start.Y, 2)), i.Z)).ToList();
        }

        /// <summary>
        /// Inverse of Convert3dPointListTo2d along the direction from start to end; with start
        /// (0,0), end (6,8) and point (5,7), the result is (3,4,7).
        /// </summary>
        private List<IIsmPoint3D> Convert2dPointListTo3d(IEnumerable<DPoint2d> inList, IIsmPoint3D start, IIsmPoint3D end)
        {
            double distance = Math.Sqrt(Math.Pow(end.X - start.X, 2) +
                Math.Pow(end.Y - start.Y, 2));

            return inList.
                Select(i => GeometryUtils.Api.NewPoint3D(i.X / distance * (end.X - start.X) + start.X,
                i.X / distance * (end.Y - start.Y) + start.Y, i.Y)).ToList();
        }
        #endregion

        #region Wall_Remove_Methods
        /// <summary>
        /// Removes every RSS wall segment tagged with the member's id, since a wall split per story
        /// or at break points has several; only the first segment's story is isolated before
        /// removal.
        /// </summary>
        private void RemoveWall(IIsmSurfaceMember ismSurfaceMember)
        {
            var rssWalls = RssData.Model.FindWallsById(ismSurfaceMember.Id);
            if (rssWalls.Count > 0)
            {
                rssWalls[0].Story.EnsureFloorTypeIsolation();
            }

            RemoveWalls(rssWalls);
        }

        private void RemoveWalls(IEnumerable<WallWrapper> wallList)
        {
            foreach (var wallSeg in wallList) {
                wallSeg.Remove();
            }
        }
        #endregion

        #region Wall_Modify_Methods
        /// <summary>
        /// Rebuilds a wall from current ISM data: properties of its first existing segment are read
        /// and reapplied to all new segments. If the member has no RSS wall yet, the dictionaries
        /// stay empty and AddWall creates the wall as on import.
        /// </summary>
        private void ModifyWall(IIsmSurfaceMember ismSurfaceMember)
        {
            Dictionary<string, object> wallProps = new Dictionary<string, object>();
            Dictionary<string, object> layoutWallProps = new Dictionary<string, object>();
            Dictionary<string, object> userWallProps = new Dictionary<string, object>();
            Dictionary<string, object> materialProps = new Dictionary<string, object>();

            var rssWalls = RssData.Model.FindWallsById(ismSurfaceMember.Id);
            if (rssWalls.Count > 0) {
                var wall = rssWalls[0];
                wall.GetPropertiesData(out wallProps, out layoutWallProps,
                    out userWallProps, out materialProps);
                wall.Story.EnsureFloorTypeIsolation();
            }

            RemoveWall(ismSurfaceMember);
            AddWall(ismSurfaceMember,
                wallProps, layoutWallProps, userWallProps, materialProps);
        }
        #endregion

        #region WallOpening
        /// <summary>
        /// Candidate RSS walls for an opening are the segments of its parent member; no parent
        /// gives an empty list.
        /// </summary>
        private List<WallWrapper> FindWallsByOpeningId(IIsmSurfaceMemberOpening ismOpening)
        {
            IIsmSurfaceMember ismSurfaceMember = ismOpening.SurfaceMember;
            if (ismSurfaceMember == null) {
                return new List<WallWrapper>();
            }

            return RssData.Model.FindWallsById(ismSurfaceMember.Id);
        }

        /// <summary>
        /// Finds the segment that already holds the opening by looking its ISM id up in each
        /// segment's opening id map, swapped to map ISM id to RSS id; null when no segment has it.
        /// </summary>
        private WallWrapper FindWallByOpeningId(IIsmSurfaceMemberOpening ismOpening)
        {
            var rssWalls = FindWallsByOpeningId(ismOpening);
            return (from rssWall in rssWalls
                    select new
                    {
                        rssWall,
                        idMap = rssWall.Element.GetWallOpeningsRssIsmIdMapping().SwapKeyValues()
                    } into i
                    where i.idMap.ContainsKey(ismOpening.Id)
                    select i.rssWall).FirstOrDefault();
        }

        private static WallWrapper FindWall(WallOpeningWrapper opening, IList<WallWrapper> rssWalls)
        {
            return FindWall(new List<IIsmPoint3D>(opening.Boundary), rssWalls);
        }

        /// <summary>
        /// Chooses the segment an opening belongs to. A single candidate is returned at once;
        /// otherwise the opening and each segment are projected into the plane of the first
        /// segment, and the segment with the largest overlap area wins, or null when none overlaps.
        /// The passed boundary list is cleaned in place.
        /// </summary>
        private static WallWrapper FindWall(List<IIsmPoint3D> openingBoundary, IList<WallWrapper> rssWalls)
        {
            PolygonUtils.RemoveSurplusPoints(openingBoundary);
            if (rssWalls.Count == 1)
            {
                return rssWalls[0];
            }
            DPoint3d pt = GeometryUtils.ConvertPoint(rssWalls[0].Boundary[0]);
            DVector3d normalVector =
                GeometryUtils.ToVector3d(
                    PolygonUtils.GetPolygonNormalVector(rssWalls[0].Boundary));
            normalVector.NegateInPlace();
            DPlane3d openingPlane = new DPlane3d(ref pt, ref normalVector);

            List<DPoint2d> openingBox =
                PolygonUtils.IsmPolygon2dToPolygon2d(
                    PolygonUtils.TransformToPlane(openingBoundary, openingPlane));
            double overlap = 0;
            WallWrapper res = null;
            foreach (WallWrapper rssWall in rssWalls)
            {
                List<DPoint2d> wall =
                    PolygonUtils.IsmPolygon2dToPolygon2d(
                        PolygonUtils.TransformToPlane(
                            new List<IIsmPoint3D>(rssWall.Boundary),
                            openingPlane));
                double thisOverlap =
                    PolygonUtils.PolygonOverlapArea(wall, openingBox);
                if (overlap < thisOverlap)
                {
                    overlap = thisOverlap;
                    res = rssWall;
                }
            }
            return res;
        }

        private WallWrapper FindWall(IIsmSurfaceMemberOpening ismOpening)
        {
            List<WallWrapper> rssWalls = FindWallsByOpeningId(ismOpening);
            // The parent member has no RSS walls, so there is nothing to attach the opening to.
            if (rssWalls.Count == 0)
            {
                return null;
            }

            List<IIsmPoint3D> pts =
                new List<IIsmPoint3D>(Shifted(ismOpening.Boundary).ControlPoints());
            
            return FindWall(pts, rssWalls);
        }

        private static void AddWallOpenings(WallWrapper wall,
            IEnumerable<WallOpeningWrapper> openings)
        {
            AddWallOpenings(wall.Element, openings);
        }

        /// <summary>
        /// Adds raw openings measured from the bottom-left corner, records each new RSS lUID with
        /// the opening's ISM id and writes the extended map back. Walls with another framing type
        /// get no openings.
        /// </summary>
        private static void AddWallOpenings(RAMDATAACCESSLib.IWall rssWall,
            IEnumerable<WallOpeningWrapper> openings)
        {
            if(EFRAMETYPE.eFRM_STEELSTUDFRAMED != rssWall.eFramingType) {
                return;
            }

            Dictionary<int, string> idMap =
                rssWall.GetWallOpeningsRssIsmIdMapping();
            RAMDATAACCESSLib.IRawWallOpenings rawOpenings = rssWall.GetRawOpenings();
            foreach (WallOpeningWrapper opening in openings) {
                RAMDATAACCESSLib.IRawWallOpening rssOpening =
                    rawOpenings.Add(EDA_MEMBER_LOC.eBOT_LEFT,
                        opening.HorLoc, opening.VertLoc,
                        opening.Widht, opening.Height);
                idMap.Add(rssOpening.lUID, opening.IsmId);
            }

            rssWall.SetWallOpeningsRssIsmIdMapping(idMap);
        }

        /// <summary>
        /// Expresses an opening in wall coordinates: wall and opening are projected into a plane
        /// through wall boundary point 3, the opening's bounding box gives width and height, and
        /// the left offset is measured from that wall corner. storyHeight is the elevation of the
        /// story below, or 0 when the wall's story below is its own story.
        /// </summary>
        private static
            WallOpeningWrapper GetWallOpening(WallWrapper rssWall,
            List<IIsmPoint3D> openingPoints, string ismId)
        {
            List<IIsmPoint3D> wallPoints =
                new List<IIsmPoint3D>(rssWall.Boundary);
            DPoint3d origin = GeometryUtils.ConvertPoint(wallPoints[3]);

            double storyHeight =
                rssWall.StoryBelow != rssWall.Story ?
                rssWall.StoryBelow.dElevation : 0;
            double WallHeight =
                origin.Z - storyHeight;

            DVector3d normalVector =
                GeometryUtils.ToVector3d(
                    PolygonUtils.GetPolygonNormalVector(wallPoints));
            normalVector.NegateInPlace();
            DPlane3d wallPlane = new DPlane3d(ref origin, ref normalVector);

            List<DPoint2d> wall =
                PolygonUtils.IsmPolygon2dToPolygon2d(
                PolygonUtils.TransformToPlane(
                    new List<IIsmPoint3D>(wallPoints),
                    wallPlane));

            List<DPoint2d> opening =
                PolygonUtils.IsmPolygon2dToPolygon2d(
                PolygonUtils.TransformToPlane(openingPoints, wallPlane));

            double left, top, right, bot;

            left = opening[0].X;
            right = opening[0].X;
            bot = opening[0].Y;
            top = opening[0].Y;

            foreach (DPoint2d pt in opening) {
                left = Math.Min(pt.X, left);
                right = Math.Max(pt.X, right);
                bot = Math.Min(pt.Y, bot);
                top = Math.Max(pt.Y, top);
            }

            double width = Math.Abs(left - right);
            double height = Math.Abs(bot - top);

            // top left point from wall corner
            double leftOffset = left - wall[3].X;
            // The offset of the opening's lower edge is given from the wall's base so it fits the
            // eBOT_LEFT reference used when openings are added.
            double topOffset = storyHeight + bot - origin.Z;

            return new WallOpeningWrapper(openingPoints.ToArray(),
                leftOffset, topOffset, width, height, ismId);
        }

        private static
            WallOpeningWrapper GetWallOpening(WallWrapper rssWall,
            WallOpeningWrapper rssOpening, string ismId)
        {
            List<IIsmPoint3D> openingPoints =
                    new List<IIsmPoint3D>(rssOpening.Boundary);
            return GetWallOpening(rssWall, openingPoints, ismId);
        }

        /// <summary>
        /// Converts each ISM opening to wall coordinates; a non-rectangular opening is reported as
        /// a warning but still added through its bounding box.
        /// </summary>
        private List<WallOpeningWrapper>
            GetWallOpenings(WallWrapper rssWall,
            IEnumerable<IIsmSurfaceMemberOpening> ismOpenings)
        {
            List<WallOpeningWrapper> rssOpenings = new List<WallOpeningWrapper>();
            foreach (IIsmSurfaceMemberOpening ismOpening in ismOpenings) {
                List<IIsmPoint3D> openingPoints =
                    (List<IIsmPoint3D>)Shifted(ismOpening.Boundary).ControlPoints();
                PolygonUtils.RemoveSurplusPoints(openingPoints);
                if (!PolygonUtils.IsRectangular(openingPoints.ToArray()))
                {
                    StatusReportMethods.
                        ReportWarning(TaskContext.CurrentTask,
                        StringTable.ids_WallOpeningIsNotRectangular,ismOpening);
                }
                rssOpenings.Add(GetWallOpening(rssWall, openingPoints, ismOpening.Id));
            }
            return rssOpenings;
        }

        /// <summary>
        /// Adds one opening to the segment it overlaps most; nothing happens when its parent has no
        /// RSS wall.
        /// </summary>
        private void AddWallOpening(IIsmSurfaceMemberOpening ismOpening)
        {
            WallWrapper rssWall = FindWall(ismOpening);
            if (rssWall == null) {
                return;
            }
            List<WallOpeningWrapper> rssOpenings =
                GetWallOpenings(rssWall, new List<IIsmSurfaceMemberOpening>{ismOpening});
            AddWallOpenings(rssWall.Element, rssOpenings);
        }

        /// <summary>
        /// Deletes the raw opening found through the opening's ISM id, then refreshes the segment's
        /// id map.
        /// </summary>
        private void RemoveWallOpening(IIsmSurfaceMemberOpening ismOpening)
        {
             WallWrapper rssWall = FindWallByOpeningId(ismOpening);
             WallOpeningWrapper rssOpening =
                 rssWall.GetOpening(ismOpening.Id);
             RAMDATAACCESSLib.IRawWallOpenings rawOpenings = rssWall.Element.GetRawOpenings();
             rawOpenings.Delete(rssOpening.lUID);

             rssWall.Element.UpdateOpeningsRssIsmIdMapping();
        }

        /// <summary>
        /// If the opening now overlaps a different segment from the one holding it, it is removed
        /// and added again. Otherwise the raw opening is updated in place; its new location and
        /// size are computed from the bottom-left corner, so the reference corner is set to
        /// bottom-left while they are written and then put back.
        /// </summary>
        private void ModifyWallOpening(IIsmSurfaceMemberOpening ismOpening)
        {
            WallWrapper newRssWall = FindWall(ismOpening);
            WallWrapper oldRssWall = FindWallByOpeningId(ismOpening);
            if (oldRssWall.Element.lUID != newRssWall.Element.lUID)
            {
                RemoveWallOpening(ismOpening);
                AddWallOpening(ismOpening);
                return;
            }

            WallOpeningWrapper rssOpening = newRssWall.GetOpening(ismOpening.Id);
            RAMDATAACCESSLib.IRawWallOpenings rawOpenings =
                newRssWall.Element.GetRawOpenings();
            RAMDATAACCESSLib.IRawWallOpening rawOpening =
                rawOpenings.Get(rssOpening.lUID);

            WallOpeningWrapper opening =
                GetWallOpenings(newRssWall, new IIsmSurfaceMemberOpening[] { ismOpening })[0];

            EDA_MEMBER_LOC wallRefCorner = rawOpening.eWallRefCorner;
            rawOpening.eWallRefCorner = EDA_MEMBER_LOC.eBOT_LEFT;
            rawOpening.dHorizontalLoc = opening.HorLoc;
            rawOpening.dVerticalLoc = opening.VertLoc;
            rawOpening.dOpeningWidth = opening.Widht;
            rawOpening.dOpeningHeight = opening.Height;
            rawOpening.eWallRefCorner = wallRefCorner;
        }
        #endregion

        #region PostProcess
        /// <summary>
        /// Splits walls that have break points into one segment per interval and moves their
        /// openings. For each wall the properties are read, break positions are bracketed by 0 and
        /// the top length, a segment is added for every interval with the old properties and ISM
        /// id, each opening is assigned to the new segment it overlaps most, and then the old wall
        /// is removed and the openings are added.
        /// </summary>
        private void PostProcessWalls()
        {
            // Get Wall-Breakpoints
            var wallBreakPoints = RssData.Model.FindWallBreakPoints();
            List<WallWrapper> newWalls = new List<WallWrapper>();
            foreach (var kvp in wallBreakPoints) {
                var rssWall = kvp.Key as WallWrapper;
                var breakPoints = (List<double>)kvp.Value;

                Dictionary<string, object> wallProps,
                    layoutWallProps, userWallProps, matProps;
                rssWall.GetPropertiesData(out wallProps, out layoutWallProps,
                    out userWallProps, out matProps);
                // The openings mapping is dropped from the saved user properties because the
                // openings are re-added below with new RSS ids and a new mapping.
                userWallProps.Remove(RssData.WallOpeningsMapping);

                IIsmPoint3D[] points = rssWall.Boundary;
                IIsmLineSegment3D top = rssWall.Element.GetTopLocation3D();
                IIsmLineSegment3D bottom = rssWall.Element.GetBotomLocation3D();

                DVector3d topVector3d = GeometryUtils.ToVector3d(top.UnitVector());
                DVector3d botVector3d = GeometryUtils.ToVector3d(bottom.UnitVector());

                DVector3d topHorVector3d = GeometryUtils.ToVector3d(
                    GeometryUtils.Api.NewLineSegment3D(top.StartPoint,
                        GeometryUtils.Api.NewPoint3D(top.EndPoint.X, top.EndPoint.Y,
                            top.StartPoint.Z)).UnitVector());
                DVector3d botHorVector3d = GeometryUtils.ToVector3d(
                    GeometryUtils.Api.NewLineSegment3D(bottom.StartPoint,
                        GeometryUtils.Api.NewPoint3D(bottom.EndPoint.X, bottom.EndPoint.Y,
                            bottom.StartPoint.Z)).UnitVector());

                // Inner break positions are scaled by 1/cos of the angle between the top or bottom
                // line and its horizontal projection before PointAlongLength; a 30 degree slope
                // turns 10 into about 11.55. The inserted 0 and the appended top length are used
                // unscaled.
                double topLengthCorrection = 1 / (topHorVector3d.AngleTo(ref topVector3d).Cos);
                double botLengthCorrection = 1 / (botHorVector3d.AngleTo(ref botVector3d).Cos);

                breakPoints.Insert(0, 0);
                breakPoints.Add(top.Length);
                
                int botStoryIndex = RssData.Model.GetClosestStoryIndex(points[0].Z);
                int topStoryIndex = RssData.Model.GetClosestStoryIndex(points[3].Z);
                // New segments go on the story with index lLevel - 1 of the old wall's story, or
                // index 0 when both ends are nearest the same story.
                int belowStoryIndex = rssWall.Story.lLevel - 1;
                if (topStoryIndex == botStoryIndex) {
                    belowStoryIndex = 0;
                }

                for (int i = 0; i < breakPoints.Count - 1; i++) {
                    double currentTopLengthCorrection = (i != 0 &&
                        i != breakPoints.Count - 1) ? topLengthCorrection : 1;
                    double currentBotLengthCorrection = (i != 0 &&
                        i != breakPoints.Count - 1) ? botLengthCorrection : 1;
                    double nextTopLengthCorrection = (i + 1 != 0 &&
                        i + 1 != breakPoints.Count - 1) ? topLengthCorrection : 1;
                    double nextBotLengthCorrection = (i + 1 != 0 &&
                        i + 1 != breakPoints.Count - 1) ? botLengthCorrection : 1;

                    IIsmPoint3D curtopPt =
                        top.PointAlongLength(breakPoints[i] * currentTopLengthCorrection);
                    IIsmPoint3D nextTopPt =
                        top.PointAlongLength(breakPoints[i + 1] * nextTopLengthCorrection);
                    IIsmPoint3D curBotPt =
                        bottom.PointAlongLength(breakPoints[i] * currentBotLengthCorrection);
                    IIsmPoint3D nextBotPt =
                        bottom.PointAlongLength(breakPoints[i + 1] * nextBotLengthCorrection);

                    IIsmPoint3D[] tempPoints = { curBotPt, curtopPt, nextBotPt, nextTopPt };
                    var newWallSegment = AddWallSegment(tempPoints, rssWall.Thickness,
                        belowStoryIndex, rssWall.Element.eMaterial);

                    SetProperties(newWallSegment, wallProps,
                        layoutWallProps, userWallProps, matProps, rssWall.IsmId);

                    var rssWallSeg = RssData.Model.GetWall(newWallSegment.lUID);

                    // Each new segment is wrapped with the old wall's story so the opening
                    // transfer below can match openings to it.
                    newWalls.Add(RssData.Model.GetWrapped(rssWallSeg, rssWall.Story));
                }

                // Transfer openings
                Dictionary<WallWrapper, List<WallOpeningWrapper>>
                    wallOpenings = new Dictionary<WallWrapper, List<WallOpeningWrapper>>();
                // Openings are placed from the old wall's data, so this runs before the old wall
                // is removed.
                foreach (var opening in rssWall.Openings) {
                    WallWrapper newRssWall = FindWall(opening, newWalls);
                    if (newRssWall != null) {
                        if (!wallOpenings.ContainsKey(newRssWall)) {
                            wallOpenings.Add(newRssWall, new List<WallOpeningWrapper>());
                        }
                        wallOpenings[newRssWall].Add(
                            GetWallOpening(newRssWall, opening, opening.IsmId));
                    }
                }

                rssWall.Remove();

                foreach(var kv in wallOpenings) {
                    try {
                    AddWallOpenings(kv.Key, kv.Value);
                    }
                    catch{
                    }
                }
            }
        }
        #endregion
        #endregion

        #region SurfaceMemberOpening
        /// <summary>
        /// Wall openings are added at once to the matching segment; slab openings only raise the
        /// flag for the story-wide rewrite. Openings on members of other uses are ignored.
        /// </summary>
        private void ImportElementImpl(IIsmSurfaceMemberOpening ismOpening)
        {
            IIsmSurfaceMember ismSurface = ismOpening.SurfaceMember;
            switch (ismSurface.Use ?? IsmSurfaceMemberUse.UNDEFINED) {
                case IsmSurfaceMemberUse.BEARING_WALL:
                    AddWallOpening(ismOpening);
                    break;
                case IsmSurfaceMemberUse.SUSPENDED:
                    AddSlabOpening(ismOpening);
                    break;
            }
        }

        /// <summary>
        /// Removal dispatch by the parent's Use, mirroring ImportElementImpl.
        /// </summary>
        private void RemoveElementImpl(IIsmSurfaceMemberOpening ismOpening)
        {
            IIsmSurfaceMember ismSurface = ismOpening.SurfaceMember;
            switch (ismSurface.Use ?? IsmSurfaceMemberUse.UNDEFINED) {
                case IsmSurfaceMemberUse.BEARING_WALL:
                    RemoveWallOpening(ismOpening);
                    break;
                case IsmSurfaceMemberUse.SUSPENDED:
                    RemoveSlabOpening(ismOpening);
                    break;
            }
        }

        /// <summary>
        /// Modify dispatch by the parent's Use, mirroring ImportElementImpl.
        /// </summary>
        private void ModifyElementImpl(IIsmSurfaceMemberOpening ismOpening)
        {
            IIsmSurfaceMember ismSurface = ismOpening.SurfaceMember;
            switch (ismSurface.Use ?? IsmSurfaceMemberUse.UNDEFINED) {
                case IsmSurfaceMemberUse.BEARING_WALL:
                    ModifyWallOpening(ismOpening);
                    break;
                case IsmSurfaceMemberUse.SUSPENDED:
                    ModifySlabOpening(ismOpening);
                    break;
            }
        }
        #endregion
    }
    #endregion
}
