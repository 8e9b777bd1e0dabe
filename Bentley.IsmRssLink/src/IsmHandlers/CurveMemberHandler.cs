/*
 * Turns ISM curve members into RSS columns, beams, horizontal braces and vertical braces, and
 * replays their modification and removal in the RSS model. PreProcess first sets each member's Use
 * from its location and adjusts its placement point; Import and Modify then handle columns, then
 * beams, then everything else, and each item is dispatched on Use to an Add, Modify or Remove
 * path. GetEndPoints puts every member's ends in one direction (bottom to top for columns and
 * vertical braces, left to right for beams and any Use other than column or brace), and its swap
 * flag steers how end fixities, node order and web-opening distances are mapped. Column and beam
 * creation queue rigid-link offsets in two member lists, and SetRigidLinks applies them in a
 * separate, later call. Modify paths read property dictionaries from the first existing RSS
 * object, delete every object found by the member's ISM id, and rebuild the member with those
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using Bentley.Geometry;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.IsmRssLink.RssHandlers;
using Bentley.IsmRssLink.Mappings;
using Bentley.IsmRssLink.Utils;
using System.Linq;

namespace Bentley.IsmRssLink.IsmHandlers
{
    #region CurveMemberHandler
    /// <summary>
    /// The only state declared here is the two rigid-link lists: AddColumn and AddBeam fill them,
    /// and SetRigidLinks filters and consumes them.
    /// </summary>
    internal sealed class CurveMemberHandler : IsmObjectHandler
    {
        #region Member variables

        /// <summary>
        /// Signature of the ConcreteMappings lookups (GetColumnSection, GetBeamSection,
        /// GetHorizontalBraceSection, GetVerticalBracesSection) that GetConcreteSection calls;
        /// GetConcreteSection treats a null result as no matching concrete section.
        /// </summary>
        public delegate RAMDATAACCESSLib.IConcSectProp GetSectionHandler(RssData rssData, IIsmSection ismSection);
             
        /// <summary>
        /// One entry per AddColumn call: the RSS segments created for a column and the horizontal
        /// offset to the column below it, or null when there is none. SetRigidLinks drops the
        /// null-offset entries and links the rest.
        /// </summary>
        List<ColumnRigidLinks> m_ColumnRigidLinks = new List<ColumnRigidLinks>();
        /// <summary>
        /// One entry per AddBeam call: the RSS beam segments and the offsets computed at the beam's
        /// points by GetBeamPoints, trimmed at free ends. SetBeamRigidLinks pairs offsets[i] and
        /// offsets[i + 1] with segment i.
        /// </summary>
        List<BeamRigidLinks> m_BeamRigidLinks = new List<BeamRigidLinks>();

        #endregion
        #region CurveMember related methods

        #region Column related methods

        /// <summary>
        /// Sets the framing type on the layout column that shares the column's lUID. A member with
        /// no LoadResistance gets a warning and gravity framing. Moment maps to full moment
        /// framing, Lateral and Column both map to E_FRAMING_IMF, and Gravity maps to gravity
        /// framing. Any other enum value leaves eFramingType as it is; IsImportable rejects None
        /// and NonStructural before the import and modify paths get here.
        /// </summary>
        private void SetColumnLoadResistance(IIsmCurveMember ismCurve, RAMDATAACCESSLib.IColumn rssColumn)
        {          
            var layoutColumn = RssData.Model.GetLayoutColumn(rssColumn.lUID);

            if (!ismCurve.LoadResistance.HasValue)
            {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_WrnLoadResistanceNotSet, ismCurve);
                layoutColumn.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.E_FRAMING_LGRAV;
                return;
            }

            switch (ismCurve.LoadResistance.Value)
            {
                case IsmLoadResistance.Moment:
                    layoutColumn.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.E_FRAMING_FULLMOMENT;
                    break;
                case IsmLoadResistance.Lateral:
                    layoutColumn.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.E_FRAMING_IMF;
                    break;
                case IsmLoadResistance.Gravity:
                    layoutColumn.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.E_FRAMING_LGRAV;
                    break;
                case IsmLoadResistance.Column:
                    layoutColumn.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.E_FRAMING_IMF;
                    break;
            }                
        }

        /// <summary>
        /// Writes all six column end releases as 1 or 0, unlike the ISM-driven overload below,
        /// which skips unset values. When bPointsSwapped is true, each value goes to the flag of
        /// the opposite end. For example, bTorFixedTop = true with a swap sets
        /// rssColumn.bTorFixedBot to 1 and leaves bTorFixedTop to be written from the bTorFixedBot
        /// argument.
        /// </summary>
        private void SetColumnFixities(RAMDATAACCESSLib.IColumn rssColumn, 
            bool bTorFixedTop, bool bMajAxisBendFixedTop, bool bMinAxisBendFixedTop, 
            bool bTorFixedBot, bool bMajAxisBendFixedBot, bool bMinAxisBendFixedBot, bool bPointsSwapped)
        {
            int iTorFixedTop = bTorFixedTop ? 1 : 0;
            if (!bPointsSwapped)
                rssColumn.bTorFixedTop = iTorFixedTop;
            else
                rssColumn.bTorFixedBot = iTorFixedTop;

            int iTorFixedBot = bTorFixedBot ? 1 : 0;
            if (!bPointsSwapped)
                rssColumn.bTorFixedBot = iTorFixedBot;
            else
                rssColumn.bTorFixedTop = iTorFixedBot;

            int iMajAxisFixedTop = bMajAxisBendFixedTop ? 1 : 0;
            if (!bPointsSwapped)
                rssColumn.bMajAxisBendFixedTop = iMajAxisFixedTop;
            else
                rssColumn.bMajAxisBendFixedBot = iMajAxisFixedTop;

            int iMajAxisFixedBot = bMajAxisBendFixedBot ? 1 : 0;
            if (!bPointsSwapped)
                rssColumn.bMajAxisBendFixedBot = iMajAxisFixedBot;
            else
                rssColumn.bMajAxisBendFixedTop = iMajAxisFixedBot;

            int iMinAxisFixedTop = bMinAxisBendFixedTop ? 1 : 0;
            if (!bPointsSwapped)
                rssColumn.bMinAxisBendFixedTop = iMinAxisFixedTop;
            else
                rssColumn.bMinAxisBendFixedBot = iMinAxisFixedTop;

            int iMinAxisFixedBot = bMinAxisBendFixedBot ? 1 : 0;
            if (!bPointsSwapped)
                rssColumn.bMinAxisBendFixedBot = iMinAxisFixedBot;
            else
                rssColumn.bMinAxisBendFixedTop = iMinAxisFixedBot;
        }

        /// <summary>
        /// Copies the ISM end fixities of a single-segment column. Only fixities that are set
        /// overwrite a flag, and a null fixity leaves the current value, so values restored earlier
        /// in SetProperties from columnProps stay in place. GetEndPoints orders columns bottom to
        /// top, so an unswapped member's end 1 is its lower end and goes to the Bot flags. A
        /// swapped member's end 1 goes to Top.
        /// </summary>
        private void SetColumnFixities(IIsmCurveMember ismCurve, RAMDATAACCESSLib.IColumn rssColumn)
        {
            bool bPointsSwapped = AreEndPointsSwapped(ismCurve);

            // check only defined fixity
            if (ismCurve.RAxisRotationFixity1 != null)
            {
                int t = ismCurve.RAxisRotationFixity1.Value ? 1 : 0;
                if (bPointsSwapped)
                    rssColumn.bTorFixedTop = t;
                else
                    rssColumn.bTorFixedBot = t;
            }

            // check only defined fixity
            if (ismCurve.RAxisRotationFixity2 != null)
            {
                int t = ismCurve.RAxisRotationFixity2.Value ? 1 : 0;
                if (bPointsSwapped)
                    rssColumn.bTorFixedBot = t;
                else
                    rssColumn.bTorFixedTop = t;
            }

            // check only defined fixity
            if (ismCurve.SAxisRotationFixity1 != null)
            {
                int t = ismCurve.SAxisRotationFixity1.Value ? 1 : 0;
                if (bPointsSwapped)
                    rssColumn.bMajAxisBendFixedTop = t;
                else
                    rssColumn.bMajAxisBendFixedBot = t;
            }

            // check only defined fixity
            if (ismCurve.SAxisRotationFixity2 != null)
            {
                int t = ismCurve.SAxisRotationFixity2.Value ? 1 : 0;
                if (bPointsSwapped)
                    rssColumn.bMajAxisBendFixedBot = t;
                else
                    rssColumn.bMajAxisBendFixedTop = t;
            }

            // check only defined fixity
            if (ismCurve.TAxisRotationFixity1 != null)
            {
                int t = ismCurve.TAxisRotationFixity1.Value ? 1 : 0;
                if (bPointsSwapped)
                    rssColumn.bMinAxisBendFixedTop = t;
                else
                    rssColumn.bMinAxisBendFixedBot = t;
            }

            // check only defined fixity
            if (ismCurve.TAxisRotationFixity2 != null)
            {
                int t = ismCurve.TAxisRotationFixity2.Value ? 1 : 0;
                if (bPointsSwapped)
                    rssColumn.bMinAxisBendFixedBot = t;
                else
                    rssColumn.bMinAxisBendFixedTop = t;
            }
        }

        /// <summary>
        /// Creates column a object in RSS model.
        /// </summary>
        public static RAMDATAACCESSLib.ILayoutColumn AddColumnSegment(IIsmPoint3D pStart, IIsmPoint3D pEnd,
            RAMDATAACCESSLib.IStory rssStory, RAMDATAACCESSLib.IModel rssModel, 
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType, bool isHanger)
        {
            // Isolates the story's floor type before adding to its layout columns; AddBeamSegment,
            // AddStubCantilever and AddHorizontalBraceSegment do the same before their layout
            // edits.
            rssStory.EnsureFloorTypeIsolation();
            RAMDATAACCESSLib.IFloorType rssFloorType = rssStory.GetFloorType();
            RAMDATAACCESSLib.ILayoutColumns rssLayoutColumns = rssFloorType.GetLayoutColumns();

            RAMDATAACCESSLib.IStories rssStories = rssModel.GetStories();

            // Position of the story in the model's ordered story list, used below to reach the
            // stories directly under and over it.
            int storyIndex = rssModel.GetStoryIndex(rssStory.lUID);

            double endElevation, startElevation;
            // The elevations passed to Add3 are offsets from story elevations. A normal column
            // measures pEnd from this story and pStart from the story below, or from 0 at the
            // lowest story. Example: stories at 120 and 240, story index 1, pStart.Z 120 and
            // pEnd.Z 240 give both offsets as 0.
            if (!isHanger)
            {
                endElevation = pEnd.Z - rssStory.dElevation;

                double storyBelowElevation = storyIndex > 0 ? rssStories.GetAt(storyIndex - 1).dElevation : 0.0;
                startElevation = pStart.Z - storyBelowElevation;
            }
            else
            {
                // A hanger is added on the story under its top story, which the private overload
                // chooses. Here the offset built from pEnd uses the story above and the one built
                // from pStart uses this story. Example: stories at 120 and 240, rssStory at 120,
                // pStart.Z 150 and pEnd.Z 240 give startElevation = 240 - 240 = 0 and endElevation
                // = 150 - 120 = 30. With no story above, the reference is 0.
                double storyAboveElevation = storyIndex + 1 < rssStories.GetCount() ? rssStories.GetAt(storyIndex + 1).dElevation : 0.0;
                startElevation = pEnd.Z - storyAboveElevation;
                endElevation = pStart.Z - rssStory.dElevation;
            }

            // Add3 takes the pEnd XY pair before the pStart XY pair, then endElevation and
            // startElevation, then 1 for a hanger or 0 otherwise.
            return rssLayoutColumns.Add3(rssMaterialType, pEnd.X, pEnd.Y, pStart.X, pStart.Y,
                endElevation, startElevation, (isHanger) ? 1 : 0);
        }

        /// <summary>
        /// Creates column a object in RSS model.
        /// </summary>
        private RAMDATAACCESSLib.ILayoutColumn AddColumnSegment(IIsmPoint3D pStart, IIsmPoint3D pEnd, int storyIndex,
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType, bool isHanger)
        {
            // Resolves the segment's story by index and hands off to the static overload with this
            // handler's model.
            RAMDATAACCESSLib.IStories rssStories = RssData.Model.GetStories();

            RAMDATAACCESSLib.IStory rssStory = rssStories.GetAt(storyIndex);
            // A hanger goes on the story one below storyIndex. At index 0 there is no lower story,
            // so storyIndex itself is kept.
            if (isHanger)
                rssStory = (storyIndex > 0) ? rssStories.GetAt(storyIndex - 1) : rssStory;

            return AddColumnSegment(pStart, pEnd, rssStory, RssData.Model, rssMaterialType, isHanger);
        }

        /// <summary>
        /// Applies everything except geometry to the RSS columns just created for one ISM member,
        /// segment by segment: restored property dictionaries, material values, orientation,
        /// section, end fixities, analysis flag, framing type and ISM id. The dictionaries are null
        /// on a plain import and hold the old object's values when ModifyColumn calls this.
        /// </summary>
        private void SetProperties(IIsmCurveMember ismCurveMember, List<RAMDATAACCESSLib.ILayoutColumn> columnSegments,
            Dictionary<string, object> columnProps, Dictionary<string, object> layoutColumnProps,
            Dictionary<string, object> userColumnProps, Dictionary<string, object> materialProps)
        {
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType = GetMaterialType(ismCurveMember.Material);

            bool bIsSteel = rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_STEEL;
            bool bIsConcrete = rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_CONCRETE;

            // Shared across the loop. Each pass with a section recomputes it, so the warning after
            // the loop reflects the last segment. It stays false when the member has no section or
            // its material is neither steel nor concrete.
            bool bIsSectionMapped = false;

            // Needed by the explicit-flag SetColumnFixities overload to send values to the right
            // column end.
            bool bPointsSwapped = AreEndPointsSwapped(ismCurveMember);

            for (int i = 0; i < columnSegments.Count; i++)
            {
                var layoutColumn = columnSegments[i];
                var rssColumn = RssData.Model.GetColumn(layoutColumn.lUID);

                // Dictionary values go on first, so the mapped section, material values and
                // fixities set further down take precedence over restored values for the same
                // properties.
                ReflectionUtils.SetProperties(rssColumn, columnProps);
                ReflectionUtils.SetProperties(layoutColumn, layoutColumnProps);
                RssApiUtils.SetProperties(rssColumn.GetProperties(), userColumnProps);
                object materalObj = null;
                // Picks the material record that matches the column's own eMaterial so
                // materialProps land on it. For any other material kind, materalObj stays null
                // when passed on.
                switch (rssColumn.eMaterial)
                {
                    case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_USER1:
                        materalObj = RssData.Model.GetOtherMaterial(rssColumn.lMaterialID);
                        break;
                    case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_CONCRETE:
                        materalObj = RssData.Model.GetConcreteMaterial(rssColumn.lMaterialID);
                        break;
                    case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_STEEL:
                        materalObj = RssData.Model.GetSteelMaterial(rssColumn.lMaterialID);
                        break;                   
                }
                ReflectionUtils.SetProperties(materalObj, materialProps);
                // Every segment gets the same rotation angle, taken from the ISM orientation.
                layoutColumn.dOrientation = ismCurveMember.Orientation.GetRotationAngle();

                if (bIsSteel)
                {
                    if (ismCurveMember.Section != null)
                    {
                        // A null SectionShape means the steel section has no RSS equivalent; the
                        // label and eOptimizeShape are then left as created.
                        SectionShape sectionShape = SteelMappings.GetSectionName(ismCurveMember.Section);
                        bIsSectionMapped = (sectionShape != null);
                        if (bIsSectionMapped)
                        {
                            layoutColumn.strSectionLabel = sectionShape.GetSectionSize();
                            rssColumn.eOptimizeShape = sectionShape.GetESTeelSec();
                            
                        }
                    }
                    SetSteelMaterial(ismCurveMember.Material, rssColumn.lMaterialID);
                }
                else if (bIsConcrete)
                {
                    if (ismCurveMember.Section != null)
                    {
                        // GetConcreteSection returns 0 after reporting an error when no concrete
                        // section matches, so 0 means unmapped.
                        int sectionId = GetConcreteSection(ConcreteMappings.GetColumnSection, ismCurveMember);
                        bIsSectionMapped = (sectionId != 0);
                        if (bIsSectionMapped)
                        {                            
                            layoutColumn.lSectionID = sectionId;
                        }
                    }
                    SetConcreteMaterial(ismCurveMember.Material, rssColumn.lMaterialID, IsmCurveMemberUse.Column);
                }

                if (!bIsSectionMapped)
                    StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_SectionNotMapped, ismCurveMember);

                // Segment position in bottom-to-top order. With three segments, i = 0 is first, i
                // = 1 is middle and i = 2 is last. With one segment, bIsOnlySegment is true;
                // bFirstSegment and bLastSegment are also true but unused on that path.
                bool bFirstSegment = (i == 0);
                bool bLastSegment = (i == columnSegments.Count - 1);
                bool bMiddleSegment = (i > 0) && (i < columnSegments.Count - 1);
                bool bIsOnlySegment = (columnSegments.Count == 1);

                if (!bIsOnlySegment)
                {
                    // Joints between segments of one member are fully fixed, and only the member's
                    // outer ends take ISM fixities, with an unset fixity treated as released. The
                    // first segment uses end-1 fixities for its bottom flags and the last segment
                    // uses end-2 fixities for its top flags. Both are mirrored when the member's
                    // points were swapped.
                    if (bFirstSegment)
                        SetColumnFixities(rssColumn, true, true, true, 
                            ismCurveMember.RAxisRotationFixity1 != null && ismCurveMember.RAxisRotationFixity1.Value,
                            ismCurveMember.SAxisRotationFixity1 != null && ismCurveMember.SAxisRotationFixity1.Value, 
                            ismCurveMember.TAxisRotationFixity1 != null && ismCurveMember.TAxisRotationFixity1.Value, 
                            bPointsSwapped);
                    else if (bMiddleSegment)
                        SetColumnFixities(rssColumn, true, true, true, true, true, true, bPointsSwapped);
                    else if (bLastSegment)
                        SetColumnFixities(rssColumn,
                            ismCurveMember.RAxisRotationFixity2 != null && ismCurveMember.RAxisRotationFixity2.Value,
                            ismCurveMember.SAxisRotationFixity2 != null && ismCurveMember.SAxisRotationFixity2.Value,
                            ismCurveMember.TAxisRotationFixity2 != null && ismCurveMember.TAxisRotationFixity2.Value,
                            true, true, true, bPointsSwapped);
                }
                else
                    SetColumnFixities(ismCurveMember, rssColumn);

                // Segments without a mapped section are marked not to be analyzed.
                rssColumn.EAnalyzeFlag = (bIsSectionMapped) ? RAMDATAACCESSLib.EAnalyzeFlag.E_AF_ANALYZE : RAMDATAACCESSLib.EAnalyzeFlag.E_AF_NOANALYZE;

                SetColumnLoadResistance(ismCurveMember, rssColumn);

                // Each segment is tagged with the same ISM id, which is the id RemoveColumn and
                // ModifyColumn pass to FindColumnsById.
                rssColumn.SetIsmId(ismCurveMember.Id);
            }                        

            if (!bIsSectionMapped)
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_SectionNotMapped, ismCurveMember);
        }

        /// <summary>
        /// Decides whether a single-story column is created as a hanger. The column's top must lie
        /// inside the span of an attached beam, its bottom must meet another beam or column, and no
        /// other column may end at its bottom point. Each test returns false on its first failure,
        /// and true needs all of them to pass.
        /// </summary>
        private bool IsHanger(IIsmCurveMember ismCurveMember)
        {
            IIsmPoint3D pStart = null, pEnd = null;
            GetEndPoints(ismCurveMember, out pStart, out pEnd);

            List<IIsmNode> curveMemNodeList = ismCurveMember.NodesInOrder.ToList();

            IIsmNode closestNodeToStart = null, closestNodeToEnd = null;

            // Both distances start at Double.MaxValue so the first node always wins. The strict
            // comparison keeps the earlier node on ties.
            double dStartDist = Double.MaxValue, dEndDist = Double.MaxValue;

            foreach (var node in curveMemNodeList)
            {
                IIsmPoint3D pLoc = GetPoint(node.Location);

                if (pLoc.Distance(pStart) < dStartDist)
                {
                    dStartDist = pLoc.Distance(pStart);
                    closestNodeToStart = node;
                }

                if (pLoc.Distance(pEnd) < dEndDist)
                {
                    dEndDist = pLoc.Distance(pEnd);
                    closestNodeToEnd = node;
                }
            }

            List<IIsmNode> startNodes = new List<IIsmNode>();
            if (closestNodeToStart != null)
            {
                // Several ISM nodes can sit at one location, so every node within 0.0001 of the
                // closest one is gathered and all their members are considered.
                startNodes = curveMemNodeList.FindAll(x => GetPoint(x.Location).Distance(GetPoint(closestNodeToStart.Location)) < 0.0001);
            }

            List<IIsmNode> endNodes = new List<IIsmNode>();
            // When one node is nearest to both ends, for example on a member with a single node,
            // the end nodes stay empty. That makes attachedBeams empty and the test fail.
            if (closestNodeToEnd != null && closestNodeToStart != closestNodeToEnd)
            {
                endNodes = curveMemNodeList.FindAll(x => GetPoint(x.Location).Distance(GetPoint(closestNodeToEnd.Location)) < 0.0001);
            }

            List<IIsmMember> attachedColumns = new List<IIsmMember>();

            foreach (var node in startNodes)
            {
                List<IIsmMember> memList = node.Members.ToList();
                // Bottom candidates are other curve members with a location whose Use is Beam or
                // Column. The member itself is excluded by a case-insensitive id match.
                attachedColumns.AddRange(memList.FindAll(x => (x.Id.Equals(ismCurveMember.Id, StringComparison.InvariantCultureIgnoreCase) == false) &&
                    (x is IIsmCurveMember) &&
                    ((x as IIsmCurveMember).Location != null) &&
                    (((x as IIsmCurveMember).Use == IsmCurveMemberUse.Beam) || ((x as IIsmCurveMember).Use == IsmCurveMemberUse.Column))));
            }

            List<IIsmMember> attachedBeams = new List<IIsmMember>();

            foreach (var node in endNodes)
            {
                List<IIsmMember> memList = node.Members.ToList();
                // Top candidates are beams only, with the same exclusion of the member itself.
                attachedBeams.AddRange(memList.FindAll(x => (x.Id.Equals(ismCurveMember.Id, StringComparison.InvariantCultureIgnoreCase) == false) &&
                    (x is IIsmCurveMember) &&
                    ((x as IIsmCurveMember).Location != null) && ((x as IIsmCurveMember).Use == IsmCurveMemberUse.Beam)));
            }
            
            if (attachedColumns.Count == 0)
                return false;

            if (attachedBeams.Count == 0)
                return false;

            // Despite its name, this holds the location of the node nearest the column's top end,
            // which is the point that must lie inside a beam.
            IIsmPoint3D bottomBeamPoint = GetPoint(closestNodeToEnd.Location);

            bool bTopAtBeamCorrect = false;
            // Only the first attached beam with at least two points is examined, because every
            // branch inside that case breaks out of the loop.
            foreach (var mem in attachedBeams)
            {
                IIsmCurveMember ismCurveMember1 = mem as IIsmCurveMember;

                List<IIsmPoint3D> beamPoints = GetBeamPoints(ismCurveMember1, out bool bIsStartConnected, out bool bIsEndConnected);

                if (beamPoints.Count >= 2)
                {
                    IIsmPoint3D beamStartPoint = beamPoints[0];
                    IIsmPoint3D beamEndPoint = beamPoints[beamPoints.Count - 1];

                    // Beside an unconnected end, when there are more than three points, the next
                    // point inward is used as that end. This matches AddCantileverSegments, which
                    // treats the outermost point at a free end as a cantilever tip.
                    if (bIsStartConnected == false && beamPoints.Count > 3)
                    {
                        beamStartPoint = beamPoints[1];
                    }

                    if (bIsEndConnected == false && beamPoints.Count > 3)
                    {
                        beamEndPoint = beamPoints[beamPoints.Count - 2];
                    }

                    // The column top must not coincide within 0.0001 with either effective beam
                    // end, and it must lie on the segment between them. Only then is the top
                    // accepted.
                    if (bottomBeamPoint.Equals(beamEndPoint, 0, 0.0001) || bottomBeamPoint.Equals(beamStartPoint, 0, 0.0001))
                    {
                        bTopAtBeamCorrect = false;
                        break;
                    }

                    if (GeometryUtils.IsPointOnLineAndBetweenPoints(beamStartPoint, bottomBeamPoint, beamEndPoint) == false)
                    {
                        bTopAtBeamCorrect = false;
                        break;
                    }

                    bTopAtBeamCorrect = true;
                    break;
                }
            }

            if (!bTopAtBeamCorrect)
                return false;

            // Location of the node nearest the column's bottom, compared below with the ends of
            // each member attached there.
            IIsmPoint3D topColumnPoint = GetPoint(closestNodeToStart.Location);

            foreach (var mem in attachedColumns)
            {
                IIsmCurveMember ismCurveMember1 = mem as IIsmCurveMember;

                // A column whose upper end, after normalization, meets this column's bottom point
                // means this column is stacked, not hanging. Columns that end elsewhere are
                // ignored.
                if (ismCurveMember1.Use == IsmCurveMemberUse.Column)
                {
                    IIsmPoint3D startColumnPoint1 = null, endColumnPoint1 = null;

                    GetEndPoints(ismCurveMember1, out startColumnPoint1, out endColumnPoint1);

                    if (endColumnPoint1.Equals(pStart, 0, 0.0001))
                        return false;

                    continue;
                }

                List<IIsmPoint3D> beamPoints = GetBeamPoints(ismCurveMember1, out bool bIsStartConnected, out bool bIsEndConnected);

                // Each bottom beam must touch the column's bottom at its first or last point. It
                // may also touch at the second or second-to-last point, next to an unconnected
                // end, when the beam has more than three points. A beam touched anywhere else
                // rules out a hanger.
                if (beamPoints.Count >= 2)
                {
                    bool firstPointSame = beamPoints[0].Equals(topColumnPoint, 0, 0.0001);
                    bool lastPointSame = beamPoints[beamPoints.Count - 1].Equals(topColumnPoint, 0, 0.0001);
                    bool secondPointSame = false;
                    bool secondLastPointSame = false;

                    if (!bIsStartConnected && beamPoints.Count > 3)
                        secondPointSame = beamPoints[1].Equals(topColumnPoint, 0, 0.0001);

                    if (!bIsEndConnected && beamPoints.Count > 3)
                        secondLastPointSame = beamPoints[beamPoints.Count - 2].Equals(topColumnPoint, 0, 0.0001);
                        
                    if (!firstPointSame && !lastPointSame && !secondPointSame && !secondLastPointSame)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the horizontal offset from this column's bottom to the top of a column standing
        /// beneath it. Returns null when there is no such column or the offset is shorter than
        /// 0.0001. Nodes come from the shadow model when one exists, and they are reversed for
        /// swapped members so the first node is the bottom one.
        /// </summary>
        private IIsmPoint3D GetColumnOffset(IIsmCurveMember ismCurveMember)
        {
            bool bPointsSwapped = GetEndPoints(ismCurveMember, out IIsmPoint3D pStart, out IIsmPoint3D pEnd);

            List<IIsmNode> nodes = (IsmData.Model.ShadowModel != null) ? 
                new List<IIsmNode>(IsmData.Model.ShadowModel.FindCurveMember(ismCurveMember.Id).NodesInOrder) : 
                new List<IIsmNode>(ismCurveMember.NodesInOrder);

            if (bPointsSwapped)
                nodes.Reverse();

            // A member without nodes has nothing to link to.
            if (nodes.Count == 0)
                return null;

            IIsmNode firstNode = nodes.First();

            // get first column in order, should be first column
            var columnList = firstNode.Members.OfType<IIsmCurveMember>().Where(x => (x.Id != ismCurveMember.Id && x.Use == IsmCurveMemberUse.Column)).ToList();

            // Candidates are the other Column-use curve members meeting at the bottom node; with
            // none, no link is needed.
            if (columnList.Count == 0)
                return null;

            IIsmPoint3D columnBottomPoint = null;
            double dClosestColumnDist = double.MaxValue;

            // get the closest bottom point of columns attached to node
            foreach (var col in columnList)
            {
                // GetSegment orders each candidate bottom to top. A candidate counts only when it
                // starts below the node and its end point is its nearer end to the node; among
                // those, the one whose end is closest wins. Example: a column from (10.5, 0, 0) to
                // (10.5, 0, 120) under a node at (10, 0, 120) gives a bottom point of (10.5, 0,
                // 120).
                DSegment3d columnSegment = GetSegment(col);
                if (columnSegment.StartPoint.Z < firstNode.Location.Z)
                {
                    double distToPoint = GeometryUtils.ToIsmPoint3D(columnSegment.EndPoint).Distance(firstNode.Location);
                    double distToPoint1 = GeometryUtils.ToIsmPoint3D(columnSegment.StartPoint).Distance(firstNode.Location);
                    if (distToPoint1 < distToPoint)
                        continue;
                    if (distToPoint < dClosestColumnDist)
                    {
                        dClosestColumnDist = distToPoint;
                        columnBottomPoint = GeometryUtils.ToIsmPoint3D(columnSegment.EndPoint);
                    }
                }
            }

            if (columnBottomPoint == null)
                return null;

            // The offset runs from this column's normalized bottom to the lower column's top. In
            // the example above, with pStart at (10, 0, 120), it is (0.5, 0, 0).
            // GetRigidLinkOffsetVector drops any Z part.
            return GetRigidLinkOffsetVector(columnBottomPoint.Minus(pStart));
        }

        /// <summary>
        /// Returns the ISM story whose ReferenceElevation is nearest point.Z, stopping at the first
        /// exact match. Stories without a ReferenceElevation are skipped, so any non-null result
        /// has one. With stories at 0, 120 and 240, Z = 125 yields the 120 story. Returns null when
        /// no story has an elevation.
        /// </summary>
        private IIsmStory FindBestFitStory(IIsmPoint3D point)
        {
            IList<IIsmStory> ismStories = IsmData.Model.GetStories();

            double dDiff = double.MaxValue;
            IIsmStory closestIsmStory = null;

            foreach (var ismStory in ismStories)
            {
                if (ismStory.ReferenceElevation != null)
                {
                    if (MathUtils.DoubleEqualsZero(point.Z - ismStory.ReferenceElevation.Value))
                    {
                        closestIsmStory = ismStory;
                        break;
                    }
                    else if (Math.Abs(point.Z - ismStory.ReferenceElevation.Value) < dDiff)
                    {
                        dDiff = Math.Abs(point.Z - ismStory.ReferenceElevation.Value);
                        closestIsmStory = ismStory;
                    }
                }
            }

            return closestIsmStory;
        }

        /// <summary>
        /// Moves a column end that is off its best-fit story elevation, but only when that end's
        /// node joins exactly two members and both are columns. The end moves vertically to the Z
        /// of the next node inward when the member has more than two nodes, and otherwise to the
        /// story's elevation. With isSwapped, the normalized start belongs to LastNode and the end
        /// belongs to FirstNode, so the node choices are mirrored.
        /// </summary>
        private void ColumnSpliceLocationAdjustmentCreate(IIsmCurveMember ismCurveMember, ref IIsmPoint3D pStart, ref IIsmPoint3D pEnd, bool isSwapped)
        {
            if (ismCurveMember.Use != IsmCurveMemberUse.Column)
                return;

            IIsmStory ismStory = FindBestFitStory(pStart);

            if (ismStory != null)
            {
                // ReferenceElevation is non-null here because FindBestFitStory only returns
                // stories that have one.
                if (!MathUtils.DoubleEquals(ismStory.ReferenceElevation.Value, pStart.Z))
                {
                    if ((isSwapped && ismCurveMember.LastNode != null) || (!isSwapped && ismCurveMember.FirstNode != null))
                    {
                        IList<IIsmMember> members = isSwapped ? ismCurveMember.LastNode.Members : ismCurveMember.FirstNode.Members;

                        if (members.Count == 2 && members.All(x => x.IsmType == IsmObjectType.eCurveMemberObject && (x as IIsmCurveMember).Use == IsmCurveMemberUse.Column))
                        {
                            double dElevation;

                            // Example: an unswapped column with nodes in order at Z 130, 200 and
                            // 360, whose start at 130 is off the 120 story, gets its start moved
                            // to Z 200, the second node's elevation. With only two nodes, it would
                            // move to 120.
                            if (ismCurveMember.Nodes.Count > 2)
                                dElevation = isSwapped ? ismCurveMember.NodesInOrder[ismCurveMember.Nodes.Count - 2].Location.Z : ismCurveMember.NodesInOrder[1].Location.Z;
                            else
                                dElevation = ismStory.ReferenceElevation.Value;

                            pStart = IsmData.Api.NewPoint3D(pStart.X, pStart.Y, dElevation);
                        }
                    }
                }
            }
            
            ismStory = FindBestFitStory(pEnd);

            if (ismStory != null)
            {
                if (!MathUtils.DoubleEquals(ismStory.ReferenceElevation.Value, pEnd.Z))
                {
                    if ((isSwapped && ismCurveMember.FirstNode != null) || (!isSwapped && ismCurveMember.LastNode != null))
                    {
                        IList<IIsmMember> members = isSwapped ? ismCurveMember.FirstNode.Members : ismCurveMember.LastNode.Members;

                        if (members.Count == 2 && members.All(x => x.IsmType == IsmObjectType.eCurveMemberObject && (x as IIsmCurveMember).Use == IsmCurveMemberUse.Column))
                        {
                            double dElevation;

                            if (ismCurveMember.Nodes.Count > 2)
                                dElevation = isSwapped ? ismCurveMember.NodesInOrder[1].Location.Z : ismCurveMember.NodesInOrder[ismCurveMember.Nodes.Count - 2].Location.Z;
                            else
                                dElevation = ismStory.ReferenceElevation.Value;

                            pEnd = IsmData.Api.NewPoint3D(pEnd.X, pEnd.Y, dElevation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates one RSS column per story the member spans. The ends are normalized and
        /// splice-adjusted, then the story indices GetClosestStoryIndex returns for the bottom and
        /// top give the range, and each loop index names the story at a segment's top. Properties
        /// are applied to all segments together, and the offset to any column below is queued for
        /// SetRigidLinks.
        /// </summary>
        private void AddColumn(IIsmCurveMember ismCurveMember,
            Dictionary<string, object> columnProps = null, Dictionary<string, object> layoutColumnProps  = null,
            Dictionary<string, object> userColumnProps  = null, Dictionary<string, object> materialProps = null)
        {
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType = GetMaterialType(ismCurveMember.Material);

            // A material other than steel or concrete only raises a warning; the column is still
            // created with the E_MB_USER1 type.
            if (rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_USER1)
            {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_WrnMaterialIsNotSteelOrConcrete, ismCurveMember);
            }

            GetEndPoints(ismCurveMember, out IIsmPoint3D pStart, out IIsmPoint3D pEnd);

            ColumnSpliceLocationAdjustmentCreate(ismCurveMember, ref pStart, ref pEnd, AreEndPointsSwapped(ismCurveMember));

            // Both story indices come from GetClosestStoryIndex on the adjusted end elevations.
            int storyIndexTop = RssData.Model.GetClosestStoryIndex(pEnd.Z);

            int storyIndexBottom = RssData.Model.GetClosestStoryIndex(pStart.Z);

            DSegment3d columnSegment = new DSegment3d(pStart.X, pStart.Y, pStart.Z, pEnd.X, pEnd.Y, pEnd.Z);

            List<RAMDATAACCESSLib.ILayoutColumn> columnSegments = new List<RAMDATAACCESSLib.ILayoutColumn>();

            IIsmPoint3D startPoint = pStart;
            IIsmPoint3D endPoint = pEnd;

            // Equal indices would make the loop below empty, so the bottom moves one story down
            // and exactly one segment is built on the top story.
            if (storyIndexBottom == storyIndexTop)
            {
                storyIndexBottom--;
            }

            // At the lowest story, a column that starts below half that story's elevation is taken
            // to rise from the base. With the first story at 120 and pStart.Z = 0, 60 > 0 sets the
            // bottom to -1, so story 0 gets its own segment.
            if (storyIndexBottom == 0)
            {
                RAMDATAACCESSLib.IStory firstStory = RssData.Model.GetStories().GetAt(storyIndexBottom);
                if (firstStory.dElevation / 2.0 > pStart.Z)
                {
                    storyIndexBottom = -1;
                }
            }

            // A difference of more than one story means the column is split at intermediate story
            // planes. With bottom -1 and top 2, the difference is 3 and segments are made for
            // stories 0, 1 and 2. With bottom 0 and top 1, a single segment is made on story 1.
            bool bIsMultiSegment = (Math.Abs(storyIndexTop - storyIndexBottom) > 1);

            bool bIsHanger = false;
            // Hanger detection runs only for single-segment columns, so split columns are never
            // created as hangers.
            if (!bIsMultiSegment)
                bIsHanger = IsHanger(ismCurveMember);

            // For a split column, each pass intersects the member line with the horizontal plane
            // at the story's elevation. The first segment runs from pStart to that plane, middle
            // segments run from the previous segment's end to the next plane, and the last runs
            // from the previous end to pEnd. Consecutive segments therefore share their joints.
            for (int index = storyIndexBottom + 1; index < storyIndexTop + 1; index++)
            {                
                if (bIsMultiSegment)
                {
                    RAMDATAACCESSLib.IStory ismStory = RssData.Model.GetStories().GetAt(index);

                    DPoint3d pPoint = new DPoint3d(0, 0, ismStory.dElevation);
                    DVector3d vVector = new DVector3d(0, 0, 1);
                    DPlane3d segmentsPlane = new DPlane3d(ref pPoint, ref vVector);

                    double dFraction = 0;
                    DPoint3d intersectionPoint = new DPoint3d();

                    DPlane3d.Intersect(ref segmentsPlane, ref columnSegment, ref dFraction, ref intersectionPoint);

                    if (index == storyIndexBottom + 1)
                    {
                        startPoint = GeometryUtils.Api.NewPoint3D(pStart.X, pStart.Y, pStart.Z);
                        endPoint = GeometryUtils.Api.NewPoint3D(intersectionPoint.X, intersectionPoint.Y, intersectionPoint.Z);
                    }
                    else if (index == storyIndexTop)
                    {
                        startPoint = GeometryUtils.Api.NewPoint3D(endPoint.X, endPoint.Y, endPoint.Z);
                        endPoint = GeometryUtils.Api.NewPoint3D(pEnd.X, pEnd.Y, pEnd.Z);
                    }
                    else
                    {
                        startPoint = GeometryUtils.Api.NewPoint3D(endPoint.X, endPoint.Y, endPoint.Z);
                        endPoint = GeometryUtils.Api.NewPoint3D(intersectionPoint.X, intersectionPoint.Y, intersectionPoint.Z);
                    }
                }
                else
                {
                    // Jumping to the top index places the single segment on the top story and ends
                    // the loop after this pass.
                    index = storyIndexTop;
                }

                columnSegments.Add(this.AddColumnSegment(startPoint, endPoint, index, rssMaterialType, bIsHanger));
            }

            // SetProperties runs before the rigid-link entry is queued. The entry shares this
            // segments list, whose first item is the bottom segment that SetColumnRigidLinks
            // links.
            SetProperties(ismCurveMember, columnSegments, columnProps, layoutColumnProps, userColumnProps, materialProps);

            ColumnRigidLinks columnRigiLinks = new ColumnRigidLinks()
            {
                ColumnSegments = columnSegments,
                ColumnOffset = GetColumnOffset(ismCurveMember)
            };
            m_ColumnRigidLinks.Add(columnRigiLinks);
        }
     
        /// <summary>
        /// Removes every RSS column found by this ISM id, which covers all segments of a split
        /// column. The first column's story is isolated before deletion.
        /// </summary>
        private void RemoveColumn(IIsmCurveMember ismCurveMember)
        {
            List<ColumnWrapper> columnList = RssData.Model.FindColumnsById(ismCurveMember.Id);

            if (columnList.Count>0)
                columnList[0].Story.EnsureFloorTypeIsolation();

            RemoveColumns(columnList);
        }

        private void RemoveColumns(IEnumerable<ColumnWrapper> columnList)
        {
            foreach (var columnWrapper in columnList)
            {
                columnWrapper.Remove();
            }
        }      

        /// <summary>
        /// Rebuilds the column instead of editing it in place. The updated ISM object is validated,
        /// the properties of the first existing segment are captured, all segments are removed, and
        /// AddColumn recreates the member with the captured dictionaries. When nothing is found,
        /// empty dictionaries are passed and the column is simply added.
        /// </summary>
        private void ModifyColumn(IIsmCurveMember ismCurveMember)
        {
            ismCurveMember = GetUpdatedObject(ismCurveMember) as IIsmCurveMember;

            if (!CheckWithErrorReport(ismCurveMember))
                return;

            var columnProps = new Dictionary<string, object>();
            var layoutColumnProps = new Dictionary<string, object>();
            var userColumnProps = new Dictionary<string, object>();
            var materialProps = new Dictionary<string, object>();

            List<ColumnWrapper> columnList = RssData.Model.FindColumnsById(ismCurveMember.Id);

            if (columnList.Count > 0)
            {
                var columnWrapper = columnList[0];
                columnWrapper.GetPropertiesData(out columnProps, out layoutColumnProps, out userColumnProps, out materialProps);

                columnWrapper.Story.EnsureFloorTypeIsolation();
            }

            RemoveColumns(columnList);

            AddColumn(ismCurveMember, columnProps, layoutColumnProps, userColumnProps, materialProps);
        }

        /// <summary>
        /// Converts existing RSS columns into hangers, one id list at a time. Each column is
        /// deleted from its story's layout and re-added one level lower with the hanger flag set
        /// and the same coordinates. It then gets its properties from the ISM member found through
        /// its stored id. An exception abandons the rest of that list and is reported with the id
        /// being processed; the next list still runs.
        /// </summary>
        public void CreateHangingColumns(IEnumerable<List<int>> inColumnIds)
        {
            foreach (var colList in inColumnIds)
            {
                int columnId = -1;
                try
                {
                    foreach (var colId in colList)
                    {
                        columnId = colId;
                        var column = m_RssData.Model.GetColumn(colId);
                        var eMaterial = column.eMaterial;
                        var storyAbove = m_RssData.Model.GetStory(column.lStoryID);
                        // The lower story is found by level number (lLevel - 1) through
                        // CurveMemberHandlerUtils, not by list index.
                        var storyBelow = CurveMemberHandlerUtils.GetStory(m_RssData, storyAbove.lLevel - 1);
                        var colIsmId = column.GetIsmId();
                        // The ISM member is found through the id stored on the RSS column. The
                        // same id is stored again on the replacement further down.
                        var ismCurveMem = m_IsmData.Model.FindObject(colIsmId) as IIsmCurveMember;

                        // get old column coordinates
                        double dStartX = 0, dStartY = 0, dStartOffset = 0, dEndX = 0, dEndY = 0, dEndOffset = 0;
                        // Coordinates are read before the layout column is deleted so that the
                        // replacement can reuse them.
                        storyAbove.GetFloorType().GetLayoutColumns().Get(colId).GetLayoutCoordinates2(ref dStartX, ref dStartY, ref dStartOffset, ref dEndX, ref dEndY, ref dEndOffset);

                        // delete old column
                        storyAbove.GetFloorType().GetLayoutColumns().Delete(colId);

                        // create new column
                        var layoutColumn = storyBelow.GetFloorType().GetLayoutColumns().Add3(eMaterial, dEndX, dEndY, dStartX, dStartY, dEndOffset, dStartOffset, 1);

                        // Reapplies mapped properties with no dictionaries, and fixities come from
                        // the ISM member's set fixities as for a single segment. An id that does
                        // not resolve to a curve member leaves ismCurveMem null, and the failure
                        // ends in the catch block.
                        SetProperties(ismCurveMem, new List<RAMDATAACCESSLib.ILayoutColumn>() { layoutColumn }, null, null, null, null);

                        // Store ISM id
                        RssData.Model.GetColumn(layoutColumn.lUID).SetIsmId(colIsmId);
                    }
                }
                catch (Exception e)
                {
                    StatusReportMethods.ReportError(TaskContext.CurrentTask, e.Message, columnId);
                }
            }
        }

        #endregion

        #region Beam Related Methods

        /// <summary>
        /// Returns the member's ends in a fixed direction and reports whether they were swapped.
        /// The ends come from the first and last nodes when present, and otherwise from the
        /// location line. Beams and any Use other than column or brace are ordered left to right by
        /// IsLineLeftToRight, columns and vertical braces bottom to top, and horizontal braces are
        /// never reordered. Example: a column from Z 240 down to Z 0 comes back as 0 to 240 and
        /// returns true.
        /// </summary>
        private bool GetEndPoints(IIsmCurveMember ismCurveMember, out IIsmPoint3D pStart, out IIsmPoint3D pEnd)
        {
            pStart = (ismCurveMember.FirstNode == null) ? GetPoint(ismCurveMember.Location.StartPoint) : ismCurveMember.FirstNode.Location;
            pEnd = (ismCurveMember.LastNode == null) ? GetPoint(ismCurveMember.Location.EndPoint) : ismCurveMember.LastNode.Location;

            if (ismCurveMember.Use != IsmCurveMemberUse.Column && ismCurveMember.Use != IsmCurveMemberUse.VerticalBrace && ismCurveMember.Use != IsmCurveMemberUse.HorizontalBrace)
            {
                if (!GeometryUtils.IsLineLeftToRight(pStart, pEnd))
                {
                    GeometryUtils.SwapPoints(ref pStart, ref pEnd);
                    return true;
                }
            }
            else if (ismCurveMember.Use == IsmCurveMemberUse.VerticalBrace || ismCurveMember.Use == IsmCurveMemberUse.Column)
            {
                if (pStart.Z > pEnd.Z)
                {
                    GeometryUtils.SwapPoints(ref pStart, ref pEnd);
                    return true;
                }
            }         
            return false;
        }

        /// <summary>
        /// Only the swap flag is kept; the normalized points are discarded.
        /// </summary>
        private bool AreEndPointsSwapped(IIsmCurveMember ismCurveMember)
        {
            IIsmPoint3D pStart = null, pEnd = null;
            return GetEndPoints(ismCurveMember, out pStart, out pEnd);
        }

        /// <summary>
        /// Projects an offset onto the XY plane and treats anything shorter than 0.0001 as no
        /// offset. (0.5, 0, 3) becomes (0.5, 0, 0), while (0.00005, 0, 3) returns null, which the
        /// rigid-link code skips.
        /// </summary>
        private IIsmPoint3D GetRigidLinkOffsetVector(IIsmPoint3D offset)
        {
            IIsmPoint3D offsetVector = IsmData.Api.NewPoint3D(offset.X, offset.Y, 0);
            bool bIsValidOffset = (offsetVector.Magnitude() < 0.0001) ? false : true;

            if (bIsValidOffset)
                return offsetVector;

            return null;
        }

        /// <summary>
        /// Pending rigid link for one column: its RSS segments with the bottom segment first, and
        /// the XY offset or null.
        /// </summary>
        private struct ColumnRigidLinks
        {
            public List<RAMDATAACCESSLib.ILayoutColumn> ColumnSegments;
            public IIsmPoint3D ColumnOffset;
        }

        /// <summary>
        /// Pending rigid links for one beam: its RSS segments in order and the offsets at segment
        /// ends, where null means no link at that end.
        /// </summary>
        private struct BeamRigidLinks
        { 
            public List<RAMDATAACCESSLib.ILayoutBeam> BeamSegments;
            public List<IIsmPoint3D> BeamOffsets;
        }

        /// <summary>
        /// The member's line as a geometry segment, running from the start to the end that
        /// GetEndPoints gives.
        /// </summary>
        public DSegment3d GetSegment(IIsmCurveMember ismCurveMember)
        {
            IIsmPoint3D start = null, end = null;
            GetEndPoints(ismCurveMember, out start, out end);

            return new DSegment3d(start.X, start.Y, start.Z, end.X, end.Y, end.Z);
        }

        /// <summary>
        /// Runs over the entries queued by AddColumn and AddBeam, so it belongs after all members
        /// are created. Column entries without an offset are dropped. Beam entries are dropped when
        /// every offset is null, which includes an empty offsets list because zero of zero counts
        /// as all.
        /// </summary>
        public void SetRigidLinks()
        {
            m_ColumnRigidLinks.RemoveAll(x =>  x.ColumnOffset == null);
            m_BeamRigidLinks.RemoveAll(x => x.BeamOffsets.FindAll(y => y == null).Count == x.BeamOffsets.Count);

            m_ColumnRigidLinks.ForEach(SetColumnRigidLinks);
            m_BeamRigidLinks.ForEach(SetBeamRigidLinks);
        }

        /// <summary>
        /// Links only the first (bottom) segment, at its location-line start plus the stored
        /// offset, passing only X and Y. Any exception from SetRigidLink is ignored.
        /// </summary>
        private void SetColumnRigidLinks(ColumnRigidLinks columnRigiLinks)
        {
            if (columnRigiLinks.ColumnOffset == null) return;

            RAMDATAACCESSLib.ILayoutColumn firstColumnSegment = columnRigiLinks.ColumnSegments.First();
            RAMDATAACCESSLib.IColumn firstColumn = RssData.Model.GetColumn(firstColumnSegment.lUID);

            IIsmLineSegment3D firstColumnSegment3D = firstColumn.GetLocationLine();

            IIsmPoint3D offsetPoint = firstColumnSegment3D.StartPoint.Plus(columnRigiLinks.ColumnOffset);
            try
            {
                firstColumn.SetRigidLink(offsetPoint.X, offsetPoint.Y);
            }
            catch
            {
                // This happens when rigid link is already set
            }                                   
        }

        /// <summary>
        /// Links each segment i at its start with offsets[i] and at its end with offsets[i + 1].
        /// With two segments and offsets [a, null, c], segment 0 gets a at its start, segment 1
        /// gets c at its end, and both null positions are skipped. Fewer offsets than segments are
        /// reported against the first segment; any exception is reported against segment i, clamped
        /// to the last segment.
        /// </summary>
        private void SetBeamRigidLinks(BeamRigidLinks beamRigiLinks)
        {
            int i = 0;
            try
            {
                if (beamRigiLinks.BeamOffsets.Count < beamRigiLinks.BeamSegments.Count)
                {
                    StatusReportMethods.ReportError(TaskContext.CurrentTask, "Rigid link not set. Offset not set.", beamRigiLinks.BeamSegments[0].lUID);
                    return;
                }
                                
                beamRigiLinks.BeamSegments.ForEach(x =>
                {
                    SetRigidLink(x, beamRigiLinks.BeamOffsets[i], true);
                    SetRigidLink(x, beamRigiLinks.BeamOffsets[i+1], false);
                    i++;
                });
            }
            catch (Exception e)
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask, "Rigid link not set. " + e.Message, beamRigiLinks.BeamSegments[((i < beamRigiLinks.BeamSegments.Count) ? i : beamRigiLinks.BeamSegments.Count - 1)].lUID);
            }
        }

        /// <summary>
        /// Adds a rigid link at one end of a layout beam. The matching end of the beam's
        /// shear-location line plus the offset vector gives the XY target. A null vector does
        /// nothing.
        /// </summary>
        private void SetRigidLink(RAMDATAACCESSLib.ILayoutBeam layoutBeam, IIsmPoint3D offsetVector, bool atStart)
        {
            if (offsetVector == null) return;

            RAMDATAACCESSLib.IBeam beam = RssData.Model.GetBeam(layoutBeam.lUID);

            IIsmLineSegment3D beamSegment3D = beam.GetLocationLine(RAMDATAACCESSLib.EBeamCoordLoc.E_BEAMCOORDLOC_SHEAR);

            IIsmPoint3D offsetPoint = atStart
                ? ((IIsmCurve3D)beamSegment3D).StartPoint.Plus(offsetVector)
                : ((IIsmCurve3D)beamSegment3D).EndPoint.Plus(offsetVector);

            if (atStart)
                layoutBeam.SetStartRigidLink(offsetPoint.X, offsetPoint.Y);
            else
                layoutBeam.SetEndRigidLink(offsetPoint.X, offsetPoint.Y);
        }

        /// <summary>
        /// Same mapping as SetColumnLoadResistance, applied to the layout beam that shares the
        /// beam's lUID.
        /// </summary>
        private void SetBeamLoadResistance(IIsmCurveMember ismCurve, RAMDATAACCESSLib.IBeam rssBeam)
        {              
            var layoutBeam = RssData.Model.GetLayoutBeam(rssBeam.lUID);

            if (ismCurve.LoadResistance == null)
            {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_WrnLoadResistanceNotSet, ismCurve);
                layoutBeam.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.E_FRAMING_LGRAV;                                   
                return;
            }

            switch (ismCurve.LoadResistance.Value)
            {
                case IsmLoadResistance.Moment:
                    layoutBeam.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.E_FRAMING_FULLMOMENT;
                    break;
                case IsmLoadResistance.Lateral:
                    layoutBeam.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.E_FRAMING_IMF;
                    break;
                case IsmLoadResistance.Gravity:
                    layoutBeam.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.E_FRAMING_LGRAV;
                    break;
                case IsmLoadResistance.Column:
                    layoutBeam.eFramingType = RAMDATAACCESSLib.EFRAMETYPE.E_FRAMING_IMF;
                    break;
            }                   
        }

        /// <summary>
        /// Beam counterpart of the explicit-flag column overload. All six flags are written, each
        /// to the opposite end when bPointsSwapped is true.
        /// </summary>
        private void SetBeamFixities(RAMDATAACCESSLib.IBeam rssBeam,
            bool bTorFixedStart, bool bMajAxisBendFixedStart, bool bMinAxisBendFixedStart,
            bool bTorFixedEnd, bool bMajAxisBendFixedEnd, bool bMinAxisBendFixedEnd, bool bPointsSwapped)
        {
            int iTorFixedStart = bTorFixedStart ? 1 : 0;
            if (!bPointsSwapped)
                rssBeam.bTorFixedStart = iTorFixedStart;
            else
                rssBeam.bTorFixedEnd = iTorFixedStart;

            int iTorFixedEnd  = bTorFixedEnd ? 1 : 0;
            if (!bPointsSwapped)
                rssBeam.bTorFixedEnd = iTorFixedEnd;
            else
                rssBeam.bTorFixedStart = iTorFixedEnd;

            int iMajAxisFixedStart = bMajAxisBendFixedStart ? 1 : 0;
            if (!bPointsSwapped)
                rssBeam.bMajAxisBendFixedStart = iMajAxisFixedStart;
            else
                rssBeam.bMajAxisBendFixedEnd = iMajAxisFixedStart;

            int iMajAxisFixedEnd = bMajAxisBendFixedEnd ? 1 : 0;
            if (!bPointsSwapped)
                rssBeam.bMajAxisBendFixedEnd = iMajAxisFixedEnd;
            else
                rssBeam.bMajAxisBendFixedStart = iMajAxisFixedEnd;

            int iMinAxisFixedStart = bMinAxisBendFixedStart ? 1 : 0;
            if (!bPointsSwapped)
                rssBeam.bMinAxisBendFixedStart = iMinAxisFixedStart;
            else
                rssBeam.bMinAxisBendFixedEnd = iMinAxisFixedStart;

            int iMinAxisFixedEnd  = bMinAxisBendFixedEnd ? 1 : 0;
            if (!bPointsSwapped)
                rssBeam.bMinAxisBendFixedEnd = iMinAxisFixedEnd;
            else
                rssBeam.bMinAxisBendFixedStart = iMinAxisFixedEnd;
        }

        /// <summary>
        /// Copies set ISM fixities to a single-segment beam. An unswapped end 1 maps to Start and
        /// end 2 maps to End, and a swap exchanges them. Unset fixities leave the restored values
        /// untouched.
        /// </summary>
        private void SetBeamFixities(IIsmCurveMember ismCurve, RAMDATAACCESSLib.IBeam rssBeam)
        {
            bool bPointsSwapped = AreEndPointsSwapped(ismCurve);

            // check only defined fixity
            if (ismCurve.RAxisRotationFixity1 != null)
            {
                int t = ismCurve.RAxisRotationFixity1.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssBeam.bTorFixedStart = t;
                else
                    rssBeam.bTorFixedEnd = t;
            }

            // check only defined fixity
            if (ismCurve.RAxisRotationFixity2 != null)
            {
                int t = ismCurve.RAxisRotationFixity2.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssBeam.bTorFixedEnd = t;
                else
                    rssBeam.bTorFixedStart = t;
            }

            // check only defined fixity
            if (ismCurve.SAxisRotationFixity1 != null)
            {
                int t = ismCurve.SAxisRotationFixity1.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssBeam.bMajAxisBendFixedStart = t;
                else
                    rssBeam.bMajAxisBendFixedEnd = t;
            }

            // check only defined fixity
            if (ismCurve.SAxisRotationFixity2 != null)
            {
                int t = ismCurve.SAxisRotationFixity2.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssBeam.bMajAxisBendFixedEnd = t;
                else
                    rssBeam.bMajAxisBendFixedStart = t;
            }

            // check only defined fixity
            if (ismCurve.TAxisRotationFixity1 != null)
            {
                int t = ismCurve.TAxisRotationFixity1.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssBeam.bMinAxisBendFixedStart = t;
                else
                    rssBeam.bMinAxisBendFixedEnd = t;
            }

            // check only defined fixity
            if (ismCurve.TAxisRotationFixity2 != null)
            {
                int t = ismCurve.TAxisRotationFixity2.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssBeam.bMinAxisBendFixedEnd = t;
                else
                    rssBeam.bMinAxisBendFixedStart = t;
            }
        }

        /// <summary>
        /// Creates beam segment object in RSS model.
        /// </summary>
        public static RAMDATAACCESSLib.ILayoutBeam AddBeamSegment(IIsmPoint3D pStart, IIsmPoint3D pEnd, RAMDATAACCESSLib.IStory rssStory,
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType)
        {
            rssStory.EnsureFloorTypeIsolation();
            RAMDATAACCESSLib.IFloorType rssFloorType = rssStory.GetFloorType();
            RAMDATAACCESSLib.ILayoutBeams rssBeams = rssFloorType.GetLayoutBeams();

            // Elevations are offsets from the story. With the story at 240 and a point at Z 238,
            // the offset is -2.
            double dElevationStart = pStart.Z - rssStory.dElevation;
            double dElevationEnd = pEnd.Z - rssStory.dElevation;
                      
            return rssBeams.Add(rssMaterialType,
                pStart.X, pStart.Y, dElevationStart,
                pEnd.X, pEnd.Y, dElevationEnd);
        }

        /// <summary>
        /// Resolves the story by index and hands off to the static overload.
        /// </summary>
        private RAMDATAACCESSLib.ILayoutBeam AddBeamSegment(IIsmPoint3D pStart, IIsmPoint3D pEnd, int storyIndex,
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType)
        {
            RAMDATAACCESSLib.IStories rssStories = RssData.Model.GetStories();
            RAMDATAACCESSLib.IStory rssStory = rssStories.GetAt(storyIndex);

            return AddBeamSegment(pStart, pEnd, rssStory, rssMaterialType);
        }

        /// <summary>
        /// Adds a cantilever stub whose first point is the supported end and whose second point is
        /// the free end. Elevations are offsets from the story, as in AddBeamSegment.
        /// </summary>
        private RAMDATAACCESSLib.ILayoutBeam AddStubCantilever(IIsmPoint3D pSupportedEnd, IIsmPoint3D pFreeEnd, int storyIndex,
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType)
        {
            RAMDATAACCESSLib.IStories rssStories = RssData.Model.GetStories();
            RAMDATAACCESSLib.IStory rssStory = rssStories.GetAt(storyIndex);

            rssStory.EnsureFloorTypeIsolation();
            RAMDATAACCESSLib.IFloorType rssFloorType = rssStory.GetFloorType();
            RAMDATAACCESSLib.ILayoutBeams rssBeams = rssFloorType.GetLayoutBeams();

            double dElevationSupportedEnd = pSupportedEnd.Z - rssStory.dElevation;
            double dElevationFreeEnd = pFreeEnd.Z - rssStory.dElevation;

            return rssBeams.AddStubCantilever(rssMaterialType,
                pSupportedEnd.X, pSupportedEnd.Y, dElevationSupportedEnd,
                pFreeEnd.X, pFreeEnd.Y, dElevationFreeEnd);
        }

        /// <summary>
        /// Returns the offset from a point on a beam to where a column's line crosses the story's
        /// elevation plane. When the crossing fraction lies between 0 and 1, allowing 0.0001 at
        /// either end, that crossing is the target; otherwise the nearer column end is. Example: a
        /// column from Z 0 to 120 and a story at 120 give fraction 1, so the column top is the
        /// target.
        /// </summary>
        private IIsmPoint3D GetRigidLink(RAMDATAACCESSLib.IStory rssStory, IIsmCurveMember ismCurveMember, IIsmPoint3D pointOnBeam)
        {
            DSegment3d curveMemberSegment3d = GetSegment(ismCurveMember);
            DPoint3d point = new DPoint3d(0, 0, rssStory.dElevation);
            DVector3d vector = new DVector3d(0, 0, 1);
            DPlane3d planeToIntersect = new DPlane3d(ref point, ref vector);

            DPoint3d intersectionPoint = new DPoint3d();
            double dFraction = 0;
            DPlane3d.Intersect(ref planeToIntersect, ref curveMemberSegment3d, ref dFraction, ref intersectionPoint);

            if (Math.Abs(dFraction) < 0.0001 || dFraction > 0)
            {
                if (dFraction <= 1 || Math.Abs(dFraction - 1) <= 0.0001)
                {
                    return GetRigidLinkOffsetVector(GeometryUtils.ToIsmPoint3D(intersectionPoint).Minus(pointOnBeam));
                }
            }

            double dStartPointToPoint = GeometryUtils.ToIsmPoint3D(curveMemberSegment3d.StartPoint).Distance(pointOnBeam);
            double dEndPointToPoint = GeometryUtils.ToIsmPoint3D(curveMemberSegment3d.EndPoint).Distance(pointOnBeam);

            return GetRigidLinkOffsetVector(
                dStartPointToPoint < dEndPointToPoint
                ? GeometryUtils.ToIsmPoint3D(curveMemberSegment3d.StartPoint).Minus(pointOnBeam)
                : GeometryUtils.ToIsmPoint3D(curveMemberSegment3d.EndPoint).Minus(pointOnBeam));
        }
       
        /// <summary>
        /// Returns the offset from a point on a beam to a wall's centerline. It sets the wall's
        /// placement surface to its centerline, which changes the ISM member, then builds a
        /// four-point outline from GetWallOutlinePoints and converts it with GetWallPoints. The
        /// line through wall points 1 and 3, at the beam point's Z, is bounded, and its closest
        /// point is the target.
        /// </summary>
        private IIsmPoint3D GetRigidLink(IIsmSurfaceMember ismSurfaceMember, IIsmPoint3D pointOnBeam)
        {
            ismSurfaceMember.SetPlacementSurfaceAndAdjustAll(IsmPlacementSurface.CenterLine);
            List<IIsmPoint3D> nodePoints = new List<IIsmPoint3D>(ismSurfaceMember.Boundary.ControlPoints());

            PolygonUtils.RemoveSurplusPoints(nodePoints);

            bool isVertical;
            double[] outlinePoints = SurfaceMemberHandler.GetWallOutlinePoints(nodePoints, out isVertical);

            IIsmPoint3D[] rssWallPoints;

            List<IIsmPoint3D> points = new List<IIsmPoint3D>()
            {
                IsmData.Api.NewPoint3D(outlinePoints[0], outlinePoints[2], outlinePoints[4]),
                IsmData.Api.NewPoint3D(outlinePoints[0], outlinePoints[2], outlinePoints[5]),
                IsmData.Api.NewPoint3D(outlinePoints[1], outlinePoints[3], outlinePoints[7]),
                IsmData.Api.NewPoint3D(outlinePoints[1], outlinePoints[3], outlinePoints[6])
            };

            SurfaceMemberHandler.GetWallPoints(points, out rssWallPoints);

            double dFraction;
            DPoint3d intersectionPoint;

            DPoint3d dPoint = GeometryUtils.ToDPoint3D(pointOnBeam);
            DSegment3d segment = new DSegment3d(rssWallPoints[1].X, rssWallPoints[1].Y, pointOnBeam.Z,
                rssWallPoints[3].X, rssWallPoints[3].Y, pointOnBeam.Z);

            segment.ClosestFractionAndPoint(ref dPoint, true, out dFraction, out intersectionPoint);

            return GetRigidLinkOffsetVector(GeometryUtils.ToIsmPoint3D(intersectionPoint).Minus(pointOnBeam));
        }

        /// <summary>
        /// Chooses the support behind a beam point and returns the offset to it. Columns are tried
        /// first: the first column whose XY intersection with the beam gives a first fraction in
        /// (0, 1], with 0.0001 tolerance at 1, is passed to the column overload. Otherwise, the
        /// first wall with at least two boundary control points below the node's Z is passed to the
        /// wall overload. Returns null when members is null or nothing qualifies.
        /// </summary>
        private IIsmPoint3D GetRigidLink(RAMDATAACCESSLib.IStory rssStory, DSegment3d beamSegment, DPoint3d dNodeLocation, List<IIsmMember> members)
        {
            if (members == null)
                return null;

            double dFraction;
            DPoint3d intersectionPoint;
            
            // The intersection point starts as the node's closest point on the bounded beam
            // segment.
            beamSegment.ClosestFractionAndPoint(ref dNodeLocation, true, out dFraction, out intersectionPoint);

            IIsmCurveMember columnSegment = null;

            foreach (var mem in members)
            {
                if (mem is IIsmCurveMember && (mem as IIsmCurveMember).Use == IsmCurveMemberUse.Column)
                {
                    columnSegment = mem as IIsmCurveMember;
                    DSegment3d columnSegmentDSeg = GetSegment(columnSegment);

                    DSegment3d.IntersectXY(ref columnSegmentDSeg, ref beamSegment, out dFraction, out intersectionPoint, 
                        out double dFraction1, out DPoint3d intersectionPoint1);

                    if (dFraction > 0 && (dFraction < 1 || Math.Abs(dFraction - 1) < 0.0001))
                    {
                        break;
                    }
                    columnSegment = null;
                }
            }

            if (columnSegment != null)
                return GetRigidLink(rssStory, columnSegment, GeometryUtils.ToIsmPoint3D(intersectionPoint));

            foreach (var mem in members)
            {
                if (mem is IIsmSurfaceMember && (mem as IIsmSurfaceMember).Use == IsmSurfaceMemberUse.Wall)
                {
                    IIsmSurfaceMember surfaceMember = mem as IIsmSurfaceMember;
                    surfaceMember.SetPlacementSurfaceAndAdjustAll(IsmPlacementSurface.CenterLine);

                    List<IIsmPoint3D> nodePoints = new List<IIsmPoint3D>(surfaceMember.Boundary.ControlPoints());
                    // Despite its name, the filter keeps boundary points strictly below the node's
                    // Z.
                    var nodePointsAtBeamLevel = nodePoints.FindAll(x => x.Z < dNodeLocation.z);

                    if (nodePointsAtBeamLevel.Count >= 2)
                        return GetRigidLink(surfaceMember, GeometryUtils.ToIsmPoint3D(intersectionPoint));
                }
            }

            return null;
        }

        /// <summary>
        /// This function gets beam points and track the connection points to beams or columns 
        /// </summary>
        /// <param name="ismCurveMember"></param>
        /// <param name="bIsStartConnected"></param>
        /// <param name="bIsEndConnected"></param>
        /// <returns></returns>
        private List<IIsmPoint3D> GetBeamPoints(IIsmCurveMember ismCurveMember, out bool bIsStartConnected, out bool bIsEndConnected)
        {
            // Convenience overload for callers that need only the points and the end-connection
            // flags.
            return GetBeamPoints(ismCurveMember, out bIsStartConnected, out bIsEndConnected, out List<IIsmPoint3D> offsets, out List<SupportType> supportsData);
        }

        /// <summary>
        /// Kind of support found at a beam point. Mixed means more than one of beams, columns and
        /// walls. NoInfo means none of them, and it is also used for points inserted at unsupported
        /// ends.
        /// </summary>
        enum SupportType { NoInfo, Beams, Columns, Walls, Mixed };
  
        /// <summary>
        /// This function gets beam points and track the connection points to beams or columns 
        /// </summary>
        /// <param name="ismCurveMember"></param>
        /// <param name="bIsStartConnected"></param>
        /// <param name="bIsEndConnected"></param>
        /// <returns></returns>
        private List<IIsmPoint3D> GetBeamPoints(IIsmCurveMember ismCurveMember, out bool bIsStartConnected, out bool bIsEndConnected, 
            out List<IIsmPoint3D> offsets, out List<SupportType> supportsData)
        {
            // Builds the ordered support points of a beam along its normalized line, with a
            // parallel offset list and a support-type list. The three lists always have equal
            // length, because every add, insert and removal touches all three. The end flags start
            // true and change only as set below. A member with no nodes gets just its two ends,
            // both flagged connected.
            bIsStartConnected = true;
            bIsEndConnected = true;

            GetEndPoints(ismCurveMember, out IIsmPoint3D pStart, out IIsmPoint3D pEnd);

            DSegment3d beamSegment3d = GetSegment(ismCurveMember);

            // Called again to get the swap flag, which reverses the node order so that the nodes
            // run from the normalized start.
            bool bPointsSwapped = GetEndPoints(ismCurveMember, out pStart, out pEnd);

            // Offsets to columns are computed against the story the beam attaches to.
            int attachmentStoryIndex = GetAttachmentStoryIndex(ismCurveMember);
            RAMDATAACCESSLib.IStory rssStory = RssData.Model.GetStories().GetAt(attachmentStoryIndex);

            List<IIsmPoint3D> nodePoints = new List<IIsmPoint3D>();
            offsets = new List<IIsmPoint3D>();
            supportsData = new List<SupportType>();

            // Shadow-model nodes are used when a shadow model exists.
            List<IIsmNode> nodes = (IsmData.Model.ShadowModel != null) ? 
                new List<IIsmNode>(IsmData.Model.ShadowModel.FindCurveMember(ismCurveMember.Id).NodesInOrder) : 
                new List<IIsmNode>(ismCurveMember.NodesInOrder);

            // If beam points are swapped then reverse nodes in order
            if (bPointsSwapped)
                nodes.Reverse();

            // Get members connected to each node
            Dictionary<IIsmNode, List<IIsmMember>> nodeAttachedMembers = new Dictionary<IIsmNode, List<IIsmMember>>();

            foreach (var node in nodes)
            {
                List<IIsmMember> members = new List<IIsmMember>(node.Members);

                // Keeps only members that can support this beam at the node: walls with a boundary
                // point below either beam end, columns that do not lie wholly above the beam, and
                // other beams that pass through the node without ending at it or at this beam's
                // ends. Everything else, including this member, is removed.
                members.RemoveAll(x =>
                {
                    if (x is IIsmSurfaceMember)
                    {
                        IIsmSurfaceMember surfaceMember = x as IIsmSurfaceMember;
                        if (surfaceMember.Use != IsmSurfaceMemberUse.Wall)
                            return true;

                        IIsmCurve3D ismCurve = surfaceMember.Boundary;
                        if (ismCurve == null)
                            return true;

                        var points = ismCurve.ControlPoints();

                        // A wall is dropped when all its boundary control points are at or above
                        // the Z of both beam ends, that is, when nothing of it lies below the
                        // beam.
                        return points.All(p => ((p.Z >= ismCurveMember.Location.StartPoint.Z) && (p.Z >= ismCurveMember.Location.EndPoint.Z)));
                    }

                    var curveMember = x as IIsmCurveMember;
                    if (curveMember == null)
                        return true;

                    bool bIsColumn = curveMember.Use == IsmCurveMemberUse.Column;
                    bool bIsBeam = curveMember.Use == IsmCurveMemberUse.Beam;               

                    if (curveMember.Location == null)
                        return true;
                    
                    bool bIsThisMember = x.Id.Equals(ismCurveMember.Id, StringComparison.InvariantCultureIgnoreCase);

                    if (bIsBeam && !bIsThisMember)
                    {
                        // Another beam is kept only when none of six checks matches within 0.0001:
                        // its start and end against this beam's start, this beam's end, and the
                        // current node. Any match means it only meets here.
                        bool bIsNotThisStart = !curveMember.Location.StartPoint.Equals(ismCurveMember.Location.StartPoint, 0, 0.0001) && 
                            !curveMember.Location.EndPoint.Equals(ismCurveMember.Location.StartPoint, 0, 0.0001);

                        bool bIsNotThisEnd = !curveMember.Location.StartPoint.Equals(ismCurveMember.Location.EndPoint, 0, 0.0001) &&
                            !curveMember.Location.EndPoint.Equals(ismCurveMember.Location.EndPoint, 0, 0.0001);

                        bool bIsNotCurrentNode = !curveMember.Location.StartPoint.Equals(node.Location, 0, 0.0001) &&
                            !curveMember.Location.EndPoint.Equals(node.Location, 0, 0.0001);

                        if (bIsNotThisEnd && bIsNotThisStart && bIsNotCurrentNode)
                        {
                            return false;
                        }
                    }

                    // Columns whose start and end are at or above this beam's start and end Z do
                    // not support it and are removed; other columns are kept.
                    if (bIsColumn && ((curveMember.Location.StartPoint.Z >= ismCurveMember.Location.StartPoint.Z) &&
                        (curveMember.Location.EndPoint.Z >= ismCurveMember.Location.EndPoint.Z)))
                    {
                        return true;
                    }

                    if (bIsColumn)
                        return bIsThisMember;

                    return true;
                });

                nodeAttachedMembers.Add(node, members);
            }

            // Search node which has only one attached beam, check if the attachment beam is horizontal, if yes then store
            for (int i = 0; i < nodes.Count; i++)
            {
                IIsmNode node = nodes[i];                

                List<IIsmMember> mems = new List<IIsmMember>();
                if (nodeAttachedMembers.ContainsKey(node))
                    mems = nodeAttachedMembers[node];
                    
                IIsmPoint3D mPointOnBeam = GetPoint(node.Location);
                // The first and last nodes always produce a point, and inner nodes produce one
                // only when something supports the beam there. Each point also records the offset
                // to its support and its support type.
                if (i == 0 || i == nodes.Count-1 || mems.Count>0)
                {
                    // Add actually curveMember start/end point
                    nodePoints.Add(mPointOnBeam);

                    // The offset uses the node's own location, before that location is projected
                    // onto the beam line below.
                    offsets.Add(GetRigidLink(rssStory, beamSegment3d, GeometryUtils.ToDPoint3D(mPointOnBeam), mems));

                    supportsData.Add(GetTypeOfSupportingMembers(mems));
                }
            }

            if (nodes.Count > 0)
            {
                List<IIsmMember> startMems = new List<IIsmMember>();
                IIsmNode startNode = nodes[0];
                if (nodeAttachedMembers.ContainsKey(startNode))
                    startMems = nodeAttachedMembers[startNode];

                List<IIsmMember> endMems = new List<IIsmMember>();
                IIsmNode endNode = nodes[nodes.Count - 1];
                // When the first and last node are the same node, the end keeps an empty member
                // list and is flagged unconnected.
                if (endNode != startNode && nodeAttachedMembers.ContainsKey(endNode))
                    endMems = nodeAttachedMembers[endNode];

                // A single curve member at an end counts as support when it is a column, or a beam
                // that the node lies inside. With several members, any remaining member counts.
                if (startMems.Count == 1 && startMems[0] is IIsmCurveMember)
                {
                    bIsStartConnected = IsCurveMemberSupport(startMems[0] as IIsmCurveMember, startNode);
                }
                else
                {
                    bIsStartConnected = startMems.Count > 0;
                }

                if (endMems.Count == 1 && endMems[0] is IIsmCurveMember)
                {
                    bIsEndConnected = IsCurveMemberSupport(endMems[0] as IIsmCurveMember, endNode);
                }
                else
                {
                    bIsEndConnected = endMems.Count > 0;
                }
            }

            // Every point is replaced by its closest point on the bounded normalized segment, so
            // all points lie on the beam line.
            DSegment3d segmentToClosestPoint = new DSegment3d(pStart.X, pStart.Y, pStart.Z, pEnd.X, pEnd.Y, pEnd.Z);

            for (int i = 0; i < nodePoints.Count; i++)
            {
                IIsmPoint3D ptLocation = nodePoints[i];
                DPoint3d dPoint = new DPoint3d(ptLocation.X, ptLocation.Y, ptLocation.Z);
                segmentToClosestPoint.ClosestFractionAndPoint(ref dPoint, true, out double dFraction, out DPoint3d intersectionPoint);

                nodePoints[i] = GeometryUtils.Api.NewPoint3D(intersectionPoint.X, intersectionPoint.Y, intersectionPoint.Z);
            }

            if (nodePoints.Count > 0)
            {
                // When the first projected point does not coincide with the beam start, the raw
                // start is inserted as an unsupported tip with no offset, and the start is flagged
                // unconnected; the end is handled the same way. Example: a beam from X 0 to 20
                // whose first supported node projects to X 2 gets points at 0 and 2, with a null
                // offset at 0.
                if (!nodePoints[0].Equals(pStart, 0, 0.0001))
                {
                    bIsStartConnected = false;
                    nodePoints.Insert(0, pStart);
                    offsets.Insert(0, null);
                    supportsData.Insert(0, SupportType.NoInfo);
                }

                if (!nodePoints[nodePoints.Count - 1].Equals(pEnd, 0, 0.0001))
                {
                    bIsEndConnected = false;
                    nodePoints.Add(pEnd);
                    offsets.Add(null);
                    supportsData.Add(SupportType.NoInfo);
                }
            }

            // Reached only when there are no nodes: the beam is represented by its two ends,
            // without offsets.
            if (nodePoints.Count == 0)
            {
                nodePoints.Add(pStart);
                nodePoints.Add(pEnd);
                offsets.Add(null);
                offsets.Add(null);
                supportsData.Add(SupportType.NoInfo);
                supportsData.Add(SupportType.NoInfo);
            }

            // handling situation where members of same types are attached to each other.
            // In such situation RSS throws error that beam already exist as member of segment RSS model.
            // the function also needs to be extended for columns and braces
            for (int i = 0; i < nodePoints.Count - 1; i++)
            {
                // Consecutive coincident points collapse into one. The later point and its support
                // type are removed. Of the two offsets, the non-null one survives, and the later
                // one survives when both are set. Stepping i back re-checks the same point against
                // its new neighbour, so runs of three equal points collapse too.
                if (nodePoints[i].Equals(nodePoints[i + 1], 0, 0.0001))
                {
                    nodePoints.RemoveAt(i + 1);
                    supportsData.RemoveAt(i + 1);
                    if (offsets[i + 1] != null)
                        offsets.RemoveAt(i);
                    else
                        offsets.RemoveAt(i + 1);
                    i--;
                }
            }

            return nodePoints;
        }

        /// <summary>
        /// Classifies the members at a point. Exactly one kind among beams, columns and walls gives
        /// that type, none gives NoInfo, and any combination gives Mixed. Example: a column plus a
        /// wall is Mixed; an empty list is NoInfo.
        /// </summary>
        private SupportType GetTypeOfSupportingMembers(List<IIsmMember> supportingMembers)
        {
            bool bIsColumn = supportingMembers.Any(x => x is IIsmCurveMember && (x as IIsmCurveMember).Use == IsmCurveMemberUse.Column);
            bool bIsBeam = supportingMembers.Any(x => x is IIsmCurveMember && (x as IIsmCurveMember).Use == IsmCurveMemberUse.Beam);
            bool bIsWall = supportingMembers.Any(x => x is IIsmSurfaceMember && (x as IIsmSurfaceMember).Use == IsmSurfaceMemberUse.Wall);

            if (bIsBeam && !bIsColumn && !bIsWall)
                return SupportType.Beams;

            if (bIsColumn && !bIsBeam && !bIsWall)
                return SupportType.Columns;

            if (bIsWall && !bIsBeam && !bIsColumn)
                return SupportType.Walls;

            if (!bIsBeam && !bIsColumn)
                return SupportType.NoInfo;

            return SupportType.Mixed;
        }

        /// <summary>
        /// Decides whether a lone curve member at a beam end supports it. Columns always do. A beam
        /// does only when the node is at neither of its ends, so that it runs through the node. Any
        /// other use does not.
        /// </summary>
        private bool IsCurveMemberSupport(IIsmCurveMember cMem, IIsmNode node)
        {
            bool bIsStart;
            bool bIsEnd;
            if (cMem.Use != IsmCurveMemberUse.Beam)
                return cMem.Use == IsmCurveMemberUse.Column;

            bIsStart = node.Location.Equals(cMem.Location.StartPoint, 0, 0.0001);
            bIsEnd = node.Location.Equals(cMem.Location.EndPoint, 0, 0.0001);

            return !bIsEnd && !bIsStart;
        }

        /// <summary>
        /// This methods adds required segment beams which can be attached to columns and beams if they are exactly 3 or more.
        /// </summary>
        private List<RAMDATAACCESSLib.ILayoutBeam> AddBeamSegments(List<IIsmPoint3D> beamPoints, int storyIndex,
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType, List<SupportType> supportsData)
        {
            // Creates one RSS beam between consecutive support points, skipping inner points
            // supported only by beams so that a single beam spans them. Points [P0, P1, P2] with
            // support types [Columns, Beams, Columns] give one beam, P0–P2. The last point is
            // never skipped.
            List<RAMDATAACCESSLib.ILayoutBeam> beamSegments = new List<RAMDATAACCESSLib.ILayoutBeam>();

            for (int i = 0; i < beamPoints.Count - 1; i++)
            {
                IIsmPoint3D pPoint1 = beamPoints[i];

                // Advancing i here also advances the for loop, so skipped points never start a
                // segment.
                while(((i+1) < beamPoints.Count - 1) && supportsData[i+1] == SupportType.Beams)                
                {
                    i++;
                }

                IIsmPoint3D pPoint2 = beamPoints[i + 1];

                beamSegments.Add(this.AddBeamSegment(pPoint1, pPoint2, storyIndex, rssMaterialType));
            }

            return beamSegments;
        }

        /// <summary>
        /// This method adds cantilever beams to inner segments of beams if both ends are not attached to anything
        /// Or adds it to the open end.
        /// </summary>
        private List<RAMDATAACCESSLib.ILayoutBeam> AddCantileverSegments(List<IIsmPoint3D> beamPoints,
            bool bIsStartConnected, bool bIsEndConnected, int storyIndex, RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType)
        {
            // Builds beams when one or both ends are free, treating the outermost point at a free
            // end as a cantilever tip rather than a support. Both ends free needs more than three
            // points, and one free end needs at least three. Any other combination returns an
            // empty list.
            List<RAMDATAACCESSLib.ILayoutBeam> beamSegments = new List<RAMDATAACCESSLib.ILayoutBeam>();

            IIsmPoint3D pPoint1, pPoint2;

            if (!bIsStartConnected && !bIsEndConnected && beamPoints.Count > 3)
            {
                // With four points, one beam P1–P2 carries both tips: a start cantilever of length
                // |P0P1| and an end cantilever of length |P2P3|.
                if (beamPoints.Count == 4)
                {
                    pPoint1 = beamPoints[1];
                    pPoint2 = beamPoints[2];

                    RAMDATAACCESSLib.ILayoutBeam layoutBeam = this.AddBeamSegment(pPoint1, pPoint2, storyIndex, rssMaterialType);
                    layoutBeam.dStartCantilever = beamPoints[0].Distance(beamPoints[1]);
                    layoutBeam.dEndCantilever = beamPoints[2].Distance(beamPoints[3]);
                    beamSegments.Add(layoutBeam);
                }
                else if (beamPoints.Count >= 5)
                {
                    // With five or more points: P1–P2 with the start cantilever, plain beams up to
                    // P(n-3), then P(n-3)–P(n-2) with the end cantilever. For n = 6 that gives
                    // P1–P2, P2–P3 and P3–P4.
                    pPoint1 = beamPoints[1];
                    pPoint2 = beamPoints[2];

                    RAMDATAACCESSLib.ILayoutBeam layoutBeam = this.AddBeamSegment(pPoint1, pPoint2, storyIndex, rssMaterialType);
                    layoutBeam.dStartCantilever = beamPoints[0].Distance(beamPoints[1]);
                    beamSegments.Add(layoutBeam);

                    for (int i = 2; i < beamPoints.Count - 3; i++)
                    {
                        pPoint1 = beamPoints[i];
                        pPoint2 = beamPoints[i + 1];

                        beamSegments.Add(this.AddBeamSegment(pPoint1, pPoint2, storyIndex, rssMaterialType));
                    }

                    int index = beamPoints.Count;

                    pPoint1 = beamPoints[index - 3];
                    pPoint2 = beamPoints[index - 2];

                    layoutBeam = this.AddBeamSegment(pPoint1, pPoint2, storyIndex, rssMaterialType);
                    layoutBeam.dEndCantilever = beamPoints[index - 2].Distance(beamPoints[index - 1]);
                    beamSegments.Add(layoutBeam);
                }                
            }
            else if (!bIsStartConnected && bIsEndConnected && beamPoints.Count >= 3)
            {
                // Free start only: P1–P2 carries the start cantilever, and plain beams continue to
                // the last point.
                pPoint1 = beamPoints[1];
                pPoint2 = beamPoints[2];

                RAMDATAACCESSLib.ILayoutBeam layoutBeam = this.AddBeamSegment(pPoint1, pPoint2, storyIndex, rssMaterialType);
                layoutBeam.dStartCantilever = beamPoints[0].Distance(beamPoints[1]);
                beamSegments.Add(layoutBeam);

                for (int i = 2; i < beamPoints.Count - 1; i++)
                {
                    pPoint1 = beamPoints[i];
                    pPoint2 = beamPoints[i + 1];

                    beamSegments.Add(this.AddBeamSegment(pPoint1, pPoint2, storyIndex, rssMaterialType));
                }
            }
            else if (bIsStartConnected == true && !bIsEndConnected && beamPoints.Count >= 3)
            {
                // Free end only: plain beams from P0 up to P(n-3), then P(n-3)–P(n-2) with the end
                // cantilever |P(n-2)P(n-1)|. For n = 3, this is just P0–P1 with a cantilever out
                // to P2.
                for (int i = 0; i < beamPoints.Count - 3; i++)
                {
                    pPoint1 = beamPoints[i];
                    pPoint2 = beamPoints[i + 1];

                    beamSegments.Add(this.AddBeamSegment(pPoint1, pPoint2, storyIndex, rssMaterialType));
                }

                int index = beamPoints.Count;
                pPoint1 = beamPoints[index - 3];
                pPoint2 = beamPoints[index - 2];

                RAMDATAACCESSLib.ILayoutBeam layoutBeam = this.AddBeamSegment(pPoint1, pPoint2, storyIndex, rssMaterialType);
                layoutBeam.dEndCantilever = beamPoints[index - 2].Distance(beamPoints[index - 1]);
                beamSegments.Add(layoutBeam);
            }

            return beamSegments;
        }

        /// <summary>
        /// Beam counterpart of the column SetProperties, adding joist handling, an analysis flag
        /// that depends on shear studs, and camber. The dictionaries are null on a plain import and
        /// hold the old object's values when ModifyBeam calls this.
        /// </summary>
        private void SetProperties(IIsmCurveMember ismCurveMember, List<RAMDATAACCESSLib.ILayoutBeam> beamSegments,
            Dictionary<string, object> beamProps, Dictionary<string, object> layoutBeamProps,
            Dictionary<string, object> userBeamProps, Dictionary<string, object> materialProps)
        {
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType = GetMaterialType(ismCurveMember.Material);

            bool bIsSteel = rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_STEEL;
            bool bIsConcrete = rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_CONCRETE;
            // A joist is recognized by its section type, independently of its material.
            bool bIsJoist = (ismCurveMember.Section as IIsmSteelJoist) != null;

            // Steel joists need special handling.
            if (bIsJoist)
                rssMaterialType = RAMDATAACCESSLib.EMATERIALTYPES.E_MB_JOIST;

            bool bIsSectionMapped = false;

            bool bPointsSwapped = AreEndPointsSwapped(ismCurveMember);

            for (int i = 0; i < beamSegments.Count; i++)
            {
                var layoutBeam = beamSegments[i];
                var rssBeam = RssData.Model.GetBeam(layoutBeam.lUID);

                ReflectionUtils.SetProperties(rssBeam, beamProps);
                ReflectionUtils.SetProperties(layoutBeam, layoutBeamProps);
                RssApiUtils.SetProperties(rssBeam.GetProperties(), userBeamProps);
                object materalObj = null;
                switch (rssBeam.eMaterial)
                {
                    case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_USER1:
                        materalObj = RssData.Model.GetOtherMaterial(rssBeam.lMaterialID);
                        break;
                    case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_CONCRETE:
                        materalObj = RssData.Model.GetConcreteMaterial(rssBeam.lMaterialID);
                        break;
                    case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_STEEL:
                        materalObj = RssData.Model.GetSteelMaterial(rssBeam.lMaterialID);
                        break;
                }
                ReflectionUtils.SetProperties(materalObj, materialProps);

                if (bIsSteel)
                {
                    if (ismCurveMember.Section != null)
                    {
                        // For beams, only the section label is written; no optimize shape is set
                        // as it is for columns.
                        SectionShape sectionShape = SteelMappings.GetSectionName(ismCurveMember.Section);
                        bIsSectionMapped = (sectionShape != null);
                        if (bIsSectionMapped)
                        {
                            rssBeam.strSectionLabel = sectionShape.GetSectionSize();
                        }
                    }

                    SetSteelMaterial(ismCurveMember.Material, rssBeam.lMaterialID);
                }
                else if (bIsConcrete)
                {
                    if (ismCurveMember.Section != null)
                    {
                        int sectionId = GetConcreteSection(ConcreteMappings.GetBeamSection, ismCurveMember);
                        bIsSectionMapped = (sectionId != 0);
                        if (bIsSectionMapped)
                        {
                            layoutBeam.lSectionID = sectionId;
                        }
                    }                   

                    SetConcreteMaterial(ismCurveMember.Material, rssBeam.lMaterialID, IsmCurveMemberUse.Beam);
                }
                else if (bIsJoist && ismCurveMember.Section as IIsmSteelJoist != null)
                {
                    // The joist branch is reached only when the material is neither steel nor
                    // concrete, since it follows those branches. It writes the joist material type
                    // to the layout beam and sets a default joist type. When a section name comes
                    // back, it picks the series from isJoistMapped and writes the label; an empty
                    // name counts as unmapped.
                    bool isJoistMapped;
                    string joistSection = SteelMappings.GetJoistSection(ismCurveMember.Section, out isJoistMapped);

                    layoutBeam.eMaterial = rssMaterialType;
                    bIsSectionMapped = !string.IsNullOrEmpty(joistSection);

                    layoutBeam.eMemberJoistType = RAMDATAACCESSLib.EJoistType.E_LHJOISTS;
                    if (bIsSectionMapped)
                    {
                        layoutBeam.eMemberJoistType = isJoistMapped ? RAMDATAACCESSLib.EJoistType.E_LHSERIES : RAMDATAACCESSLib.EJoistType.E_LHDEEPSERIES;
                        rssBeam.strSectionLabel = joistSection;
                    }
                }

                if (!bIsSectionMapped)
                    StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_SectionNotMapped, ismCurveMember);

                bool bFirstSegment = (i == 0);
                bool bLastSegment = (i == beamSegments.Count - 1);
                bool bMiddleSegment = (i > 0) && (i < beamSegments.Count - 1);
                bool bIsOnlySegment = (beamSegments.Count == 1);

                if (!bIsOnlySegment)
                {
                    // Inner ends between segments are fully fixed. The first segment's start takes
                    // the end-1 fixities and the last segment's end takes the end-2 fixities, with
                    // unset ones treated as released, mirrored when the points were swapped.
                    if (bFirstSegment)
                        SetBeamFixities(rssBeam, 
                            ismCurveMember.RAxisRotationFixity1 != null && ismCurveMember.RAxisRotationFixity1.Value,
                            ismCurveMember.SAxisRotationFixity1 != null && ismCurveMember.SAxisRotationFixity1.Value,
                            ismCurveMember.TAxisRotationFixity1 != null && ismCurveMember.TAxisRotationFixity1.Value,
                            true, true, true, bPointsSwapped);
                    else if (bMiddleSegment)
                        SetBeamFixities(rssBeam, true, true, true, true, true, true, bPointsSwapped);
                    else if (bLastSegment)
                        SetBeamFixities(rssBeam, true, true, true,
                            ismCurveMember.RAxisRotationFixity2 != null && ismCurveMember.RAxisRotationFixity2.Value,
                            ismCurveMember.SAxisRotationFixity2 != null && ismCurveMember.SAxisRotationFixity2.Value,
                            ismCurveMember.TAxisRotationFixity2 != null && ismCurveMember.TAxisRotationFixity2.Value, 
                            bPointsSwapped);
                }
                else
                    SetBeamFixities(ismCurveMember, rssBeam);

                // A mapped section is fully analyzed when the member has shear stud zones, and set
                // to E_AF_ANALYZEMASS otherwise. An unmapped section is not analyzed.
                bool bIsStudSet = ismCurveMember.ShearStudZones.Count > 0;

                if (bIsSectionMapped)
                {
                    layoutBeam.EAnalyzeFlag = (bIsStudSet) ? RAMDATAACCESSLib.EAnalyzeFlag.E_AF_ANALYZE :
                        RAMDATAACCESSLib.EAnalyzeFlag.E_AF_ANALYZEMASS;
                }
                else
                {
                    layoutBeam.EAnalyzeFlag = RAMDATAACCESSLib.EAnalyzeFlag.E_AF_NOANALYZE;
                }

                SetBeamLoadResistance(ismCurveMember, rssBeam);

                // Camber is copied only when it is set; otherwise the restored or default value is
                // kept.
                if (ismCurveMember.Camber != null)
                    rssBeam.dCamber = ismCurveMember.Camber.Value;

                // Each segment is tagged with the ISM id that RemoveBeam and ModifyBeam pass to
                // FindBeamsById.
                rssBeam.SetIsmId(ismCurveMember.Id);
            }

            if (!bIsSectionMapped)
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_SectionNotMapped, ismCurveMember);
        }

        /// <summary>
        /// Copies shear stud zones onto a beam's steel design result. This happens only when there
        /// are one to five zones that all share the first zone's stud diameter, length and tensile
        /// strength; otherwise, or without a design result, nothing changes. The limit of five
        /// matches the five segment-length properties set below.
        /// </summary>
        private void AddCompositeBeamStuds(IIsmCurveMember ismCurveMember, RAMDATAACCESSLib.ILayoutBeam rssLayoutBeam)
        {
            if (ismCurveMember.ShearStudZones.Count == 0)
                return;

            if (ismCurveMember.ShearStudZones.Count > 5)
                return;

            bool bIsStudCountSame = true;
            bool bIsStudDiameterSame = true;
            bool bIsStudLengthSame = true;

            // Whatever their names, these locals hold, in order, the first zone's StudDiameter,
            // StudLength and StudTensileStrength, and the loop and the assignments below use them
            // in that order.
            double? allNumberOfStuds = ismCurveMember.ShearStudZonesInOrder[0].StudDiameter;
            double? allDiameterOfStuds = ismCurveMember.ShearStudZonesInOrder[0].StudLength;
            double? allLengthOfStuds = ismCurveMember.ShearStudZonesInOrder[0].StudTensileStrength;

            foreach (var studZone in ismCurveMember.ShearStudZonesInOrder)
            {
                bIsStudCountSame = bIsStudCountSame && MathUtils.DoubleEqualsTiny(studZone.StudDiameter, allNumberOfStuds);
                bIsStudDiameterSame = bIsStudDiameterSame && MathUtils.DoubleEqualsTiny(studZone.StudLength, allDiameterOfStuds);
                bIsStudLengthSame = bIsStudLengthSame && MathUtils.DoubleEqualsTiny(studZone.StudTensileStrength, allLengthOfStuds);
            }

            if (!bIsStudCountSame || !bIsStudDiameterSame || !bIsStudLengthSame)
                return;

            RAMDATAACCESSLib.IBeam rssBeam = RssData.Model.GetBeam(rssLayoutBeam.lUID);

            RAMDATAACCESSLib.ISteelBeamDesignResult steelBeamDesignResult = rssBeam.GetSteelDesignResult();

            if (steelBeamDesignResult == null)
                return;

            // set studs
            if (allNumberOfStuds != null)
                rssBeam.dStudDiameter = allNumberOfStuds.Value;
            if (allDiameterOfStuds != null)
                rssBeam.dStudLength = allDiameterOfStuds.Value;
            if (allLengthOfStuds != null)
                rssBeam.dStudTensileStrength = allLengthOfStuds.Value;

            // The stud-count array is emptied by removing index 0 once per element and written
            // back empty. It is then sized to the zone count, filled with each zone's StudCount,
            // and written again. Zones with no StudCount add no entry.
            RAMDATAACCESSLib.DAArray numOfStudsArray = steelBeamDesignResult.GetNumStudsInSegments();
            int arraySize = 0;
            numOfStudsArray.GetSize(ref arraySize);

            for (int i = 0; i < arraySize; i++)
            {
                numOfStudsArray.RemoveAt(0);
            }

            steelBeamDesignResult.SetNumStudsInSegments(numOfStudsArray);

            numOfStudsArray.SetSize(ismCurveMember.ShearStudZonesInOrder.Count);

            int index = 0;
            foreach (var studZone in ismCurveMember.ShearStudZonesInOrder)
            {
                if (studZone.StudCount != null)
                {
                    object obj = studZone.StudCount.Value;
                    numOfStudsArray.Add(ref obj, ref index);
                }

                if (studZone.ZoneLength != null)
                {
                    // A zone Index from 0 to 4 selects which segment length is set; any other
                    // index is ignored.
                    switch (studZone.Index)
                    {
                        case 0:
                            rssBeam.dStudSegment1Length = studZone.ZoneLength.Value;
                            break;
                        case 1:
                            rssBeam.dStudSegment2Length = studZone.ZoneLength.Value;
                            break;
                        case 2:
                            rssBeam.dStudSegment3Length = studZone.ZoneLength.Value;
                            break;
                        case 3:
                            rssBeam.dStudSegment4Length = studZone.ZoneLength.Value;
                            break;
                        case 4:
                            rssBeam.dStudSegment5Length = studZone.ZoneLength.Value;
                            break;
                        default:
                            break;
                    }
                }
            }

            steelBeamDesignResult.SetNumStudsInSegments(numOfStudsArray);
        }

        /// <summary>
        /// Creates the RSS beams for one member. The attachment story must exist, the support
        /// points come from GetBeamPoints, and the end flags then choose between plain segments,
        /// stub cantilevers and cantilevered segments. Properties, the rigid-link entry and web
        /// openings follow, in that order.
        /// </summary>
        private void AddBeam(IIsmCurveMember ismCurveMember, 
            Dictionary<string, object> beamProps = null, Dictionary<string, object> layoutBeamProps = null,
            Dictionary<string, object> userBeamProps = null, Dictionary<string, object> materialProps = null)
        {
            // -1 means no RSS story matches, so nothing is created.
            int storyIndex = GetAttachmentStoryIndex(ismCurveMember);
            if (storyIndex == -1)
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ErrNoSuitableLevelFound, ismCurveMember);
                return;
            }

            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType = GetMaterialType(ismCurveMember.Material);

            bool bIsSteel = rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_STEEL;
            bool bIsConcrete = rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_CONCRETE;
            bool bIsJoist = (ismCurveMember.Section as IIsmSteelJoist) != null;

            // Steel joists need special handling.
            if (bIsJoist)
                rssMaterialType = RAMDATAACCESSLib.EMATERIALTYPES.E_MB_JOIST;

            // Other materials only raise a warning. The beam is still created, with E_MB_USER1
            // unless it is a joist.
            if (bIsSteel == false && bIsConcrete == false && bIsJoist == false)
            {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_WrnMaterialIsNotSteelOrConcrete, ismCurveMember);
            }

            List<IIsmPoint3D> beamPoints = GetBeamPoints(ismCurveMember, out bool bIsStartConnected, out bool bIsEndConnected, out List<IIsmPoint3D> offsets, out List<SupportType> supportsData);

            // Plain segments are used when both ends are supported, or when neither end is
            // supported and the beam has only its two end points. Example: a beam with both ends
            // on columns and one column at mid-span gives three points and two segments.
            bool bIsSegmentBeam = (bIsStartConnected && bIsEndConnected && beamPoints.Count >= 2) ||
                (bIsStartConnected == false && bIsEndConnected == false && beamPoints.Count == 2);

            if (!bIsSegmentBeam)
            {
                // In cantilevered layouts, a free end's point is a tip rather than a segment end,
                // so its offset is dropped to keep offsets[i] and offsets[i + 1] aligned with
                // segment i. Example: with a free start and points P0 to P3, the segments P1–P2
                // and P2–P3 use offsets 1 to 3.
                if (!bIsStartConnected)
                {
                    if (offsets.Count > 0)
                        offsets.RemoveAt(0);
                }

                if (!bIsEndConnected)
                {
                    if (offsets.Count > 0)
                        offsets.RemoveAt(offsets.Count - 1);
                }
            }

            List<RAMDATAACCESSLib.ILayoutBeam> beamSegments = new List<RAMDATAACCESSLib.ILayoutBeam>();
                          
            if (bIsSegmentBeam)
            {
                beamSegments = AddBeamSegments(beamPoints, storyIndex, rssMaterialType, supportsData);
            }
            else if (bIsStartConnected == false && bIsEndConnected == false && beamPoints.Count == 3)
            {
                // Both ends free with one support in between: two stubs run outward from the
                // middle point, one to each end.
                IIsmPoint3D pPoint1 = beamPoints[1];
                IIsmPoint3D pPoint2 = beamPoints[0]; 
                beamSegments.Add(this.AddStubCantilever(pPoint1, pPoint2, storyIndex, rssMaterialType));

                pPoint2 = beamPoints[2];
                beamSegments.Add(this.AddStubCantilever(pPoint1, pPoint2, storyIndex, rssMaterialType));                
            }
            else if ((bIsStartConnected && !bIsEndConnected) || (!bIsStartConnected && bIsEndConnected))
            {
                // One free end and no inner support: a single stub runs from the supported end to
                // the free end.
                if (beamPoints.Count == 2)
                {
                    IIsmPoint3D pPoint1 = bIsStartConnected ? beamPoints[0] : beamPoints[1];
                    IIsmPoint3D pPoint2 = bIsStartConnected ? beamPoints[1] : beamPoints[0];
                    beamSegments.Add(this.AddStubCantilever(pPoint1, pPoint2, storyIndex, rssMaterialType));
                }
                else
                {
                    beamSegments = AddCantileverSegments(beamPoints, bIsStartConnected, bIsEndConnected, storyIndex, rssMaterialType);
                }
            }
            else
            {
                // Reached when both ends are free and the beam has neither two nor three points.
                beamSegments = AddCantileverSegments(beamPoints, bIsStartConnected, bIsEndConnected, storyIndex, rssMaterialType);
            }

            SetProperties(ismCurveMember, beamSegments, beamProps, layoutBeamProps, userBeamProps, materialProps);

            BeamRigidLinks beamRigiLinks = new BeamRigidLinks()
            {
                BeamSegments = beamSegments,
                BeamOffsets = offsets
            };
            m_BeamRigidLinks.Add(beamRigiLinks);

            // Web openings are placed after the segments exist, because each opening is attached
            // to the segment that covers its distance.
            ImportBeamWebOpenings(ismCurveMember, beamSegments);
        }

        /// <summary>
        /// Horizontal distance is the centre X plus the coordinate-system origin X. Vertical
        /// distance is the top of the circle (centre Y plus radius) plus origin Z, and width and
        /// height are the diameter. Example: centre (30, -2), radius 3 and origin 0 give 30, 1 and
        /// a 6 by 6 opening. Always returns true.
        /// </summary>
        private bool GetCircularWebOpeningParameters(IIsmCircularArc2D circularArc2D, IIsmCoordinateSystem3D coorSys, 
            out double width, out double height, out double horDist, out double verDist)
        {
            horDist = circularArc2D.Center.X + coorSys.Origin.X;
            verDist = circularArc2D.Center.Y + circularArc2D.Radius + coorSys.Origin.Z;
            width = circularArc2D.Radius * 2;
            height = circularArc2D.Radius * 2;

            return true;
        }

        /// <summary>
        /// Uses the bounding box of the polyline's first four points. Example: X from 10 to 16, Y
        /// from -4 to 0, origin 0 and RAxis +X give width 6, height 4, horizontal distance 10 + 3 =
        /// 13 and vertical distance 0. With RAxis -X the half width is subtracted instead, giving
        /// 7. Always returns true.
        /// </summary>
        private bool GetRectangularWebOpeningParameters(IIsmPolyline2D polyLine2D, IIsmCoordinateSystem3D coorSys, 
            out double width, out double height, out double horDist, out double verDist)
        {
            IIsmPoint2D[] pts = { polyLine2D.Point(0), polyLine2D.Point(1), polyLine2D.Point(2), polyLine2D.Point(3) };

            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = Double.MinValue;
            double maxY = Double.MinValue;

            foreach (var pt in pts)
            {
                minX = Math.Min(pt.X, minX);
                minY = Math.Min(pt.Y, minY);
                maxX = Math.Max(pt.X, maxX);
                maxY = Math.Max(pt.Y, maxY);
            }

            width = maxX - minX;
            height = maxY - minY;

            bool isRAxisNegativeX = coorSys.RAxis.Equals(GeometryUtils.Api.NewPoint3D(-1, 0, 0), 0, 0.0001);

            horDist = minX + coorSys.Origin.X + ((isRAxisNegativeX ? -1 : 1) * width / 2);
            verDist = maxY + coorSys.Origin.Z;

            return true;
        }

        /// <summary>
        /// Finds the segment that covers a distance measured along the whole beam and returns the
        /// distance relative to that segment's start. Example: segments of length 10 and 15 with
        /// horDist 18 give the second segment and 8. A distance past the total length returns null.
        /// </summary>
        private RAMDATAACCESSLib.ILayoutBeam GetLayoutBeamForWebOpening(IEnumerable<RAMDATAACCESSLib.ILayoutBeam> beamSegments, double horDist, out double relativeHorDist)
        {
            double dLength = 0;
            relativeHorDist = 0;

            foreach (RAMDATAACCESSLib.ILayoutBeam lBeam in beamSegments)
            {
                RAMDATAACCESSLib.IBeam rBeam = RssData.Model.GetBeam(lBeam.lUID);

                relativeHorDist = horDist - dLength;

                dLength += rBeam.GetLocationLine().Length;

                if (dLength >= horDist)
                    return lBeam;
            }

            return null;
        }

        /// <summary>
        /// Only extrusions have an opening shape here; the first surface of the extrusion's base
        /// shape is returned.
        /// </summary>
        private IIsmSurface2D GetWebOpeningSurface(IIsmGeometric geometry)
        {
            if (!(geometry is IIsmVolumeExtrusion3D))
                return null;

            IIsmVolumeExtrusion3D extrusionGeometry = geometry as IIsmVolumeExtrusion3D;

            return extrusionGeometry.BaseShape.Surface(0);
        }

        /// <summary>
        /// Unwraps a chain that holds exactly one curve, and accepts the curve only when it is a
        /// circular arc or a rectangular polyline. Anything else returns null, and the caller skips
        /// that opening.
        /// </summary>
        private IIsmCurve2D GetWebOpeningCurve(IIsmCurve2D extrusionPerimeter)
        {
            IIsmCurve2D curve2D;

            if (extrusionPerimeter is IIsmCurveChain2D)
            {
                IIsmCurveChain2D curveChain = extrusionPerimeter as IIsmCurveChain2D;

                if (curveChain.CurveCount != 1)
                    return null;

                curve2D = curveChain.Curve(0);
            }
            else
            {
                curve2D = extrusionPerimeter;
            }

            // Check for valid web opening geometry
            if (curve2D is IIsmCircularArc2D || (curve2D is IIsmPolyline2D && PolygonUtils.IsRectangular(curve2D as IIsmPolyline2D)))
            {
                return curve2D;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Adds web openings to a beam whose section maps to a steel W shape, using its subtraction
        /// features that have extrusion geometry. Each opening's distance along the member is
        /// converted to a segment and a distance within that segment.
        /// </summary>
        private void ImportBeamWebOpenings(IIsmCurveMember ismCurveMember, IList<RAMDATAACCESSLib.ILayoutBeam> beamSegments)
        {
            if (ismCurveMember.Section == null)
                return;

            SectionShape beamSect = SteelMappings.GetSectionName(ismCurveMember.Section);

            if (beamSect == null || beamSect.GetIsmParametricShapeKind() != IsmParametricShapeKind.WShape)
                return;

            List<IIsmFeatureSubtraction> webOpenings = ismCurveMember.Features.OfType<IIsmFeatureSubtraction>().Where(x => x.Geometry is IIsmVolumeExtrusion3D).ToList();

            bool swap = AreEndPointsSwapped(ismCurveMember);

            foreach (IIsmFeatureSubtraction item in webOpenings)
            {
                IIsmCurve2D extrusionPerimeter = GetWebOpeningCurve(GetWebOpeningSurface(item.Geometry).Perimeter);

                if (extrusionPerimeter == null)
                    continue;

                if (item.Geometry is IIsmVolumeExtrusion3D extrusion)
                {
                    // An opening is skipped only when its RAxis is neither (1, 0, 0) nor (-1, 0,
                    // 0) while its SAxis is (0, 0, 1). Every other axis combination is processed.
                    IIsmCoordinateSystem3D coorSys = extrusion.CoordinateSystem;

                    // Check that Axis is unit vector paralled to ism beam
                    if (!(coorSys.RAxis.Equals(GeometryUtils.Api.NewPoint3D(-1, 0, 0), 0, 0.0001) ||
                           coorSys.RAxis.Equals(GeometryUtils.Api.NewPoint3D(1, 0, 0), 0, 0.0001) ||
                           !coorSys.SAxis.Equals(GeometryUtils.Api.NewPoint3D(0, 0, 1), 0, 0.0001)))
                        continue;

                    double dWidth = 0;
                    double dHeight = 0;
                    double dHorDist = 0;
                    double dVerDist = 0;
                    RAMDATAACCESSLib.EWebOpenShape shape = RAMDATAACCESSLib.EWebOpenShape.E_WEB_SHAPERT;
                                       
                    // The perimeter's CurveType picks the shape. For any other type, the values
                    // stay 0 with the rectangular shape.
                    switch (extrusionPerimeter.CurveType)
                    {
                        case IsmCurve2DType.eCircle:
                            GetCircularWebOpeningParameters(extrusionPerimeter as IIsmCircularArc2D, coorSys, out dWidth, out dHeight, out dHorDist, out dVerDist);
                            shape = RAMDATAACCESSLib.EWebOpenShape.E_WEB_ROUND;
                            break;
                        case IsmCurve2DType.eRectangle:
                            bool bResult = GetRectangularWebOpeningParameters(extrusionPerimeter as IIsmPolyline2D, coorSys, out dWidth, out dHeight, out dHorDist, out dVerDist);
                            if (!bResult)
                                continue;
                            shape = RAMDATAACCESSLib.EWebOpenShape.E_WEB_SHAPERT;
                            break;
                        default:
                            break;
                    }

                    // Distances are measured from the ISM start, so for a swapped member they are
                    // mirrored: with length 30, a distance of 8 becomes 22.
                    if (swap)
                    {
                        dHorDist = ismCurveMember.Location.Length - dHorDist;
                    }

                    RAMDATAACCESSLib.ILayoutBeam layoutBeam = GetLayoutBeamForWebOpening(beamSegments, dHorDist, out double relativeHorDist);
                    if (layoutBeam == null)
                        continue;

                    RAMDATAACCESSLib.ILWebOpening leWebOpenings = layoutBeam.GetWebOpenings();
                    var webOpening = leWebOpenings.Add(relativeHorDist, shape, dHeight, dWidth);
                    webOpening.ePositionInWeb = RAMDATAACCESSLib.EWebOpenPosition.E_WEBOPEN_BOTH;
                    // The vertical distance is stored negated as the distance from the top.
                    webOpening.dDistFromTop = (-1) * (dVerDist);
                }
            }
        }

        /// <summary>
        /// Removes every RSS beam found by this ISM id, covering all segments and stubs of the
        /// member, after isolating the first beam's story.
        /// </summary>
        private void RemoveBeam(IIsmCurveMember ismCurveMember)
        {
            List<BeamWrapper> beamList = RssData.Model.FindBeamsById(ismCurveMember.Id);

            if (beamList.Count > 0)
                beamList[0].Story.EnsureFloorTypeIsolation();

            RemoveBeams(beamList);
        }

        private void RemoveBeams(IEnumerable<BeamWrapper> beamList)
        {
            foreach (var beamWrapper in beamList)
            {
                beamWrapper.Remove();
            }
        }

        /// <summary>
        /// Same rebuild pattern as ModifyColumn: validate the updated object, capture the first
        /// segment's dictionaries, remove all segments, and add the beam again.
        /// </summary>
        private void ModifyBeam(IIsmCurveMember ismCurveMember)
        {
            ismCurveMember = GetUpdatedObject(ismCurveMember) as IIsmCurveMember;

            if (!CheckWithErrorReport(ismCurveMember))
                return;

            var beamProps = new Dictionary<string, object>();
            var layoutBeamProps = new Dictionary<string, object>();
            var userBeamProps = new Dictionary<string, object>();
            var materialProps = new Dictionary<string, object>();

            List<BeamWrapper> beamList = RssData.Model.FindBeamsById(ismCurveMember.Id);

            if (beamList.Count > 0)
            {
                var beamWrapper = beamList[0];
                beamWrapper.GetPropertiesData(out beamProps, out layoutBeamProps, out userBeamProps, out materialProps);

                beamWrapper.Story.EnsureFloorTypeIsolation();
            }

            RemoveBeams(beamList);

            AddBeam(ismCurveMember, beamProps, layoutBeamProps, userBeamProps, materialProps);
        }

        #endregion

        #region HorizontalBrace related methods

        /// <summary>
        /// Copies set ISM fixities to a horizontal brace, with end 1 going to Start unless swapped.
        /// GetEndPoints never swaps a member whose Use is HorizontalBrace, so for such members end
        /// 1 always reaches Start.
        /// </summary>
        private void SetHorizontalBraceFixities(IIsmCurveMember ismCurve, RAMDATAACCESSLib.IHorizBrace rssHorizontalBrace)
        {
            bool bPointsSwapped = AreEndPointsSwapped(ismCurve);

            // check only defined fixity
            if (ismCurve.RAxisRotationFixity1 != null)
            {
                int t = ismCurve.RAxisRotationFixity1.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssHorizontalBrace.bTorFixedStart = t;
                else
                    rssHorizontalBrace.bTorFixedEnd = t;
            }

            // check only defined fixity
            if (ismCurve.RAxisRotationFixity2 != null)
            {
                int t = ismCurve.RAxisRotationFixity2.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssHorizontalBrace.bTorFixedEnd = t;
                else
                    rssHorizontalBrace.bTorFixedStart = t;
            }

            // check only defined fixity
            if (ismCurve.SAxisRotationFixity1 != null)
            {
                int t = ismCurve.SAxisRotationFixity1.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssHorizontalBrace.bMajAxisBendFixedStart = t;
                else
                    rssHorizontalBrace.bMajAxisBendFixedEnd = t;
            }

            // check only defined fixity
            if (ismCurve.SAxisRotationFixity2 != null)
            {
                int t = ismCurve.SAxisRotationFixity2.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssHorizontalBrace.bMajAxisBendFixedEnd = t;
                else
                    rssHorizontalBrace.bMajAxisBendFixedStart = t;
            }

            // check only defined fixity
            if (ismCurve.TAxisRotationFixity1 != null)
            {
                int t = ismCurve.TAxisRotationFixity1.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssHorizontalBrace.bMinAxisBendFixedStart = t;
                else
                    rssHorizontalBrace.bMinAxisBendFixedEnd = t;
            }

            // check only defined fixity
            if (ismCurve.TAxisRotationFixity2 != null)
            {
                int t = ismCurve.TAxisRotationFixity2.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssHorizontalBrace.bMinAxisBendFixedEnd = t;
                else
                    rssHorizontalBrace.bMinAxisBendFixedStart = t;
            }
        }

        /// <summary>
        /// Creates column a object in RSS model.
        /// </summary>
        public static RAMDATAACCESSLib.ILayoutHorizBrace AddHorizontalBraceSegment(IIsmPoint3D pStart, IIsmPoint3D pEnd,
            RAMDATAACCESSLib.IStory rssStory, RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType)
        {
            // Both end elevations are offsets from the story elevation.
            rssStory.EnsureFloorTypeIsolation();
            RAMDATAACCESSLib.IFloorType rssFloorType = rssStory.GetFloorType();
            RAMDATAACCESSLib.ILayoutHorizBraces rssLayoutHorizBraces = rssFloorType.GetLayoutHorizBraces();

            double endElevation = pEnd.Z - rssStory.dElevation;
            double startElevation = pStart.Z - rssStory.dElevation;

            return rssLayoutHorizBraces.Add(rssMaterialType, pStart.X, pStart.Y, startElevation,
                pEnd.X, pEnd.Y, endElevation);
        }

        /// <summary>
        /// Creates horizontal brace object in RSS model.
        /// </summary>
        private RAMDATAACCESSLib.ILayoutHorizBrace AddHorizontalBraceSegment(IIsmPoint3D pStart, IIsmPoint3D pEnd, int storyIndex,
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType)
        {
            RAMDATAACCESSLib.IStories rssStories = RssData.Model.GetStories();

            RAMDATAACCESSLib.IStory rssStory = rssStories.GetAt(storyIndex);

            return AddHorizontalBraceSegment(pStart, pEnd, rssStory, rssMaterialType);
        }

        /// <summary>
        /// Applies dictionaries, material values, the mapped section, double-angle details,
        /// fixities and the ISM id to one horizontal brace. The layout dictionary goes to the
        /// layout brace found by the brace's lUID.
        /// </summary>
        private void SetProperties(IIsmCurveMember ismCurveMember, RAMDATAACCESSLib.IHorizBrace rssHorizontalBrace,
            Dictionary<string, object> braceProps, Dictionary<string, object> layoutBraceProps,
            Dictionary<string, object> userBraceProps, Dictionary<string, object> materialProps)
        {
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType = GetMaterialType(ismCurveMember.Material);

            bool bIsSteel = rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_STEEL;
            bool bIsConcrete = rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_CONCRETE;

            ReflectionUtils.SetProperties(rssHorizontalBrace, braceProps);
            RAMDATAACCESSLib.ILayoutHorizBrace layoutHorizontalBrace = RssData.Model.GetLayoutHorizBrace(rssHorizontalBrace.lUID);
            ReflectionUtils.SetProperties(layoutHorizontalBrace, layoutBraceProps);

            RssApiUtils.SetProperties(rssHorizontalBrace.GetProperties(), userBraceProps);
            object materialObj = null;
            switch (rssHorizontalBrace.eMaterial)
            {
                case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_USER1:
                    materialObj = RssData.Model.GetOtherMaterial(rssHorizontalBrace.lMaterialID);
                    break;
                case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_CONCRETE:
                    materialObj = RssData.Model.GetConcreteMaterial(rssHorizontalBrace.lMaterialID);
                    break;
                case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_STEEL:
                    materialObj = RssData.Model.GetSteelMaterial(rssHorizontalBrace.lMaterialID);
                    break;
            }
            ReflectionUtils.SetProperties(materialObj, materialProps);

            // Check only steel or concrete material
            if (bIsSteel == false && bIsConcrete == false)
            {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_WrnMaterialIsNotSteelOrConcrete, ismCurveMember);
            }

            bool bIsSectionMapped = false;
            if (bIsSteel)
            {
                if (ismCurveMember.Section != null)
                {
                    SectionShape sectionShape = SteelMappings.GetSectionName(ismCurveMember.Section);
                    bIsSectionMapped = (sectionShape != null);
                    if (bIsSectionMapped)
                    {
                        rssHorizontalBrace.strSectionLabel = sectionShape.GetSectionSize();
                        // For a double-angle steel section, the back spacing comes from the fourth
                        // ISM parameter when exactly four are returned. A section name ending in
                        // LLBB sets bDblAngleLLBacktoBack to 1 and one ending in SLBB sets it to
                        // 0; any other name leaves the flag unchanged.
                        DoubleLShape dblLShape = sectionShape as DoubleLShape;

                        if (dblLShape != null)
                        {
                            double[] sectionParams = SectionShape.GetIsmParameterValuesAsArray(ismCurveMember.Section as IIsmFixedParametricSection, IsmParametricShapeKind.DoubleLShape);

                            if (sectionParams != null && sectionParams.Length == 4)
                            {
                                rssHorizontalBrace.dDblAngleBackSpacing = sectionParams[3];
                            }

                            string strSectionName = ismCurveMember.Section.Name;

                            if (!string.IsNullOrEmpty(strSectionName) && strSectionName.EndsWith("LLBB"))
                            {
                                rssHorizontalBrace.bDblAngleLLBacktoBack = 1;
                            }
                            else if (!string.IsNullOrEmpty(strSectionName) && strSectionName.EndsWith("SLBB"))
                            {
                                rssHorizontalBrace.bDblAngleLLBacktoBack = 0;
                            }
                        }
                    }
                }
                SetSteelMaterial(ismCurveMember.Material, rssHorizontalBrace.lMaterialID);
            }
            else if (bIsConcrete)
            {
                if (ismCurveMember.Section != null)
                {
                    int sectionId = GetConcreteSection(ConcreteMappings.GetHorizontalBraceSection, ismCurveMember);
                    bIsSectionMapped = (sectionId != 0);
                    if (bIsSectionMapped)
                    {
                        rssHorizontalBrace.lSectionID = sectionId;
                    }
                }

                SetConcreteMaterial(ismCurveMember.Material, rssHorizontalBrace.lMaterialID, IsmCurveMemberUse.HorizontalBrace);
            }

            if (!bIsSectionMapped)
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_SectionNotMapped, ismCurveMember);

            SetHorizontalBraceFixities(ismCurveMember, rssHorizontalBrace);

            rssHorizontalBrace.SetIsmId(ismCurveMember.Id);
        }

        /// <summary>
        /// Creates a single horizontal brace on the member's attachment story from its ends, then
        /// applies properties. With no attachment story, an error is reported and nothing is
        /// created.
        /// </summary>
        private void AddHorizontalBrace(IIsmCurveMember ismCurveMember,
            Dictionary<string, object> braceProps = null, Dictionary<string, object> layoutBraceProps = null,
            Dictionary<string, object> userBraceProps = null, Dictionary<string, object> materialProps = null)
        {
            int storyIndex = GetAttachmentStoryIndex(ismCurveMember);
            if (storyIndex == -1)
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ErrNoSuitableLevelFound, ismCurveMember);
                return;
            }

            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType = GetMaterialType(ismCurveMember.Material);

            GetEndPoints(ismCurveMember, out IIsmPoint3D pStart, out IIsmPoint3D pEnd);

            RAMDATAACCESSLib.ILayoutHorizBrace layoutHorizontalBrace = this.AddHorizontalBraceSegment(pStart, pEnd, storyIndex, rssMaterialType);
            RAMDATAACCESSLib.IHorizBrace rssHorizontalBrace = RssData.Model.GetHorizBrace(layoutHorizontalBrace.lUID);

            SetProperties(ismCurveMember, rssHorizontalBrace, braceProps, layoutBraceProps, userBraceProps, materialProps);
        }

        /// <summary>
        /// Removes every horizontal brace found by this ISM id, after isolating the first brace's
        /// story.
        /// </summary>
        private void RemoveHorizontalBrace(IIsmCurveMember ismCurveMember)
        {
            List<HorizBraceWrapper> braceList = RssData.Model.FindHorizBraceById(ismCurveMember.Id);

            if (braceList.Count > 0)
                braceList[0].Story.EnsureFloorTypeIsolation();

            RemoveHorizontalBraces(braceList);
        }

        private void RemoveHorizontalBraces(IEnumerable<HorizBraceWrapper> braceList)
        {
            foreach (var braceWrapper in braceList)
            {
                braceWrapper.Remove();
            }
        }

        /// <summary>
        /// Same rebuild pattern as ModifyBeam, applied to horizontal braces.
        /// </summary>
        private void ModifyHorizontalBrace(IIsmCurveMember ismCurveMember)
        {
            ismCurveMember = GetUpdatedObject(ismCurveMember) as IIsmCurveMember;

            if (!CheckWithErrorReport(ismCurveMember))
                return;

            var horizBraceProps = new Dictionary<string, object>();
            var layoutHorizBraceProps = new Dictionary<string, object>();
            var userHorizBraceProps = new Dictionary<string, object>();
            var materialProps = new Dictionary<string, object>();

            List<HorizBraceWrapper> braceList = RssData.Model.FindHorizBraceById(ismCurveMember.Id);

            if (braceList.Count > 0)
            {
                var beamWrapper = braceList[0];
                beamWrapper.GetPropertiesData(out horizBraceProps, out layoutHorizBraceProps, out userHorizBraceProps, out materialProps);

                beamWrapper.Story.EnsureFloorTypeIsolation();
            }

            RemoveHorizontalBraces(braceList);

            AddHorizontalBrace(ismCurveMember, horizBraceProps, layoutHorizBraceProps, userHorizBraceProps, materialProps);
        }

        #endregion

        #region VerticalBrace related methods

        /// <summary>
        /// Copies set ISM fixities to a vertical brace. Without a swap, end-1 values go to the Top
        /// flags and end-2 values go to Bot; a swap exchanges them.
        /// </summary>
        private void SetVerticalBraceFixities(IIsmCurveMember ismCurve, RAMDATAACCESSLib.IVerticalBrace rssVerticalBrace)
        {
            bool bPointsSwapped = AreEndPointsSwapped(ismCurve);

            // check only defined fixity
            if (ismCurve.RAxisRotationFixity1 != null)
            {
                int t = ismCurve.RAxisRotationFixity1.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssVerticalBrace.bTorFixedTop = t;
                else
                    rssVerticalBrace.bTorFixedBot = t;
            }

            // check only defined fixity
            if (ismCurve.RAxisRotationFixity2 != null)
            {
                int t = ismCurve.RAxisRotationFixity2.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssVerticalBrace.bTorFixedBot = t;
                else
                    rssVerticalBrace.bTorFixedTop = t;
            }

            // check only defined fixity
            if (ismCurve.SAxisRotationFixity1 != null)
            {
                int t = ismCurve.SAxisRotationFixity1.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssVerticalBrace.bMajAxisBendFixedTop = t;
                else
                    rssVerticalBrace.bMajAxisBendFixedBot = t;
            }

            // check only defined fixity
            if (ismCurve.SAxisRotationFixity2 != null)
            {
                int t = ismCurve.SAxisRotationFixity2.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssVerticalBrace.bMajAxisBendFixedBot = t;
                else
                    rssVerticalBrace.bMajAxisBendFixedTop = t;
            }

            // check only defined fixity
            if (ismCurve.TAxisRotationFixity1 != null)
            {
                int t = ismCurve.TAxisRotationFixity1.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssVerticalBrace.bMinAxisBendFixedTop = t;
                else
                    rssVerticalBrace.bMinAxisBendFixedBot = t;
            }

            // check only defined fixity
            if (ismCurve.TAxisRotationFixity2 != null)
            {
                int t = ismCurve.TAxisRotationFixity2.Value ? 1 : 0;
                if (!bPointsSwapped)
                    rssVerticalBrace.bMinAxisBendFixedBot = t;
                else
                    rssVerticalBrace.bMinAxisBendFixedTop = t;
            }
        }

        /// <summary>
        /// Creates column a object in RSS model.
        /// </summary>
        public static RAMDATAACCESSLib.IVerticalBrace AddVerticalBraceSegment(IIsmPoint3D pStart, IIsmPoint3D pEnd,
            RAMDATAACCESSLib.IStory rssStoryTop, RAMDATAACCESSLib.IStory rssStoryBottom, RAMDATAACCESSLib.IModel rssModel, RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType)
        {
            // Adds a vertical brace to the model-wide brace list, identified by top and bottom
            // story ids. The pEnd point and its offset from the top story come first. Without a
            // bottom story, the bottom id is -1 and pStart.Z is used unchanged.
            RAMDATAACCESSLib.IVerticalBraces rssLayoutVerticalBrace = rssModel.GetVerticalBraces();

            double endElevation = pEnd.Z - rssStoryTop.dElevation;

            double startElevation = pStart.Z - ((rssStoryBottom != null) ? rssStoryBottom.dElevation : 0);

            int topStoryId = rssStoryTop.lUID;
            int bottomStoryId = (rssStoryBottom != null) ? rssStoryBottom.lUID : -1;

            return rssLayoutVerticalBrace.Add(rssMaterialType, topStoryId, pEnd.X, pEnd.Y, endElevation, bottomStoryId, pStart.X, pStart.Y, startElevation);
        }

        public static RAMDATAACCESSLib.IVerticalBrace AddVerticalBraceSegment(IIsmPoint3D pStart, IIsmPoint3D pEnd,
            RAMDATAACCESSLib.IStory storyTop, RAMDATAACCESSLib.IModel rssModel, RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType)
        {
            // Converts the top story to its index and uses the index overload.
            int storyIndexTop = rssModel.GetStoryIndex(storyTop.lUID);

            return AddVerticalBraceSegment(pStart, pEnd, storyIndexTop, rssModel, rssMaterialType);
        }

        public static RAMDATAACCESSLib.IVerticalBrace AddVerticalBraceSegment(IIsmPoint3D pStart, IIsmPoint3D pEnd,
            int storyIndexTop, RAMDATAACCESSLib.IModel rssModel, RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType)
        {
            RAMDATAACCESSLib.IStories rssStories = rssModel.GetStories();
            RAMDATAACCESSLib.IStory storyTop = rssStories.GetAt(storyIndexTop);

            // The bottom story is the one GetClosestStoryIndex returns for pStart.Z. If that is
            // the top story itself, the story below is used instead, or none at index 0. Example:
            // when both resolve to index 1, the story at index 0 becomes the bottom.
            int storyIndexBottom = rssModel.GetClosestStoryIndex(pStart.Z);

            RAMDATAACCESSLib.IStory storyBottom = null;
            if (storyIndexTop != storyIndexBottom)
            {
                storyBottom = rssStories.GetAt(storyIndexBottom);
            }
            else
            {
                storyBottom = (storyIndexTop > 0) ? rssStories.GetAt(storyIndexTop - 1) : null;
            }

            return AddVerticalBraceSegment(pStart, pEnd, storyTop, storyBottom, rssModel, rssMaterialType);
        }

        /// <summary>
        /// Creates vertical brace object in RSS model.
        /// </summary>
        private RAMDATAACCESSLib.IVerticalBrace AddVerticalBraceSegment(IIsmPoint3D pStart, IIsmPoint3D pEnd, int storyIndexTop,
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType)
        {
            // Uses this handler's model for the static overload.
            return AddVerticalBraceSegment(pStart, pEnd, storyIndexTop, RssData.Model, rssMaterialType);
        }

        /// <summary>
        /// Vertical-brace counterpart of the horizontal-brace SetProperties. There is no layout
        /// object here, so there is no layout dictionary.
        /// </summary>
        private void SetProperties(IIsmCurveMember ismCurveMember, RAMDATAACCESSLib.IVerticalBrace rssVerticalBrace,
            Dictionary<string, object> braceProps, Dictionary<string, object> userBraceProps, Dictionary<string, object> materialProps)
        {
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType = GetMaterialType(ismCurveMember.Material);

            bool bIsSteel = rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_STEEL;
            bool bIsConcrete = rssMaterialType == RAMDATAACCESSLib.EMATERIALTYPES.E_MB_CONCRETE;

            // Check only steel or concrete material
            if (bIsSteel == false && bIsConcrete == false)
            {
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_WrnMaterialIsNotSteelOrConcrete, ismCurveMember);
            }

            ReflectionUtils.SetProperties(rssVerticalBrace, braceProps);

            RssApiUtils.SetProperties(rssVerticalBrace.GetProperties(), userBraceProps);
            object materialObj = null;
            switch (rssVerticalBrace.eMaterial)
            {
                case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_USER1:
                    materialObj = RssData.Model.GetOtherMaterial(rssVerticalBrace.lMaterialID);
                    break;
                case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_CONCRETE:
                    materialObj = RssData.Model.GetConcreteMaterial(rssVerticalBrace.lMaterialID);
                    break;
                case RAMDATAACCESSLib.EMATERIALTYPES.E_MB_STEEL:
                    materialObj = RssData.Model.GetSteelMaterial(rssVerticalBrace.lMaterialID);
                    break;
            }
            ReflectionUtils.SetProperties(materialObj, materialProps);

            bool bIsSectionMapped = false;
            if (bIsSteel)
            {
                if (ismCurveMember.Section != null)
                {
                    SectionShape sectionShape = SteelMappings.GetSectionName(ismCurveMember.Section);
                    bIsSectionMapped = (sectionShape != null);
                    if (bIsSectionMapped)
                    {
                        rssVerticalBrace.strSectionLabel = sectionShape.GetSectionSize();
                        DoubleLShape dblLShape = sectionShape as DoubleLShape;

                        if (dblLShape != null)
                        {
                            double[] sectionParams = SectionShape.GetIsmParameterValuesAsArray(ismCurveMember.Section as IIsmFixedParametricSection, IsmParametricShapeKind.DoubleLShape);

                            if (sectionParams != null && sectionParams.Length == 4)
                            {
                                rssVerticalBrace.dDblAngleBackSpacing = sectionParams[3];
                            }

                            string strSectionName = ismCurveMember.Section.Name;

                            if (!string.IsNullOrEmpty(strSectionName) && strSectionName.EndsWith("LLBB"))
                            {
                                rssVerticalBrace.bDblAngleLLBacktoBack = 1;
                            }
                            else if (!string.IsNullOrEmpty(strSectionName) && strSectionName.EndsWith("SLBB"))
                            {
                                rssVerticalBrace.bDblAngleLLBacktoBack = 0;
                            }
                        }
                    }
                }
                SetSteelMaterial(ismCurveMember.Material, rssVerticalBrace.lMaterialID);
            }
            else if (bIsConcrete)
            {
                if (ismCurveMember.Section != null)
                {
                    int sectionId = GetConcreteSection(ConcreteMappings.GetVerticalBracesSection, ismCurveMember);
                    bIsSectionMapped = (sectionId != 0);
                    if (bIsSectionMapped)
                    {
                        rssVerticalBrace.lSectionID = sectionId;
                    }
                }

                SetConcreteMaterial(ismCurveMember.Material, rssVerticalBrace.lMaterialID, IsmCurveMemberUse.VerticalBrace);
            }

            if (!bIsSectionMapped)
                StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_SectionNotMapped, ismCurveMember);

            SetVerticalBraceFixities(ismCurveMember, rssVerticalBrace);

            rssVerticalBrace.SetIsmId(ismCurveMember.Id);
        }

        /// <summary>
        /// Plain import, with no preserved dictionaries.
        /// </summary>
        private void AddVerticalBrace(IIsmCurveMember ismCurveMember)
        {
            AddVerticalBrace(ismCurveMember, null, null, null);
        }

        /// <summary>
        /// The top story is the attachment story; the static overload derives the bottom story from
        /// the start point.
        /// </summary>
        private void AddVerticalBrace(IIsmCurveMember ismCurveMember, Dictionary<string, object> braceProps, Dictionary<string, object> userBraceProps, Dictionary<string, object> materialProps)
        {
            int storyIndex = GetAttachmentStoryIndex(ismCurveMember);
            if (storyIndex == -1)
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ErrNoSuitableLevelFound, ismCurveMember);
                return;
            }

            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType = GetMaterialType(ismCurveMember.Material);

            IIsmPoint3D pStart = null, pEnd = null;
            GetEndPoints(ismCurveMember, out pStart, out pEnd);

            RAMDATAACCESSLib.IVerticalBrace rssVerticalBrace = this.AddVerticalBraceSegment(pStart, pEnd, storyIndex, rssMaterialType);

            SetProperties(ismCurveMember, rssVerticalBrace, braceProps, userBraceProps, materialProps);
        }

        /// <summary>
        /// Removes every vertical brace found by this ISM id. No story is isolated, matching
        /// AddVerticalBraceSegment, which works on the model-wide list rather than on a floor type.
        /// </summary>
        private void RemoveVerticalBrace(IIsmCurveMember ismCurveMember)
        {
            List<VertBraceWrapper> braceList = RssData.Model.FindVertBraceById(ismCurveMember.Id);
            RemoveVerticalBraces(braceList);
        }

        private void RemoveVerticalBraces(IEnumerable<VertBraceWrapper> braceList)
        {
            foreach (var braceWrapper in braceList)
            {
                braceWrapper.Remove();
            }
        }

        /// <summary>
        /// Same rebuild pattern. Only the brace, user and material dictionaries are captured, and
        /// no story is isolated.
        /// </summary>
        private void ModifyVerticalBrace(IIsmCurveMember ismCurveMember)
        {
            ismCurveMember = GetUpdatedObject(ismCurveMember) as IIsmCurveMember;

            if (!CheckWithErrorReport(ismCurveMember))
                return;

            var verBraceProps = new Dictionary<string, object>();
            var userVerBraceProps = new Dictionary<string, object>();
            var materialProps = new Dictionary<string, object>();

            List<VertBraceWrapper> braceList = RssData.Model.FindVertBraceById(ismCurveMember.Id);

            if (braceList.Count > 0)
            {
                var verBraceWrapper = braceList[0];
                verBraceWrapper.GetPropertiesData(out verBraceProps, out userVerBraceProps, out materialProps);
            }

            RemoveVerticalBraces(braceList);

            AddVerticalBrace(ismCurveMember, verBraceProps, userVerBraceProps, materialProps);
        }
        #endregion

        #endregion
        #region IsmObjectHandler methods

        /// <summary>
        /// Passes both models and the update information to the base handler.
        /// </summary>
        public CurveMemberHandler(RssData rssData, IsmData ismData, IIsmUpdateApplicationInfo updateInfo)
            : base(rssData, ismData, updateInfo)
        {
        }

        protected override string GetElementName()
        {
            return StringTable.ids_CurveMember;
        }

        /// <summary>
        /// This handler takes curve member objects only.
        /// </summary>
        protected override IsmObjectType[] GetIsmObjectType()
        {
            return new IsmObjectType[1] { IsmObjectType.eCurveMemberObject };
        }

        /// <summary>
        /// Every item must be an ISM curve member; any other object makes the cast yield null
        /// before the call.
        /// </summary>
        private void SetUseBasedOnLocation(List<IIsmObject> items)
        {
            items.ForEach(x => (x as IIsmCurveMember).SetUseBasedOnLocation());
        }

        /// <summary>
        /// Use is set on all three lists before placement points, because SetPlacementPoint
        /// switches on Use and removal dispatches on it as well. Removed items get no placement
        /// adjustment.
        /// </summary>
        protected override void PreProcess()
        {
            SetUseBasedOnLocation(ImportedItems);
            SetUseBasedOnLocation(ModifiedItems);
            SetUseBasedOnLocation(RemovedItems);

            SetPlacementPoint(ImportedItems);
            SetPlacementPoint(ModifiedItems);
        }

        protected override void PostProcess()
        {

        }

        /// <summary>
        /// Column and brace members get one placement point and beams get another. Members with any
        /// other Use keep their location.
        /// </summary>
        private void SetPlacementPoint(List<IIsmObject> items)
        {
            items.ForEach(x =>
            {
                IIsmCurveMember curveMember = x as IIsmCurveMember;

                switch (curveMember.Use)
                {
                    case IsmCurveMemberUse.Column:
                        curveMember.SetPlacementPointAndAdjustLocation(IsmSectionPlacementPoint.WShape_2_4_0_AddValue);
                        break;
                    case IsmCurveMemberUse.Beam:
                        curveMember.SetPlacementPointAndAdjustLocation(IsmSectionPlacementPoint.Steel_TShape_Top);
                        break;
                    case IsmCurveMemberUse.HorizontalBrace:
                        curveMember.SetPlacementPointAndAdjustLocation(IsmSectionPlacementPoint.WShape_2_4_0_AddValue);
                        break;
                    case IsmCurveMemberUse.VerticalBrace:
                        curveMember.SetPlacementPointAndAdjustLocation(IsmSectionPlacementPoint.WShape_2_4_0_AddValue);
                        break;
                    default:
                        break;
                }
            });
        }

        /// <summary>
        /// Returns false for non-curve objects, so they fall into the third group of
        /// GetGroupedCurveMemberLists.
        /// </summary>
        private bool CurveMemberTagMatch(IIsmObject ismObject, IsmCurveMemberUse tag)
        {
            IIsmCurveMember curveMember = ismObject as IIsmCurveMember;

            if (curveMember == null)
                return false;

            return (curveMember.Use == tag);
        }

        /// <summary>
        /// This function handles following order of geometry.
        /// This is useful for cut joints, since cut joint will be of Use="Column" or Use="Beam" and column will be fetched later.
        /// This causes problems when curve member has cut joint with column.
        /// This function solves such issues.
        /// 1. Columns, which will be referred by beams without nodes for linking.
        /// 2. Beams, as curve members referred by node ids from columns.
        /// 3. Other elements.
        /// </summary>
        /// <param name="ismMembers"></param>
        /// <returns></returns>
        private List<List<IIsmObject>> GetGroupedCurveMemberLists(List<IIsmObject> ismMembers)
        {
            // The third predicate collects members whose Use is neither Column nor Beam, including
            // a null Use and non-curve objects, so every item matches exactly one predicate.
            return ObjectSelector(ismMembers, new List<Func<IIsmObject, bool>>()
            {
                x => CurveMemberTagMatch(x, IsmCurveMemberUse.Column),
                x => CurveMemberTagMatch(x, IsmCurveMemberUse.Beam),
                x => (!CurveMemberTagMatch(x, IsmCurveMemberUse.Column) && !CurveMemberTagMatch(x, IsmCurveMemberUse.Beam))
            });
        }

        /// <summary>
        /// Runs the action on columns, then beams, then the rest. Cancellation is checked before
        /// every item, so once the task is cancelled each remaining item is skipped.
        /// </summary>
        private void ProcessCurveMembersInOrder(List<IIsmObject> items, Action<IIsmObject> action)
        {
            GetGroupedCurveMemberLists(items).ForEach(x => x.ForEach(y => 
            {
                if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask))
                    return;

                action(y);
            }));                
        }

        /// <summary>
        /// Sets the action name for this pass, then processes imported items in group order.
        /// </summary>
        public override void Import()
        {
            ActionName = StringTable.ids_Import;

            ProcessCurveMembersInOrder(ImportedItems, new Action<IIsmObject>(_ImportElement));
        }

        public override void Modify()
        {
            ActionName = StringTable.ids_Modify;

            ProcessCurveMembersInOrder(ModifiedItems, new Action<IIsmObject>(_ModifyElement));
        }

        protected override void ImportElement(IIsmObject ismObject)
        {
            ExecuteTypedAction<IIsmCurveMember>(ImportElementImpl, ismObject);
        }

        protected override void ModifyElement(IIsmObject ismObject)
        {
            ExecuteTypedAction<IIsmCurveMember>(ModifyElementImpl, ismObject);
        }

        protected override void RemoveElement(IIsmObject ismObject)
        {
            ExecuteTypedAction<IIsmCurveMember>(RemoveElementImpl, ismObject);
        }

        /// <summary>
        /// A member is importable when it has a line-segment location and its LoadResistance, if
        /// set, is neither None nor NonStructural. On failure, description carries the error text;
        /// otherwise it is empty.
        /// </summary>
        private bool IsImportable(IIsmCurveMember ismCurveMember, out string description)
        { 
            if (ismCurveMember.Location == null)
            {
                description = StringTable.ids_ErrLocationNotSet;
                return false;
            }

            if (ismCurveMember.Location.CurveType != IsmCurve3DType.eLineSegment)
            {
                description = StringTable.ids_ErrLocationIsNotLineSegment;
                return false;
            }            
                        
            if (ismCurveMember.LoadResistance != null)
            {
                if (ismCurveMember.LoadResistance.Value == IsmLoadResistance.None ||
                    ismCurveMember.LoadResistance.Value == IsmLoadResistance.NonStructural)
                {
                    description = StringTable.ids_ErrLoadResistanceNoneOrNonStructural;
                    return false;
                }
            }
            
            description = "";
            return true;
        }

        private bool CheckWithErrorReport (IIsmCurveMember ismCurveMember)
        { 
            if (!IsImportable(ismCurveMember, out string strDescritpion))
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask, strDescritpion, ismCurveMember);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates the member, fills in a missing Use from its location, then dispatches. A
        /// member whose Use is none of the four kinds creates nothing but still reports progress.
        /// </summary>
        private void ImportElementImpl(IIsmCurveMember ismCurveMember)
        {
            if (!CheckWithErrorReport(ismCurveMember))
                return;

            if (ismCurveMember.Use == null)
            {
                ismCurveMember.SetUseBasedOnLocation();
            }

            switch (ismCurveMember.Use)
            {
                case IsmCurveMemberUse.Column:
                    AddColumn(ismCurveMember);
                    break;
                case IsmCurveMemberUse.Beam:
                    AddBeam(ismCurveMember);
                    break;
                case IsmCurveMemberUse.VerticalBrace:
                    AddVerticalBrace(ismCurveMember);
                    break;
                case IsmCurveMemberUse.HorizontalBrace:
                    AddHorizontalBrace(ismCurveMember);
                    break;
            }

            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, GetHandlerDescription());
        }

        /// <summary>
        /// Validates and dispatches on Use. Unlike import, a null Use is not filled in, so such a
        /// member only reports progress.
        /// </summary>
        private void ModifyElementImpl(IIsmCurveMember ismCurveMember)
        {
            if (!CheckWithErrorReport(ismCurveMember))
                return;

            switch (ismCurveMember.Use)
            {
                case IsmCurveMemberUse.Column:
                    ModifyColumn(ismCurveMember);
                    break;
                case IsmCurveMemberUse.Beam:
                    ModifyBeam(ismCurveMember);
                    break;
                case IsmCurveMemberUse.HorizontalBrace:
                    ModifyHorizontalBrace(ismCurveMember);
                    break;
                case IsmCurveMemberUse.VerticalBrace:
                    ModifyVerticalBrace(ismCurveMember);
                    break;
            }

            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, GetHandlerDescription());
        }

        /// <summary>
        /// Removal skips validation and dispatches on Use alone; each Remove path finds its RSS
        /// objects by ISM id.
        /// </summary>
        private void RemoveElementImpl(IIsmCurveMember ismCurveMember)
        {
            switch (ismCurveMember.Use)
            {
                case IsmCurveMemberUse.Column:
                    RemoveColumn(ismCurveMember);
                    break;
                case IsmCurveMemberUse.Beam:
                    RemoveBeam(ismCurveMember);
                    break;
                case IsmCurveMemberUse.VerticalBrace:
                    RemoveVerticalBrace(ismCurveMember);
                    break;
                case IsmCurveMemberUse.HorizontalBrace:
                    RemoveHorizontalBrace(ismCurveMember);
                    break;
            }
        }

        #endregion
        #region Common methods

        /// <summary>
        /// Steel maps to steel and concrete to concrete. Anything else, including null, maps to
        /// E_MB_USER1, which callers treat as neither.
        /// </summary>
        private RAMDATAACCESSLib.EMATERIALTYPES GetMaterialType(IIsmMaterial ismMaterial)
        {
            RAMDATAACCESSLib.EMATERIALTYPES rssMaterialType = RAMDATAACCESSLib.EMATERIALTYPES.E_MB_USER1;

            if (ismMaterial is IIsmSteel)
                rssMaterialType = RAMDATAACCESSLib.EMATERIALTYPES.E_MB_STEEL;

            if (ismMaterial is IIsmConcrete)
                rssMaterialType = RAMDATAACCESSLib.EMATERIALTYPES.E_MB_CONCRETE;

            return rssMaterialType;
        }

        /// <summary>
        /// Fetches the RSS steel material by id and copies ISM values onto it; a non-steel ISM
        /// material is passed on as null.
        /// </summary>
        private void SetSteelMaterial(IIsmMaterial ismMaterial, int rssMaterialId)
        {
            RAMDATAACCESSLib.ISteelMaterial rssSteelMaterial = RssData.Model.GetSteelMaterial(rssMaterialId);

            IIsmSteel ismSteelMaterial = ismMaterial as IIsmSteel;

            SetMaterial(ismSteelMaterial, rssSteelMaterial);
        }

        private void SetConcreteMaterial(IIsmMaterial ismMaterial, int rssMaterialId, IsmCurveMemberUse memUse)
        {
            RAMDATAACCESSLib.IConcreteMaterial rssConcreteMaterial = RssData.Model.GetConcreteMaterial(rssMaterialId);

            IIsmConcrete ismConcreteMaterial = ismMaterial as IIsmConcrete;

            SetMaterial(ismConcreteMaterial, rssConcreteMaterial, memUse);
        }

        /// <summary>
        /// Copies ISM concrete properties one at a time. Each missing value reports an error and
        /// leaves the RSS value unchanged, and the remaining properties are still copied. Elastic
        /// modulus and tensile strength are skipped for vertical braces.
        /// </summary>
        public static void SetMaterial(IIsmConcrete ismConcreteMaterial, RAMDATAACCESSLib.IConcreteMaterial rssConcreteMaterial, IsmCurveMemberUse memUse)
        {
            if (ismConcreteMaterial.CompressiveStrength != null)
            {
                rssConcreteMaterial.dFpc = ismConcreteMaterial.CompressiveStrength.Value;
            }
            else
                StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ErrCompressiveStrengthNotSet, ismConcreteMaterial);

            if (ismConcreteMaterial.PoissonsRatio != null)
            {
                rssConcreteMaterial.dPoissonsRatio = ismConcreteMaterial.PoissonsRatio.Value;
            }
            else
                StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ErrPoissonsRationNotSet, ismConcreteMaterial);

            if (memUse != IsmCurveMemberUse.VerticalBrace)
            {
                // A specified value counts only when it is positive. A positive value not marked
                // as calculated is copied, a calculated one writes -1, and anything else reports
                // an error. Example: SpecifiedElasticModulus of 0 with no calculation flag reports
                // an error.
                bool bIsSpecifiedElasticModulus = (ismConcreteMaterial.SpecifiedElasticModulus != null) ? ismConcreteMaterial.SpecifiedElasticModulus.Value > 0 : false;
                bool bIsCalculatedElasticModulus = (ismConcreteMaterial.ElasticModulusCalc != null && ismConcreteMaterial.ElasticModulusCalc == IsmConcretePropertyCalc.IsCalculated);

                if (bIsSpecifiedElasticModulus && !bIsCalculatedElasticModulus)
                {
                    rssConcreteMaterial.dElasticModulus = ismConcreteMaterial.SpecifiedElasticModulus.Value;
                }
                else if (bIsCalculatedElasticModulus)
                {
                    rssConcreteMaterial.dElasticModulus = -1;
                }
                else
                    StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ErrElasticModulusNotSet, ismConcreteMaterial);
            }

            if (memUse != IsmCurveMemberUse.VerticalBrace)
            {
                bool bIsSpecifiedTensileStrength = (ismConcreteMaterial.SpecifiedTensileStrength != null) ? ismConcreteMaterial.SpecifiedTensileStrength.Value > 0 : false;
                bool bIsCalculatedTensileStrength = (ismConcreteMaterial.TensileStrengthCalc != null && ismConcreteMaterial.TensileStrengthCalc == IsmConcretePropertyCalc.IsCalculated);

                if (bIsSpecifiedTensileStrength && !bIsCalculatedTensileStrength)
                {
                    rssConcreteMaterial.dFct = ismConcreteMaterial.SpecifiedTensileStrength.Value;
                }
                else if (bIsCalculatedTensileStrength)
                {
                    rssConcreteMaterial.dFct = -1;
                }
                else
                    StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ErrTensileStrengthNotSet, ismConcreteMaterial);
            }

            if (ismConcreteMaterial.UnitMass != null)
            {
                // Unit mass is multiplied by 1728 before being stored as unit weight.
                rssConcreteMaterial.dUnitWeight = ismConcreteMaterial.UnitMass.Value * 1728;
            }
            else
                StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ErrUnitMassNotSet, ismConcreteMaterial);
        }

        /// <summary>
        /// Copies the yield stress, reporting an error when it is missing.
        /// </summary>
        public static void SetMaterial(IIsmSteel ismSteelMaterial, RAMDATAACCESSLib.ISteelMaterial rssSteelMaterial)
        {
            if (ismSteelMaterial.YieldStress != null)
            {
                rssSteelMaterial.dFy = ismSteelMaterial.YieldStress.Value;
            }
            else
                StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ErrYieldStressNotSet, ismSteelMaterial);
        }

        /// <summary>
        /// This method get section and assigns it proper ism id of the section
        /// </summary>
        /// <param name="getSectionMethod"></param>
        /// <param name="ismCurveMember"></param>
        /// <returns></returns>
        private int GetConcreteSection(GetSectionHandler getSectionMethod, IIsmCurveMember ismCurveMember)
        {
            // Looks up the RSS concrete section for the member's ISM section. On no match, an
            // error is reported against the section and 0 is returned, which callers read as
            // unmapped. On a match, the RSS section is tagged with the ISM section id and its lUID
            // is returned.
            RAMDATAACCESSLib.IConcSectProp rssSection = getSectionMethod(RssData, ismCurveMember.Section);

            if (rssSection == null)
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask, StringTable.ids_ErrNoMatchingConcreteSection, ismCurveMember.Section);
                return 0;
            }

            rssSection.SetIsmId(ismCurveMember.Section.Id);

            return rssSection.lUID;
        }

        /// <summary>
        /// This method tries to get story to which curve member member is actually attached via story id parameter
        /// If it is not found then uses z points of curve member.
        /// </summary>
        /// <param name="ismCurveMember"></param>
        /// <returns></returns>
        public int GetAttachmentStoryIndex(IIsmCurveMember ismCurveMember)
        {
            // Prefers the RSS story that matches the member's ISM story id. Without a story, or
            // when that id is not found (-1), it falls back to the index GetClosestStoryIndex
            // returns for the Z of the normalized end point.
            int storyIndex = -1;
            IIsmPoint3D pStart = null, pEnd = null;

            bool bIsStoryNotNull = (ismCurveMember.Story != null);

            GetEndPoints(ismCurveMember, out pStart, out pEnd);

            if (bIsStoryNotNull)
                storyIndex = RssData.Model.GetStoryIndex(ismCurveMember.Story.Id);

            if (!bIsStoryNotNull || storyIndex == -1)
                storyIndex = RssData.Model.GetClosestStoryIndex(pEnd.Z);

            return storyIndex;
        }

        #endregion
    }
    #endregion
}
