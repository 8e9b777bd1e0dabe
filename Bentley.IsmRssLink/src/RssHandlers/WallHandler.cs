/*
 * Exports the model's walls as surface members, one per wall, together with their openings and,
 * when enabled, their reinforcement. Before the export, each group returned by
 * GetNonUniqueElements is checked by CompareWallProperties; a matching group whose union in the
 * wall plane is a single four-cornered vertical outline is merged into its first wall, otherwise
 * each wall is kept. Export then raises every boundary by the origin elevation, sets geometry,
 * material and openings, and stores the member id and the opening id mapping back on the wall
 * element. A wall that throws is reported and the loop goes on with the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Geometry;
using Bentley.Geometry.Common;
using Bentley.IsmRssLink.Utils;
using ClipperLib;
using RAMDATAACCESSLib;
using IIsmConcrete = Bentley.Structural.Ism.Api_3_0.IIsmConcrete;
using IIsmMaterial = Bentley.Structural.Ism.Api_3_0.IIsmMaterial;
using IIsmPoint3D = Bentley.Structural.Ism.Api_3_0.IIsmPoint3D;
using IIsmSurfaceMemberMaterial = Bentley.Structural.Ism.Api_3_0.IIsmSurfaceMemberMaterial;
using IsmPlacementSurface = Bentley.Structural.Ism.Api_3_0.IsmPlacementSurface;
using IsmSurfaceMemberSystemKind = Bentley.Structural.Ism.Api_3_0.IsmSurfaceMemberSystemKind;
using IsmSurfaceMemberUse = Bentley.Structural.Ism.Api_3_0.IsmSurfaceMemberUse;

namespace Bentley.IsmRssLink.RssHandlers
{
    internal class WallHandler : ObjectHandler, IObjectExportable
    {
        #region Constructors and destructors

        public WallHandler(RssData rssData, IsmData ismData) : base(rssData, ismData)
        {
        }

        #endregion

        #region ObjectHandler members

        public override void HandleObjects()
        {
            Export();
        }

        #endregion
        #region Public members

        public void Export()
        {
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, StringTable.ids_Walls);

            // The groups go to ReconstituteMultiStoryWall, which adds either one merged wall or
            // every wall of each group to rssWalls before the loop runs.
            var rssWalls = RssData.Model.GetWallList();
            var multiStoryWallsList = RssApiUtils.GetNonUniqueElements(rssWalls);

            ReconstituteMultiStoryWall(multiStoryWallsList, rssWalls);

            // The point is (0, 0, OriginZ), so adding it only raises each boundary point; with an
            // origin elevation of 10, (1, 2, 3) becomes (1, 2, 13).
            var level = GeometryUtils.Api.NewPoint3D(0, 0, RssData.OriginZ);
            // Read before the loop and, with rebar export on, cleared against the wall list; once
            // all walls are exported it is passed to the rebar export and stored back.
            Dictionary<string, List<string>> rebarIdMapping = RebarUtils.GetWallRebarIdMapping(RssData);

            if (UserOptions.RebarExportEnabled)
                RebarUtils.ClearRebarIdMapping(rebarIdMapping, rssWalls);

            foreach (var rssWall in rssWalls)
            {
                try
                {
                    StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);

                    // Cancelling returns at once, which also skips the reinforcement export below.
                    if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask))
                        return;

                    // The id stored on the element is passed to AddSurfaceMember, which is why the
                    // returned member may already carry a boundary that is checked below.
                    string ismId = rssWall.Element.GetIsmId();
                    var ismWall = m_IsmData.Model.AddSurfaceMember(ismId);
                    ismWall.CopyAllShadowProperties();
                    ismWall.Use = IsmSurfaceMemberUse.Diaphragm;
                    ismWall.SetUniformThickness(rssWall.Thickness);
                    ismWall.PlacementSurface = IsmPlacementSurface.Centroid;
                    for (int i = 0; i < rssWall.Boundary.Length; i++)
                    {
                        rssWall.Boundary[i] = rssWall.Boundary[i].Plus(level);
                    }
                    var boundary = GeometryUtils.Api.NewClosedPolyline3D(rssWall.Boundary);
                    // When the stored points match the new ones, the existing boundary object is
                    // kept instead of being replaced by an equal polyline.
                    if (ismWall.Boundary != null &&
                        PolygonUtils.CompareBoundaries(ismWall.Boundary.ControlPoints().ToList(), boundary.ControlPoints().ToList()))
                    {
                        boundary = ismWall.Boundary;
                    }
                    ismWall.Boundary = boundary;

                    // Only concrete walls get a material here; any other wall gets null, so the
                    // cast-in-place system kind is set only for concrete.
                    ismWall.Material = GetMaterial(rssWall.Element);
                    ismWall.SetUniformOffset(0);
                    if (ismWall.Material != null && ismWall.Material is IIsmConcrete)
                    {
                        ismWall.SystemKind = IsmSurfaceMemberSystemKind.CastInPlace;
                        ismWall.CopyCompatibleShadowSystemKind();
                    }

                    ismWall.SetLoadResistance(rssWall.Element.eFramingType);

                    // Maps each opening's unique id to its surface-member opening id; an entry
                    // already present is overwritten with the id of the opening just written.
                    var wallOpeningsIdMapping = rssWall.Element.GetWallOpeningsRssIsmIdMapping();
                    foreach (var rssOpening in rssWall.Openings)
                    {
                        string ismOpeningId = rssOpening.IsmId;
                        var ismOpening = ismWall.AddOpening(ismOpeningId);
                        ismOpening.CopyAllShadowProperties();

                        for (int i = 0; i < rssOpening.Boundary.Length; i++)
                        {
                            rssOpening.Boundary[i] = rssOpening.Boundary[i].Plus(level);
                        }
                        var openingBoundary = GeometryUtils.Api.NewClosedPolyline3D(rssOpening.Boundary);
                        if (ismOpening.Boundary != null &&
                            PolygonUtils.CompareBoundaries(ismOpening.Boundary.ControlPoints().ToList(),
                                                           openingBoundary.ControlPoints().ToList()))
                        {
                            openingBoundary = ismOpening.Boundary;
                        }
                        ismOpening.Boundary = openingBoundary;
                        if (!wallOpeningsIdMapping.ContainsKey(rssOpening.lUID))
                            wallOpeningsIdMapping.Add(rssOpening.lUID, ismOpening.Id);


                        wallOpeningsIdMapping[rssOpening.lUID] = ismOpening.Id;
                    }
                    // Runs once per wall, after every opening has been attached.
                    ismWall.PutInStandardForm();
                    ismWall.CopyShadowPlacementSurfaceAndAdjustAll();

                    // Written back together with the member id, so the next export reads these ids
                    // again from the element.
                    rssWall.Element.CleanWallOpeningsRssIsmIdMapping(wallOpeningsIdMapping);
                    rssWall.Element.SetWallOpeningsRssIsmIdMapping(wallOpeningsIdMapping);
                    rssWall.Element.SetIsmId(ismWall.Id);
                }
                catch (Exception e)
                {
                    // Reports with the wall's unique id; the loop then continues with the next
                    // wall.
                    StatusReportMethods.ReportError(TaskContext.CurrentTask,
                        "An error occurred during the export of a wall (Error message: " + e.Message + ")", rssWall.Element.lUID);
                }
            }
            // Runs after every wall has its member id; a failure here is reported once and leaves
            // the exported walls in place.
            if (UserOptions.RebarExportEnabled)
            {
                try
                {
                    RebarUtils.ExportConcreteWallRebar(RssData, IsmData, rebarIdMapping);
                    RebarUtils.ExportConcreteWallCouplingBeamsRebar(RssData, IsmData);
                    RebarUtils.StoreWallRebarIdMapping(RssData, rebarIdMapping);
                }
                catch (Exception e)
                {
                    StatusReportMethods.ReportError(TaskContext.CurrentTask,
                        "An error occurred during the export of wall reinforcement (Error message: " + e.Message + ")",
                        StringTable.ids_Rebar, LogMessage.IdType.Unknown);
                }
            }
        }

        /// <summary>
        /// Counts the walls as stored in the model, before any merging done during Export.
        /// </summary>
        public override int GetTotalElementsCount()
        {
            var elements = RssData.Model.GetWallList();
            return elements.Count;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Only concrete wall material is matched to a material in the target model; any other
        /// material type returns null. The result is also null when the found material is not a
        /// surface-member material.
        /// </summary>
        private IIsmSurfaceMemberMaterial GetMaterial(IWall rssWall)
        {
            IIsmMaterial material = null;

            switch (rssWall.eMaterial)
            {
                case EMATERIALTYPES.EWallPropConcreteMat:
                    {
                        var rssConcrete = RssData.Model.GetConcreteMaterial(rssWall.lMaterialID);
                        material = MaterialUtils.FindConcreteIsmMaterial(RssData, IsmData.Model, rssConcrete, EUniqueMemberTypeID.eutConcreteShearWall);
                    }
                    break;
            }

            return material as IIsmSurfaceMemberMaterial;
        }

        /// <summary>
        /// Needs a non-empty list; every wall, the first included, is compared with the first one.
        /// Walls must have parallel location vectors, the same framing type, thickness equal within
        /// a tiny tolerance and the same material type, and the materials must compare equal. Any
        /// material type other than concrete or other makes the group not unionable.
        /// </summary>
        private bool CompareWallProperties(List<WallWrapper> rssWalls)
        {
            DVector3d baseWallVector = IWallExtensionMethods.GetLocationVector(rssWalls[0].Element).ToVector3d();

            foreach (var rssWall in rssWalls)
            {
                DVector3d wallVector = IWallExtensionMethods.GetLocationVector(rssWall.Element).ToVector3d();
                if (!baseWallVector.IsParallelTo(ref wallVector))
                    return false;

                if (rssWall.Element.eFramingType != rssWalls[0].Element.eFramingType)
                    return false;

                if (!MathUtils.DoubleEqualsTiny(rssWall.Element.dThickness, rssWalls[0].Element.dThickness))
                    return false;

                if (rssWall.Element.eMaterial != rssWalls[0].Element.eMaterial)
                    return false;

                if (rssWall.Element.eMaterial == EMATERIALTYPES.EWallPropConcreteMat)
                {
                    var material1 = RssData.Model.GetConcreteMaterial(rssWall.Element.lMaterialID);
                    var material2 = RssData.Model.GetConcreteMaterial(rssWalls[0].Element.lMaterialID);

                    if (!MaterialUtils.MaterialCompareWallsSpecific(material1, material2))
                        return false;
                }
                else if (rssWall.Element.eMaterial == EMATERIALTYPES.EWallPropOtherMat)
                {
                    var material1 = RssData.Model.GetOtherMaterial(rssWall.Element.lMaterialID);
                    var material2 = RssData.Model.GetOtherMaterial(rssWalls[0].Element.lMaterialID);

                    if (!MaterialUtils.MaterialCompare(material1, material2))
                        return false;
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a plane through the first wall's first boundary point with that wall's polygon
        /// normal, projects each wall into it as a 2D polygon and unites them with Clipper. Returns
        /// null unless the union is exactly one polygon; only its outer contour is mapped back to
        /// world coordinates.
        /// </summary>
        private static List<IIsmPoint3D> GetUnionWallBoundary(IList<WallWrapper> rssWalls)
        {
            var wallClipper = new Clipper();
            var origin = rssWalls[0].Boundary[0].ConvertPoint();
            var normalVector = rssWalls[0].Boundary.GetPolygonNormalVector().ToVector3d();
            var planeFromPoints = new DPlane3d(ref origin, ref normalVector);
            foreach (var rssWall in rssWalls)
            {
                var rssWallPolygon = new List<IIsmPoint3D>(rssWall.Boundary);
                var rssWallPolygon2d = rssWallPolygon
                    .TransformToPlane(planeFromPoints)
                    .IsmPolygon2dToPolygon2d();
                var rssWallClipperPolygon = rssWallPolygon2d.PolygonToClipperPoly2d();
                wallClipper.AddPolygon(rssWallClipperPolygon, PolyType.ptSubject);
            }

            var unitedWall = new List<ExPolygon>();
            wallClipper.Execute(ClipType.ctUnion, unitedWall);

            if (unitedWall.Count != 1)
            {
                return null;
            }

            var boundary =
                unitedWall[0].outer.ClipperPolyToPolygon2d()
                             .Polygon2dToIsmPolygon2d();
            return boundary.TransformToWorld(planeFromPoints);
        }

        /// <summary>
        /// Accepts only four points and rotates them so that indices 0 and 1 are the two highest
        /// and 2 and 3 the two lowest, then requires 0 to lie over 3 and 1 over 2 in X and Y. For
        /// example, (0,0,0), (5,0,0), (5,0,3), (0,0,3) stops at i = 2 and becomes (5,0,3), (0,0,3),
        /// (0,0,0), (5,0,0), which passes.
        /// </summary>
        private static IIsmPoint3D[] GetValidWallBoundary(IIsmPoint3D[] value)
        {
            if (value == null || value.Length != 4)
                return null;

            var boundary = new IIsmPoint3D[4];

            int i;
            for (i = 0; i < 4; ++i)
            {
                // An index qualifies only when it and the next point are both strictly higher than
                // the other two, so a flat outline with all Z equal fails every index and gives
                // null.
                if (value[i].Z > value[(i + 2)%4].Z &&
                    value[i].Z > value[(i + 3)%4].Z &&
                    value[(i + 1)%4].Z > value[(i + 2)%4].Z &&
                    value[(i + 1)%4].Z > value[(i + 3)%4].Z)
                {
                    break;
                }
            }

            if (i == 4)
                return null;

            for (int j = 0; j < 4; ++j)
            {
                boundary[j] = value[(i + j)%4];
            }

            if (!boundary[0].X.DoubleEqualsTiny(boundary[3].X) ||
                !boundary[0].Y.DoubleEqualsTiny(boundary[3].Y) ||
                !boundary[1].X.DoubleEqualsTiny(boundary[2].X) ||
                !boundary[1].Y.DoubleEqualsTiny(boundary[2].Y))
            {
                return null;
            }
            return boundary;
        }

        /// <summary>
        /// Merges into the first wall in place: it takes the openings of the others and their
        /// opening id mappings, and keeps the first entry for any opening id already present. The
        /// caller must set the first wall's boundary, since that wrapper is returned.
        /// </summary>
        private static WallWrapper MergeWalls(IList<WallWrapper> rssWalls)
        {
            var wallOpeningsIdMapping = rssWalls[0].Element.GetWallOpeningsRssIsmIdMapping();

            for (int i = 1; i < rssWalls.Count; ++i)
            {
                rssWalls[0].Openings.AddRange(rssWalls[i].Openings);

                var openingsMapping = rssWalls[i].Element.GetWallOpeningsRssIsmIdMapping();
                foreach (var mappingPair in openingsMapping)
                {
                    if (!wallOpeningsIdMapping.ContainsKey(mappingPair.Key))
                    {
                        wallOpeningsIdMapping.Add(mappingPair.Key, mappingPair.Value);
                    }
                }
            }
            rssWalls[0].Element.SetWallOpeningsRssIsmIdMapping(wallOpeningsIdMapping);
            return rssWalls[0];
        }

        /// <summary>
        /// For a unionable group with a valid union outline, the first wall takes that outline and
        /// only the merged wall is added to rssWalls; in every other case each wall is added on its
        /// own.
        /// </summary>
        private void ReconstituteMultiStoryWall(IEnumerable<List<WallWrapper>> multiStoryWallsList,
                                                ICollection<WallWrapper> rssWalls)
        {
            foreach (var rssMultiStoryWallList in multiStoryWallsList)
            {
                bool isUnionable = CompareWallProperties(rssMultiStoryWallList);
                if (isUnionable)
                {
                    var boundary = GetUnionWallBoundary(rssMultiStoryWallList);
                    if (boundary != null)
                    {
                        var validWallBoundary = GetValidWallBoundary(boundary.ToArray());
                        if (validWallBoundary != null)
                        {
                            rssMultiStoryWallList[0].Boundary = validWallBoundary;
                            rssWalls.Add(MergeWalls(rssMultiStoryWallList));
                            continue;
                        }
                    }
                }

                for (int i = 0; i < rssMultiStoryWallList.Count; ++i)
                {
                    // All walls but the first lose their stored member id and opening mapping, so
                    // only the first keeps its stored id.
                    if (i > 0)
                    {
                        rssMultiStoryWallList[i].Element.SetIsmId(RssData.IsmIdParameterDefValue);
                        rssMultiStoryWallList[i].Element.SetWallOpeningsRssIsmIdMapping(new Dictionary<int, string>());
                    }
                    rssWalls.Add(rssMultiStoryWallList[i]);
                }
            }
        }

        #endregion
    }
}
