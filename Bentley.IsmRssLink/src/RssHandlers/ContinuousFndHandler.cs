namespace Bentley.IsmRssLink.RssHandlers
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using Bentley.Structural.Ism.Api_3_0;
    #endregion

    /// <summary>
    /// Handles all continuous footings (mats) in a RSS model.
    /// </summary>
    internal class ContinuousFndHandler : ObjectHandler, IObjectExportable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContinuousFndHandler"/> class.
        /// </summary>
        /// <param name="rssData">A reference to the RSS data model.</param>
        /// <param name="ismData">A reference to the ISM data model.</param>
        public ContinuousFndHandler(RssData rssData, IsmData ismData) :
            base(rssData, ismData)
        {
        }

        /// <summary>
        /// Performs all necessary converting and exporting operations over all objects of particular type in a specific data model.
        /// </summary>
        /// <remarks>This is a single entry point point to the object handler from <see cref="RssDataExporter"/>.</remarks>
        public override void HandleObjects()
        {
            Export();
        }

        /// <summary>
        /// Gets a material for a specific RSS mat.
        /// </summary>
        /// <param name="rssContinuousFnd">A RSS mat (continuous foundation).</param>
        /// <returns>A material for the RSS mat.</returns>
        Structural.Ism.Api_3_0.IIsmSurfaceMemberMaterial GetMaterial(RAMDATAACCESSLib.IContinuousFnd rssContinuousFnd)
        {
            // The mat's material id is resolved to its concrete material before the matching ISM
            // concrete is looked up for the mat member type.
            RAMDATAACCESSLib.IConcreteMaterial rssConcreteMaterial = RssData.Model.GetConcreteMaterial(rssContinuousFnd.lMaterialID);

            IIsmConcrete ismMaterial = MaterialUtils.FindConcreteIsmMaterial(
                RssData, IsmData.Model, rssConcreteMaterial, RAMDATAACCESSLib.EUniqueMemberTypeID.UMT_MAT) as IIsmConcrete;

            return ismMaterial;
        }

        /// <summary>
        /// Converts all continuous footings (mats) from RSS to ISM and exports them to a ISM model.
        /// </summary>
        public void Export()
        {
            // The progress step is advanced once per listed foundation, including skipped ones, so
            // the count matches GetTotalElementsCount.
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, StringTable.ids_ContinuousFnd);
            List<ContinuousFndWrapper> rssContinuousFndList = RssData.Model.GetContinuousFndsList();
            // RSS coordinates are relative to the model origin; each outline point is raised by
            // OriginZ, e.g. z 0 with OriginZ 3.0 becomes 3.0.
            IIsmPoint3D offset = GeometryUtils.Api.NewPoint3D(0, 0, RssData.OriginZ);
            foreach (ContinuousFndWrapper rssFndAndImposedLoad in rssContinuousFndList)
            {
                try
                {
                    // Progress moves before the cancel check, and a cancel ends the whole export,
                    // leaving foundations already exported in place.
                    StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
                    if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask))
                    {
                        return;
                    }

                    RAMDATAACCESSLib.IContinuousFnd rssContinuousFnd = rssFndAndImposedLoad.Element;

                    if (rssContinuousFnd.bDimensionsFromDesign == 0)
                    {
                        // Only the foundations that have bDimensionsFromDesign != 0 are exported.
                        continue;
                    }

                    string ismId = rssContinuousFnd.GetIsmId();

                    // Called with the id saved from an earlier export, so re-exporting the same
                    // foundation reaches the same ISM member.
                    IIsmSurfaceMember ismSurfaceMember = IsmData.Model.AddSurfaceMember(ismId);

                    ismSurfaceMember.CopyAllShadowProperties();

                    ismSurfaceMember.Use = IsmSurfaceMemberUse.Foundation;
                    ismSurfaceMember.SetUniformThickness(rssFndAndImposedLoad.Thickness);
                    ismSurfaceMember.PlacementSurface = IsmPlacementSurface.BasePlate;
                    ismSurfaceMember.Material = GetMaterial(rssContinuousFnd);
                    ismSurfaceMember.SetUniformOffset(0);

                    // The poured-concrete system kind is set only when a concrete material was
                    // found; otherwise the system kind is left unchanged.
                    if (ismSurfaceMember.Material != null && ismSurfaceMember.Material is IIsmConcrete)
                    {
                        ismSurfaceMember.SystemKind = IsmSurfaceMemberSystemKind.PouredConcrete;

                        ismSurfaceMember.CopyCompatibleShadowSystemKind();
                    }

                    for (int i = 0; i < rssFndAndImposedLoad.Boundary.Length; ++i)
                    {
                        // Points are shifted in place in the wrapper's own array, so running this
                        // loop twice on the same wrapper would add the offset twice.
                        rssFndAndImposedLoad.Boundary[i] = rssFndAndImposedLoad.Boundary[i].Plus(offset);
                    }

                    IIsmCurve3D boundary = GeometryUtils.Api.NewClosedPolyline3D(rssFndAndImposedLoad.Boundary);

                    // When the existing outline compares equal to the new one, the existing curve
                    // is kept so its control points are not replaced by an equal copy.
                    if (ismSurfaceMember.Boundary != null && Bentley.IsmRssLink.Utils.PolygonUtils.CompareBoundaries(ismSurfaceMember.Boundary.ControlPoints(), boundary.ControlPoints()))
                    {
                        boundary = ismSurfaceMember.Boundary;
                    }

                    ismSurfaceMember.Boundary = boundary;

                    string ismId2 = rssFndAndImposedLoad.Story.GetIsmId();

                    if (ismId2 != null)
                    {
                        // The story index is reduced by one so the mat goes on the story below the
                        // one in its data; when that gives -1, the base story is used.
                        int storyIndex = RssData.Model.GetStoryIndex(ismId2) - 1;
                        ismId2 = storyIndex == -1 ? RssData.GetBaseStoryId() : RssData.Model.GetStories().GetAt(storyIndex).GetIsmId();

                        ismSurfaceMember.Story = IsmData.Model.FindStory(ismId2);
                    }

                    ismSurfaceMember.LoadResistance = IsmLoadResistance.VerticalOnly;

                    ismSurfaceMember.CopyShadowPlacementSurfaceAndAdjustAll();

                    if (UserOptions.RebarExportEnabled)
                    {
                        // Reinforcement errors are reported on their own and caught here, so the
                        // surface member is still finished and its id saved.
                        try
                        {
                            RebarUtils.ExportContinuousFndRebar(RssData, IsmData, rssFndAndImposedLoad, ismSurfaceMember);
                        }
                        catch (Exception ex)
                        {
                            StatusReportMethods.ReportError(TaskContext.CurrentTask,
                                "An error occurred during the export of continious foundation reinforcement (Error message: " + ex.Message + ")",
                                StringTable.ids_Rebar,
                                LogMessage.IdType.Unknown);
                        }
                    }

                    // Standard form is applied only after boundary, story and reinforcement are
                    // all set.
                    ismSurfaceMember.PutInStandardForm();

                    // The ISM id is written back to the RSS foundation so the next export updates
                    // this member instead of adding a new one.
                    rssContinuousFnd.SetIsmId(ismSurfaceMember.Id);
                }
                catch (Exception ex)
                {
                    // A failure is reported with the foundation's RSS id and the loop moves on to
                    // the next foundation.
                    StatusReportMethods.ReportError(TaskContext.CurrentTask,
                        "An error occurred during the export of a continuous foundation (Error message: " + ex.Message + ")",
                        rssFndAndImposedLoad.Element.lUID);
                }
            }
        }

        /// <summary>
        /// Gets the elements count of a certain object type.
        /// </summary>
        /// <returns>Total count of elements (objects) of certain type.</returns>
        public override int GetTotalElementsCount()
        {
            // Counts all foundations, including those skipped for bDimensionsFromDesign, to match
            // one progress step per listed item.
            return RssData.Model.GetContinuousFndsList().Count;
        }
    }
}
