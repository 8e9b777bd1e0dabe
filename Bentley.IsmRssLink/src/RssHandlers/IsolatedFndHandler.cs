/*
 * Exports the RSS isolated foundations whose dimensions come from design as ISM foundation surface
 * members. Each member gets a uniform thickness, top placement, the matched concrete material, a
 * boundary raised by the model's origin z, and a story chosen by stepping one index down from the
 * foundation's own story. When rebar export is enabled, the reinforcement is exported too. A
 * stored mapping from surface member id to a list of rebar ids is loaded before the loop, cleared
 * against the current foundations, updated for each foundation and stored once after the loop. The
 * member's ISM id is written onto the RSS element only after the member has been built.
 */
using Bentley.IsmRssLink.Utils;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using System;
using System.Collections.Generic;

namespace Bentley.IsmRssLink.RssHandlers
{
    class IsolatedFndHandler : ObjectHandler, IObjectExportable
    {
        public IsolatedFndHandler(RssData rssData, IsmData ismData)
            : base(rssData, ismData)
        { }

        public override void HandleObjects()
        {
            Export();
        }

        IIsmSurfaceMemberMaterial GetMaterial(IIsolatedFnd rssIsolatedFnd)
        {
            // Returns null when the matched ISM material is not a surface member material, because
            // of the "as" cast.
            var rssMaterial = RssData.Model.GetConcreteMaterial(rssIsolatedFnd.lMaterialID);
            return MaterialUtils.FindConcreteIsmMaterial(RssData, IsmData.Model, rssMaterial, EUniqueMemberTypeID.eIsolatedFnd) as IIsmSurfaceMemberMaterial;
        }

        public void Export()
        {
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, StringTable.ids_IsolatedFnd);
            var isolatedFnds = RssData.Model.GetIsolatedFndsList();

            var originZ = RssData.OriginZ;
            // The vector holds only z = OriginZ and is added to every boundary point below.
            var translationVector = GeometryUtils.Api.NewPoint3D(0, 0, originZ);

            var forwardRebarIdMapping = RebarUtils.GetIsolatedFndRebarIdMapping(RssData);
            // The mapping is always read, but it is cleared against the current foundations and
            // stored at the end only when rebar export is on.
            if (UserOptions.RebarExportEnabled)
            {
                RebarUtils.ClearRebarIdMapping<IsolatedFndWrapper>(forwardRebarIdMapping, isolatedFnds);
            }

            foreach (var isolatedFnd in isolatedFnds)
            {
                try
                {
                    StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
                    if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask))
                    {
                        // Cancelling skips the final store of the rebar mapping.
                        return;
                    }
                    // When the flag is False, it means that it doesn't have any dimension
                    if (isolatedFnd.Element.bDimensionsFromDesign == 0)
                    {
                        continue;
                    }

                    String ismId = isolatedFnd.Element.GetIsmId();
                    // Passing the element's stored ISM id reuses the member from a previous export
                    // when one exists.
                    IIsmSurfaceMember ismSurface = IsmData.Model.AddSurfaceMember(ismId);
                    ismSurface.CopyAllShadowProperties();
                    ismSurface.Use = IsmSurfaceMemberUse.Foundation;
                    ismSurface.SetUniformThickness(isolatedFnd.Thickness);
                    ismSurface.PlacementSurface = IsmPlacementSurface.Top;
                    ismSurface.CopyShadowPlacementSurfaceAndAdjustAll();
                    ismSurface.Material = GetMaterial(isolatedFnd.Element);
                    ismSurface.SetUniformOffset(0);

                    // SystemKind is set to Wall only for concrete materials. Other materials keep
                    // the SystemKind they already had.
                    if (ismSurface.Material is IIsmConcrete)
                    {
                        ismSurface.SystemKind = IsmSurfaceMemberSystemKind.Wall;
                        ismSurface.CopyCompatibleShadowSystemKind();
                    }

                    // Need to translate points back to origin (in z only)
                    for (int i = 0; i < isolatedFnd.Boundary.Length; i++)
                    {
                        // The points are updated in place in the wrapper's Boundary array. The
                        // wrapper therefore holds the shifted points afterwards.
                        isolatedFnd.Boundary[i] = isolatedFnd.Boundary[i].Plus(translationVector);
                    }

                    // Keep the existing boundary when it matches the new closed polyline
                    IIsmCurve3D closedPolyline = GeometryUtils.Api.NewClosedPolyline3D(isolatedFnd.Boundary);
                    if (ismSurface.Boundary != null && PolygonUtils.CompareBoundaries((List<IIsmPoint3D>)ismSurface.Boundary.ControlPoints(), (List<IIsmPoint3D>)closedPolyline.ControlPoints()))
                    {
                        closedPolyline = ismSurface.Boundary;
                    }
                    ismSurface.Boundary = closedPolyline;

                    var ismId2 = isolatedFnd.Story.GetIsmId();
                    if (ismId2 != null)
                    {
                        // The story is chosen one index below the value GetStoryIndex returns. If
                        // that value is 0, the index is -1 and the base story id is used.
                        // Otherwise the ISM id of the story at that index is used.
                        int storyIndex = RssData.Model.GetStoryIndex(ismId2) - 1;
                        ismId2 = storyIndex == -1 ? RssData.GetBaseStoryId() : RssData.Model.GetStories().GetAt(storyIndex).GetIsmId();
                        ismSurface.Story = IsmData.Model.FindStory(ismId2);
                    }
                    // For vertical load
                    ismSurface.LoadResistance = IsmLoadResistance.Base;
                    // Runs a second time, after the story and load resistance have been set.
                    ismSurface.CopyShadowPlacementSurfaceAndAdjustAll();

                    // Set rebar
                    if (UserOptions.RebarExportEnabled)
                    {
                        try
                        {
                            // An existing id list for this member is reused, or a new empty list
                            // is registered. The export fills it, and it is written back to the
                            // mapping under the member's id.
                            var idPairs = new List<string>();
                            if (forwardRebarIdMapping.ContainsKey(ismSurface.Id))
                            {
                                idPairs = forwardRebarIdMapping[ismSurface.Id];
                            }
                            else
                            {
                                forwardRebarIdMapping.Add(ismSurface.Id, idPairs);
                            }
                            RebarUtils.ExportIsolatedFndRebar(RssData, IsmData, isolatedFnd, ismSurface, idPairs);
                            forwardRebarIdMapping[ismSurface.Id] = idPairs;
                        }
                        catch (Exception ex)
                        {
                            // Rebar errors are caught here, so the member is still put in standard
                            // form and its id saved.
                            StatusReportMethods.ReportError(TaskContext.CurrentTask, "An error occurred during the export of isolated foundation reinforcement (Error message: " + ex.Message + ")", StringTable.ids_Rebar, LogMessage.IdType.Unknown);
                        }
                    }
                    ismSurface.PutInStandardForm();

                    // The id is written back only if every step above succeeded. A member that
                    // fails part way leaves the element's stored id unchanged.
                    isolatedFnd.Element.SetIsmId(ismSurface.Id);
                }
                catch (Exception ex)
                {
                    StatusReportMethods.ReportError(TaskContext.CurrentTask, "An error occurred during the export of an isolated foundation (Error message: " + ex.Message + ")", isolatedFnd.Element.lUID);
                }
            }
            if (UserOptions.RebarExportEnabled)
            {
                RebarUtils.StoreIsolatedFndRebarIdMapping(RssData, forwardRebarIdMapping);
            }
        }

        public override int GetTotalElementsCount()
        {
            var isolatedFnds = RssData.Model.GetIsolatedFndsList();
            return isolatedFnds.Count;
        }
    }
}
