/*
 * Exports the source model's decks into the ISM model as surface members. HandleObjects builds the
 * SlabMappings that Export later uses, so it must run first. Export skips drop-cap decks and
 * creates one surface member for each planar polygon of a deck. It then sets thickness, boundary,
 * axis, story, material and bending on that member, and attaches the openings and modifiers
 * assigned to that polygon index. Where a boundary matches the shadow object's, the stored points
 * and ids are reused so repeated exports stay identical. The ISM id of each deck's first slab is
 * kept by deck UID and stored at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Geometry;
using Bentley.IsmRssLink.Mappings;
using Bentley.IsmRssLink.Utils;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.RssHandlers
{
    /// <summary>
    /// Handles export of deck in RSS to IntegratedModel
    /// </summary>
    internal class DeckHandler : ObjectHandler, IObjectExportable
    {
        /// <summary>
        /// Set in HandleObjects and read by Export and ExportModifiers to turn a deck or modifier
        /// into an ISM material.
        /// </summary>
        private SlabMappings m_SlabMapping;

        #region Constructor
        public DeckHandler(RssData rssData, IsmData ismData) : base(rssData, ismData)
        {
        }
        #endregion

        #region Public Methods
        
        public override void HandleObjects()
        {
            // Built before Export because every material lookup during the export goes through
            // this mapping.
            this.m_SlabMapping = new SlabMappings(this.RssData,this.IsmData);
            Export();
        }

        public override int GetTotalElementsCount()
        {
            // Counts the full deck list. Export increments progress once for each deck it
            // iterates, including drop caps it then skips.
            return RssData.Model.GetDeckList().Count;
        }

        #endregion

        /// <summary>
        /// Projects the deck's span direction onto the slab plane. The X axis is rotated in XY by
        /// angle degrees, crossed with the polygon normal, then crossed with the normal again and
        /// normalized. For example, with normal (0,0,1) and angle 0, r=(1,0,0), n×r=(0,1,0), and
        /// (0,1,0)×n=(1,0,0).
        /// </summary>
        private IIsmPoint3D GetRAxisOrientation(IIsmCurve3D boundary, double angle)
        {
            IIsmPoint3D normalVector = PolygonUtils.GetPolygonNormalVector(boundary.ControlPoints());

            DVector3d r = new DVector3d(1, 0, 0);
            r.RotateXY(new Angle {Degrees = angle});

            IIsmPoint3D ismR = GeometryUtils.ConvertPoint((DPoint3d)r);
            IIsmPoint3D comboVector = normalVector.CrossProduct(ismR);
            IIsmPoint3D adjustedRAxisOrientation = comboVector.CrossProduct(normalVector);
            return adjustedRAxisOrientation.UnitVector();
        }

        /// <summary>
        /// In IM modifier polygons are not allowed to be in the same exact plane as the slab.
        ///To overcome this we slightly move them out of the slab plane, however that means that on export
        ///the resulting boundaries are slightly different.  The only difference is a slight move out of plane.
        ///It doesn't affect anything else but for aesthetics we want to ensure that the boundary
        ///stays exactly the same across 2 exports (of course as long as nothing in RAM has changed ie shadow layer
        ///and real layer match up.
        /// </summary>
        /// <param name="boundariesMap">Import only</param>
        private List<IIsmPoint3D> FindMatchingBoundary(Dictionary<string, List<IIsmPoint3D>> boundariesMap, List<IIsmPoint3D> boundary, out string ismId)
        {
            // Stays null when nothing matches, so AddOpening or AddModifier receives a null id.
            ismId = null;
            // The first stored boundary that CompareBoundaries accepts wins, in dictionary
            // enumeration order.
            foreach (var x in boundariesMap)
            {
                List<IIsmPoint3D> existingBoundary = x.Value;
                bool matchFound = PolygonUtils.CompareBoundaries(existingBoundary,boundary);
                if (matchFound)
                {
                    ismId = x.Key;
                    return existingBoundary;
                }
            }
            // With no match the caller's points come back unchanged; a match returns the stored
            // list instead, so the old boundary is written back exactly.
            return boundary;
        }


        /// <summary>
        /// In RAM you can undefine a section of a deck and in IM this is achieved via adding openings
        /// </summary>
        private void ExportOpenings(DeckWrapper rssDeck, int slabNr, IIsmSurfaceMember ismSlab)
        {
            // Maps each shadow opening id to its reduced boundary. The map stays empty when the
            // slab has no shadow, so every opening then gets a new id.
            var idOpeningMap = new Dictionary<string, List<IIsmPoint3D>>();
            if(ismSlab.ShadowObject != null)
            { 
                IIsmSurfaceMember slab = ismSlab.ShadowObject as IIsmSurfaceMember;
                List<IIsmSurfaceMemberOpening> openingList = slab.Openings
                    .Select(x => x)
                    .Where(x => x.Boundary != null)
                    .ToList();
                
                openingList.ForEach(x =>
                {
                    // Dictionary.Add throws on a duplicate id; the exception reaches the catch in
                    // Export, which reports the whole deck.
                    idOpeningMap.Add(x.Id, PolygonUtils.Reduce(x.Boundary.ControlPoints()));
                });
            }

            // Applies the same OriginZ lift as Export's slab boundary, so openings lie at the
            // slab's height.
            IIsmPoint3D globalOffset = GeometryUtils.Api.NewPoint3D(0, 0, RssData.OriginZ);
           
            for (int i = 0; i < rssDeck.Openings.Count; i++)
            {
                // An empty map sends every opening to every slab polygon. Otherwise only openings
                // mapped to this slabNr are kept; for example, map [0,1,0] with slabNr 1 keeps
                // only opening 1.
                if (rssDeck.OpeningsToSlabMap.Count > 0 && rssDeck.OpeningsToSlabMap[i] != slabNr) continue;
                string ismId = null;

                // Reduced and offset before matching so the points compare in the same form as the
                // reduced shadow boundaries.
                var ismPoints = PolygonUtils.Reduce(rssDeck.Openings[i]).Select(x => x.Plus(globalOffset)).ToList();
                ismPoints = FindMatchingBoundary(idOpeningMap, ismPoints, out ismId);
                IIsmSurfaceMemberOpening modifier = ismSlab.AddOpening(ismId);
                modifier.Boundary = GeometryUtils.Api.NewClosedPolyline3D(ismPoints.ToArray());
                // The boundary is forced onto the slab surface and the slab standardized before
                // the shadow id and point order are copied, so those copies act on the final
                // geometry.
                modifier.ForceBoundaryToBeInSurfaceMemberSurface();
                ismSlab.PutInStandardForm();
                modifier.CopyShadowId();
                modifier.CopyShadowBoundaryPointOrder();
            }
        }

        /// <summary>
        /// Follows the same matching scheme as ExportOpenings, but also assigns material, thickness
        /// and placement to each modifier.
        /// </summary>
        private void ExportModifiers(DeckWrapper rssDeck, int slabNr, IIsmSurfaceMember ismSlab)
        {
            var idModifierMap = new Dictionary<string, List<IIsmPoint3D>>();
            if(ismSlab.ShadowObject != null)
            {
                IIsmSurfaceMember slab = ismSlab.ShadowObject as IIsmSurfaceMember;
                List<IIsmSurfaceMemberModifier> openingList = slab.Modifiers
                    .Select(x => x)
                    .Where(x => x.Boundary != null)
                    .ToList();
                
                openingList.ForEach(x =>
                {
                    idModifierMap.Add(x.Id, PolygonUtils.Reduce(x.Boundary.ControlPoints()));
                });
            }
            

            IIsmPoint3D globalOffset = GeometryUtils.Api.NewPoint3D(0, 0, RssData.OriginZ);
            for (int i = 0; i < rssDeck.Modifiers.Count; i++)
            {
                if (rssDeck.ModifiersToSlabMap.Count > 0 && rssDeck.ModifiersToSlabMap[i] != slabNr) continue;
                string ismId = null;
                var rssModifier = rssDeck.Modifiers[i];
                // Only the first polygon of each modifier becomes its boundary.
                var ismPoints = PolygonUtils.Reduce(rssModifier.Polygons[0]).Select(x => x.Plus(globalOffset)).ToList();
                ismPoints = FindMatchingBoundary(idModifierMap, ismPoints,out ismId);
                IIsmSurfaceMemberModifier modifier = ismSlab.AddModifier(ismId);
                modifier.Boundary = GeometryUtils.Api.NewClosedPolyline3D(ismPoints.ToArray());
                // Uses the same SlabMappings lookup as the deck itself; the 'as' cast yields null
                // if the result is not a surface member material.
                modifier.Material = m_SlabMapping.GetDeckType(rssModifier) as IIsmSurfaceMemberMaterial;
                SetThickness(modifier.Material, rssModifier, modifier);
                // Concrete modifiers sit on the upper surface and all others on the lower, the
                // same rule Export applies to the slab.
                if (modifier.Material is IIsmConcrete)
                {
                    modifier.PlacementSurface = IsmPlacementSurface.UpperSurface;
                }
                else
                {
                    modifier.PlacementSurface = IsmPlacementSurface.LowerSurface;
                }
                if (rssDeck.IsDropCap)
                {
                    modifier.Use = IsmSurfaceMemberModifierUse.Modifier;
                }
                ismSlab.PutInStandardForm();
                modifier.CopyShadowId();
                modifier.CopyShadowBoundaryPointOrderAndAdjustAll();
            }
        }

        //Note: This ismThickness is not accounting for the distance between top of metal deck and top of slab.
        private void SetThickness(IIsmMaterial slabMaterial, DeckWrapper rssDeck, IIsmSurfaceMemberRegion ismSlab)
        {
            // Steel deck materials get no uniform thickness set here.
            if(slabMaterial is IIsmSteelDeck)
            {
                return;
            }
            double ismDepth = slabMaterial.GetDeckDepth();
            // Total is the deck's own thickness plus the material's deck depth; for example, 4
            // plus 2 gives 6.
            double ismThickness = rssDeck.Thickness + ismDepth;

            // A zero or negative total leaves the region's thickness as it was.
            if (ismThickness > 0)
            {
                ismSlab.SetUniformThickness(ismThickness);
            }
        }

        /// <summary>
        /// Moves the slab boundary and each opening and modifier boundary by the same vector, then
        /// recopies their shadow ids.
        /// </summary>
        private void SlabOffset(IIsmSurfaceMember ismSlab, IIsmPoint3D shiftVec)
        {
            ismSlab.Boundary = ismSlab.Boundary.Offset(shiftVec);
            foreach (IIsmSurfaceMemberOpening ismOpening in ismSlab.Openings)
            {
                ismOpening.Boundary = ismOpening.Boundary.Offset(shiftVec);
                ismOpening.CopyShadowId();
            }
            foreach (IIsmSurfaceMemberModifier ismModifier in ismSlab.Modifiers)
            {
                ismModifier.Boundary = ismModifier.Boundary.Offset(shiftVec);
                ismModifier.CopyShadowId();
            }
        }

        /// <summary>
        /// Exports decks
        /// </summary>
        public void Export()
        {
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, StringTable.ids_Decks);

            // Modifiers are not top-level decks here; they arrive through each deck's Modifiers
            // list.
            var decks = RssData.Model.GetDeckListWithoutModifiers();
            IIsmPoint3D globalOffset = GeometryUtils.Api.NewPoint3D(0, 0, RssData.OriginZ);
            // Supplies the ISM id previously tied to a deck UID and collects new ones for
            // StoreMapping.
            var ismMapping = new SlabIdMapping(RssData, IsmData, decks);
            foreach (var rssdeck in decks)
            {
                try
                {
                    StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
                    // Cancelling returns before StoreMapping, so ids gathered in this run are not
                    // stored.
                    if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask)) return;
                    if (rssdeck.IsDropCap) continue;
                    IIsmSurfaceMember ismSlab = null;
                    IIsmSurfaceMember firstSlab = null;
                    var ismMaterial = m_SlabMapping.GetDeckType(rssdeck);
                    // This id is used only for polygon 0; later polygons are given null and get
                    // new members.
                    string ismId = ismMapping.GetIsmId(rssdeck.Element.lUID);

                    for (int slabNr = 0; slabNr < rssdeck.Polygons.Count; slabNr++)
                    {
                        var polygon = rssdeck.Polygons[slabNr];
                        if (slabNr > 0)
                        {
                            ismId = null;
                        }

                        IIsmCurve3D boundary = GeometryUtils.Api.NewClosedPolyline3D(polygon.ToArray()).Offset(globalOffset);
                        // A polygon that is not planar within 0.0001 is reported and skipped,
                        // together with its openings and modifiers.
                        if (!boundary.IsPlanar(0.0001))
                        {
                            StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_NonPlanarDeck, rssdeck.Element.lUID);
                            continue;
                        }

                        ismSlab = m_IsmData.Model.AddSurfaceMember(ismId);
                        if (firstSlab == null) firstSlab = ismSlab;
                        // Shadow properties are copied first, so the deck values set below
                        // override them.
                        ismSlab.CopyAllShadowProperties();
                        ismSlab.Use = IsmSurfaceMemberUse.SurfaceMember;

                        SetThickness(ismMaterial, rssdeck, ismSlab);
                        ismSlab.Name = rssdeck.Name;

                        // When the shadow boundary matches the new one, the shadow curve is kept
                        // so repeat exports do not change its points.
                        if (ismSlab.Boundary != null && PolygonUtils.CompareBoundaries(ismSlab.Boundary.ControlPoints(), boundary.ControlPoints()))
                        {
                            boundary = ismSlab.Boundary;
                        }
                        ismSlab.Boundary = boundary;
                        ismSlab.PlacementSurface = IsmPlacementSurface.UpperSurface;
                        ismSlab.RAxisOrientation = GetRAxisOrientation(boundary, rssdeck.Element.dAngle);
                        ismSlab.LoadResistance = IsmLoadResistance.WithinSurfaceMemberSurface;
                        ismSlab.Story = IsmData.Model.FindStory(rssdeck.Story.GetIsmId());

                        // A null material keeps whatever material came from the shadow copy.
                        if (ismMaterial != null)
                        {
                            ismSlab.Material = ismMaterial as IIsmSurfaceMemberMaterial;
                        }

                        // Runs after the boundary is set, because openings are forced onto the
                        // slab surface.
                        ExportOpenings(rssdeck, slabNr, ismSlab);
                        ExportModifiers(rssdeck, slabNr, ismSlab);

                        // Placement is decided again from the final Material, which may be the
                        // shadow's when the mapping gave null.
                        if (ismSlab.Material is IIsmConcrete)
                        {
                            ismSlab.PlacementSurface = IsmPlacementSurface.UpperSurface;
                        }
                        else
                        {
                            ismSlab.PlacementSurface = IsmPlacementSurface.LowerSurface;
                        }

                        // Only saTwoWaySlab maps to two-way bending; every other slab action
                        // becomes one-way.
                        ismSlab.BendingBehavior = rssdeck.Element.eSlabAction ==
                            ESlabActions.saTwoWaySlab
                            ? IsmSurfaceMemberBendingBehavior.TwoWay
                            : IsmSurfaceMemberBendingBehavior.OneWay;

                        ismSlab.CopyShadowBoundaryPointOrderAndAdjustAll();
                        ismSlab.PutInStandardForm();
                    }

                    // The mapping keeps only the first slab created for the deck. When every
                    // polygon was non-planar, no slab exists and nothing is recorded.
                    if (firstSlab == null) continue;

                    ismMapping.SetIsmId(rssdeck.Element.lUID, firstSlab.Id);
                }
                catch (Exception e)
                {
                    // The error is reported for this deck and the loop moves on; any slabs already
                    // added for it stay in the model.
                    StatusReportMethods.ReportError(TaskContext.CurrentTask, "An error occurred during the export of a deck (Error message: " + e.Message + ")", rssdeck.Element.lUID);
                }
            }

            // Persists the deck-to-slab ids for the next export's lookups.
            ismMapping.StoreMapping();
        }
    }
}
