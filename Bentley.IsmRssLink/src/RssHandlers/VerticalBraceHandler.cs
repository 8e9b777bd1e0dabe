/*
 * Exports every vertical brace of the RSS model into the ISM model as a curve member whose use is
 * VerticalBrace. Export walks the model's brace list. For each brace it creates the member under
 * the brace's ISM id and resolves a section. It takes the location from a matching shadow curve or
 * from the RSS line, shifted up by OriginZ. It then sets orientation, material, fixities and load
 * resistance, runs the shadow placement copies, and finally stores the member's Id on the RSS
 * brace. A failure on one brace is reported as an error and the loop moves on, while cancellation
 * ends the whole export.
 */
using System;
using System.Linq;
using System.Resources;
using Bentley.IsmRssLink.Mappings;
using Bentley.Geometry;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.RssHandlers
{
    internal sealed class VerticalBraceHandler : ObjectHandler, IObjectExportable
    {
        /// <summary>
        /// Placement point passed to CurveMemberUtils.SetLocation for every exported brace.
        /// </summary>
        public const IsmSectionPlacementPoint DefaultPlacementPoint = IsmSectionPlacementPoint.CentroidPlacementPoint;

        public override void HandleObjects()
        {
            this.Export();
        }

        public VerticalBraceHandler(RssData rssData, IsmData ismData)
            : base(rssData, ismData)
        {
        }

        /// <summary>
        /// Each RSS flag counts as fixed only when it equals exactly 1; index 1 takes the top end
        /// and index 2 the bottom end, with R from torsion, S from major-axis bending and T from
        /// minor-axis bending.
        /// </summary>
        private void SetFixities(IIsmCurveMember ismCurve, IVerticalBrace rssVerticalBrace)
        {
            ismCurve.RAxisRotationFixity1 = rssVerticalBrace.bTorFixedTop == 1;
            ismCurve.RAxisRotationFixity2 = rssVerticalBrace.bTorFixedBot == 1;
            ismCurve.SAxisRotationFixity1 = rssVerticalBrace.bMajAxisBendFixedTop == 1;
            ismCurve.SAxisRotationFixity2 = rssVerticalBrace.bMajAxisBendFixedBot == 1;
            ismCurve.TAxisRotationFixity1 = rssVerticalBrace.bMinAxisBendFixedTop == 1;
            ismCurve.TAxisRotationFixity2 = rssVerticalBrace.bMinAxisBendFixedBot == 1;
        }

        /// <summary>
        /// Leaves an existing orientation untouched, and in that case also skips the placement
        /// point and mirror settings below.
        /// </summary>
        private void SetOrientation(IIsmCurveMember ismVerticalBrace, IVerticalBrace rssVerticalBrace)
        {
            if (ismVerticalBrace.Orientation != null)
            {
                return;
            }

            var member = rssVerticalBrace.GetLocationLine();
            var localZ = member.UnitVector();

            // A brace whose unit direction has a Z component within 0.0001 of zero gets the global
            // Z axis as orientation.
            if (Math.Abs(localZ.Z) < 0.0001)
            {
                ismVerticalBrace.Orientation = GeometryUtils.Api.NewPoint3D(0, 0, 1);
            }
            else
            {
                // Flipping to an upward direction makes the result independent of which end the
                // line starts at.
                if (localZ.Z < 0)
                {
                    localZ = localZ.Times(-1.0);
                }

                // The two cross products give the direction perpendicular to the brace within the
                // vertical plane through it, tilted upward. Example: direction (0.707, 0, 0.707)
                // gives tmpZ (1, 0, 0) and an orientation of (-0.707, 0, 0.707).
                var tmpZ = GeometryUtils.Api.NewPoint3D(localZ.X, localZ.Y, 0).UnitVector();
                var tmpX = tmpZ.CrossProduct(localZ);
                ismVerticalBrace.Orientation = tmpX.CrossProduct(localZ).UnitVector();
            }

            ismVerticalBrace.PlacementPoint = IsmSectionPlacementPoint.CentroidPlacementPoint;
            ismVerticalBrace.MirrorShapeAboutYAxis = false;
        }

        /// <summary>
        /// Only concrete and steel are mapped, concrete with the vertical-brace member type; any
        /// other material type returns null.
        /// </summary>
        private IIsmCurveMemberMaterial GetMaterial(IVerticalBrace rssVerticalBrace)
        {
            IIsmMaterial ismMaterial = null;

            if (rssVerticalBrace.eMaterial == EMATERIALTYPES.IN_CONCRETE)
            {
                var rssMaterial = RssData.Model.GetConcreteMaterial(rssVerticalBrace.lMaterialID);
                ismMaterial = MaterialUtils.FindConcreteIsmMaterial(
                    this.RssData,
                    IsmData.Model,
                    rssMaterial,
                    EUniqueMemberTypeID.MEMTYPE_VBRACE);
            }
            else if (rssVerticalBrace.eMaterial == EMATERIALTYPES.IN_STEEL)
            {
                var rssMaterial = RssData.Model.GetSteelMaterial(rssVerticalBrace.lMaterialID);
                ismMaterial = MaterialUtils.FindSteelIsmMaterial(
                    this.RssData,
                    IsmData.Model,
                    rssMaterial);
            }

            return (IIsmCurveMemberMaterial)ismMaterial;
        }

        private void SetLocation(IIsmCurveMember ismVerticalBrace, IIsmLineSegment3D rssLocation)
        {
            CurveMemberUtils.SetLocation(ismVerticalBrace, rssLocation, VerticalBraceHandler.DefaultPlacementPoint);
        }

        public void Export()
        {
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, StringTable.ids_VerticalBraces);

            var braces = RssData.Model.GetVertBraceList();

            // Vertical shift added to both endpoints of every brace line before it is set on the
            // ISM member.
            var offsetVector = GeometryUtils.Api.NewPoint3D(0, 0, this.RssData.OriginZ);

            foreach (var current in braces)
            {
                try
                {
                    var rssVerticalBrace = current.Element;

                    // Progress is counted before the cancellation check, and returning leaves the
                    // braces already exported in the ISM model.
                    StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);

                    if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask))
                    {
                        return;
                    }

                    var verticalBraceIsmId = rssVerticalBrace.GetIsmId();

                    var ismVerticalBrace = IsmData.Model.AddCurveMember(verticalBraceIsmId);

                    ismVerticalBrace.CopyAllShadowProperties();

                    IIsmCurveMember shadowCurve = null;
                    // The shadow lookup needs both a shadow model and an ISM id on the wrapper; an
                    // object of another type yields null.
                    if (this.IsmData.Model.ShadowModel != null && current.IsmId != null)
                    {
                        shadowCurve = this.IsmData.Model.ShadowModel.FindObject(current.IsmId) as IIsmCurveMember;
                    }

                    IIsmSection foundSection = null;
                    var errorMessage = "";
                    // Section order: concrete section by lSectionID, then steel brace shape from
                    // the label, back spacing and back-to-back flag. An exception from either is
                    // kept as text for the warning below instead of aborting this brace.
                    try
                    {
                        var shape = RssData.Model.GetConcreteSectionProp(rssVerticalBrace.lSectionID);

                        if (shape != null)
                        {
                            foundSection = ConcreteMappings.GetParametricSection(IsmData.Model, shape);
                        }

                        if (foundSection == null)
                        {
                            foundSection = SteelMappings.GetBraceSectionShape(
                                IsmData.Model,
                                rssVerticalBrace.strSectionLabel,
                                rssVerticalBrace.dDblAngleBackSpacing,
                                rssVerticalBrace.bDblAngleLLBacktoBack == 1);
                        }
                    }
                    catch (Exception e)
                    {
                        errorMessage = e.Message;
                    }

                    // if no section was found and no section label is set, we try to copy the shape from the shadow model
                    if (foundSection == null && string.IsNullOrEmpty(rssVerticalBrace.strSectionLabel))
                    {
                        // Only tried when the label is empty, so a labelled brace whose shape
                        // cannot be resolved ends up reported below.
                        foundSection = CurveMemberUtils.CopyShadowSection(ismVerticalBrace, IsmData);
                    }

                    // Without a section the member's Section is not assigned here, and the warning
                    // carries the brace's lUID.
                    if (foundSection == null)
                    {
                        StatusReportMethods.ReportWarning(TaskContext.CurrentTask,
                            StringTable.ids_SectionNotSet + " " + errorMessage,
                            rssVerticalBrace.lUID);
                    }
                    else
                    {
                        ismVerticalBrace.Section = foundSection;
                    }

                    ismVerticalBrace.Use = IsmCurveMemberUse.VerticalBrace;

                    // if the shadow curve was preserved,
                    // we reset the location pushed by the element handler,
                    // using the location of the old vertical brace
                    bool doesShadowCurveMatch = 
                        shadowCurve != null &&
                        (
                            (
                                MathUtils.DoubleEqualsZero(current.LocationLine.StartPoint.Distance(shadowCurve.FirstNode.Location)) &&
                                MathUtils.DoubleEqualsZero(current.LocationLine.EndPoint.Distance(shadowCurve.LastNode.Location))
                            ) ||
                            (
                                MathUtils.DoubleEqualsZero(current.LocationLine.StartPoint.Distance(shadowCurve.LastNode.Location)) &&
                                MathUtils.DoubleEqualsZero(current.LocationLine.EndPoint.Distance(shadowCurve.FirstNode.Location))
                            )
                        );

                    // The match compares the RSS line before the OriginZ shift with the shadow
                    // nodes, accepting either end order within the tolerance of DoubleEqualsZero.
                    if (doesShadowCurveMatch)
                    {
                        current.LocationLine = GeometryUtils.Api.NewLineSegment3D(
                            shadowCurve.Location.StartPoint,
                            shadowCurve.Location.EndPoint);
                    }

                    this.SetOrientation(ismVerticalBrace, rssVerticalBrace);

                    if (doesShadowCurveMatch)
                    {
                        // Rebuilt from the shadow endpoints with the OriginZ shift, since the
                        // earlier copy had none.
                        current.LocationLine = GeometryUtils.Api.NewLineSegment3D(
                            shadowCurve.Location.StartPoint.Plus(offsetVector),
                            shadowCurve.Location.EndPoint.Plus(offsetVector));
                    }
                    else
                    {
                        // Without a matching shadow curve the RSS line is shifted, and the new
                        // member is detached from every node it lists before SetLocation places
                        // it.
                        current.LocationLine = GeometryUtils.Api.NewLineSegment3D(
                            current.LocationLine.StartPoint.Plus(offsetVector),
                            current.LocationLine.EndPoint.Plus(offsetVector));

                        var nodes = ismVerticalBrace.Nodes;
                        foreach (var node in nodes)
                        {
                            node.RemoveMember(ismVerticalBrace);
                        }
                    }

                    this.SetLocation(ismVerticalBrace, current.LocationLine);

                    ismVerticalBrace.Material = this.GetMaterial(rssVerticalBrace);

                    MaterialUtils.SetSystemKind(ismVerticalBrace, ismVerticalBrace.Material);

                    // rotation fixities
                    this.SetFixities(ismVerticalBrace, rssVerticalBrace);

                    // Defaults to LoadBearing only when no value was set earlier in this loop.
                    if (!ismVerticalBrace.LoadResistance.HasValue)
                        ismVerticalBrace.LoadResistance = IsmLoadResistance.LoadBearing;

                    // shadow model must be copied _after_ the location was set
                    ismVerticalBrace.CopyShadowPlacementPointAndAdjustLocation();
                    ismVerticalBrace.CopyShadowMirrorAndAdjustAll();

                    // Written last, so a brace whose export throws earlier keeps its previous ISM
                    // id.
                    rssVerticalBrace.SetIsmId(ismVerticalBrace.Id);
                }
                catch (Exception e)
                {
                    // The error names the brace by lUID, and the loop continues with the next
                    // brace.
                    StatusReportMethods.ReportError(TaskContext.CurrentTask, "An error occurred during the export of a vertical brace (Error message: " + e.Message + ")", current.Element.lUID);
                }
            }
        }

        /// <summary>
        /// Gets the number of objects.
        /// </summary>
        public override int GetTotalElementsCount()
        {
            // Counted from the GetVerticalBraces collection, while Export walks GetVertBraceList.
            var braces = RssData.Model.GetVerticalBraces();
            return braces.GetCount();
        }
    }
}
