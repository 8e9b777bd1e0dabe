/*
 * Exports every beam of the RssData model into the IsmData model as ISM curve members. Export
 * reads the beam list and loads each beam's web openings. It splices groups of non-unique segments
 * into single beams where they form one straight run. For each beam it then creates a curve member
 * and fills in section, orientation, location, fixities, story, material, studs, web openings,
 * camber and, optionally, end reactions, then writes the new id back onto the source element.
 * Values from the shadow model are copied wherever a matching shadow object exists. Once all beams
 * are done, concrete beams are grouped into beam lines and passed on to rebar export.
 */
using RAMDATAACCESSLib;
using System;
using System.Collections.Generic;
using System.Linq;
using ISMAPI = Bentley.Structural.Ism.Api_3_0;
using Bentley.IsmRssLink.Utils;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.Structural.Ism.Utils;
using Bentley.IsmRssLink.Mappings;

namespace Bentley.IsmRssLink.RssHandlers
{
    /// <summary>
    /// Exports beams; the framework calls HandleObjects, which runs Export, and
    /// GetTotalElementsCount sizes the progress bar.
    /// </summary>
    internal sealed class BeamHandler : ObjectHandler, IObjectExportable
    {
        /// <summary>
        /// Gap between a web opening's edge and its stiffener. This value is chosen when
        /// RssData.Units is EU_ENGLISH, and the metric value below is used for every other unit
        /// setting.
        /// </summary>
        private const double DistanceFromEdgeStiffenersImperial = 0.5;
        private const double DistanceFromEdgeStiffenersMetric = 0.47244;
        /// <summary>
        /// Applied only when SetOrientation computes a new orientation; an existing orientation
        /// leaves the placement point untouched.
        /// </summary>
        public const IsmSectionPlacementPoint DefaultPlacementPoint = IsmSectionPlacementPoint.BottomCenter;

        /// <summary>
        /// Each value sets two signs in ExportWebOpeningStiffener: Top gives a vertical sign of -1
        /// and Bottom +1, Left gives a horizontal sign of -1 and Right +1.
        /// </summary>
        private enum StiffenerPlacementSide
        {
            LeftTop,
            LeftBottom,
            RightTop,
            RightBottom
        }

        public override void HandleObjects()
        {
            Export();
        }

        public BeamHandler(RssData rssData, IsmData ismData) : base(rssData, ismData) { }

        /// <summary>
        /// Only concrete and steel beams get a material; joist, user and any other material types
        /// return null. The result is also null if the found material is not a curve member
        /// material.
        /// </summary>
        private ISMAPI.IIsmCurveMemberMaterial GetMaterial(IBeam rssBeam)
        {
            ISMAPI.IIsmMaterial material = null;
            var isConcrete = rssBeam.eMaterial == EMATERIALTYPES.EMT_CONCRETE;
            var isSteel = rssBeam.eMaterial == EMATERIALTYPES.EMT_STEEL;
            if (isConcrete)
            {
                IConcreteMaterial rssMaterial = RssData.Model.GetConcreteMaterial(rssBeam.lMaterialID);
                material = MaterialUtils.FindConcreteIsmMaterial(RssData, IsmData.Model, rssMaterial, EUniqueMemberTypeID.EBMTID_ConcreteBeamUnique);
            }
            else if (isSteel)
            {
                ISteelMaterial rssMaterial = RssData.Model.GetSteelMaterial(rssBeam.lMaterialID);
                material = MaterialUtils.FindSteelIsmMaterial(RssData, IsmData.Model, rssMaterial);
            }
            return material as ISMAPI.IIsmCurveMemberMaterial;
        }

        /// <summary>
        /// Nothing changes if the member already has an orientation, and that includes the
        /// placement point and mirror flag. Otherwise horizontal beams point their orientation up
        /// the global Z axis, and sloped beams get an orientation perpendicular to the beam within
        /// the vertical plane that contains it.
        /// </summary>
        private void SetOrientation(ISMAPI.IIsmCurveMember ismBeam, ISMAPI.IIsmLineSegment3D locationLine)
        {
            if (ismBeam.Orientation != null)
            {
                return;
            }

            ISMAPI.IIsmPoint3D curveVector = locationLine.UnitVector();
            // A Z component below 0.0001 counts as horizontal, so a beam with a very slight slope
            // is still treated as level.
            if (Math.Abs(curveVector.Z) < 0.0001)
            {
                ismBeam.Orientation = GeometryUtils.Api.NewPoint3D(0, 0, 1);
            }
            else
            {
                if (curveVector.Z < 0)
                {
                    // Flips a downward-pointing direction so that the orientation computed below
                    // always has a positive Z.
                    curveVector = curveVector.Times(-1);
                }
                // Example: for the unit vector (0.6,0,0.8) the horizontal axis is (1,0,0), the
                // first cross product is (0,-0.8,0), and the second gives (-0.64,0,0.48). That
                // normalizes to (-0.8,0,0.6), which is perpendicular to the beam and points
                // upward.
                var directionAxis = GeometryUtils.Api.NewPoint3D(curveVector.X, curveVector.Y, 0).UnitVector();
                var otherAxis = directionAxis.CrossProduct(curveVector);
                ismBeam.Orientation = otherAxis.CrossProduct(curveVector).UnitVector();
            }
            ismBeam.PlacementPoint = DefaultPlacementPoint;
            ismBeam.MirrorShapeAboutYAxis = false;
        }

        private void SetLocation(ISMAPI.IIsmCurveMember ismBeam, ISMAPI.IIsmLineSegment3D locationLine)
        {
            // The placement point passed here has the same value as DefaultPlacementPoint.
            CurveMemberUtils.SetLocation(ismBeam, locationLine, IsmSectionPlacementPoint.BottomCenter);
        }


        // SAR 38257 - Beams with a cubic shape which results from multi beams splices
        private void SpliceMultiBeams(IEnumerable<List<BeamWrapper>> multiBeamsList, ICollection<BeamWrapper> beamsList)
        {
            // Each group is ordered along its run, cleared of zero-length segments, and then
            // checked segment by segment. If every neighbour pair chains, the group becomes one
            // beam; otherwise every segment is kept separately. The results are appended to
            // beamsList, which in Export is the same list that gets exported.
            foreach (var beams in multiBeamsList)
            {
                // Get the start point of the first beam in the resulting spliced beam
                var minPoint = default(ISMAPI.IIsmPoint3D);
                foreach (var beam in beams)
                {
                    // Keeps the start point with the smallest X. Ties keep the earlier segment,
                    // and Y is not considered, unlike the reference point in GetBeamLines.
                    if (minPoint != null && minPoint.X > beam.LocationLine.StartPoint.X || minPoint == null)
                    {
                        minPoint = beam.LocationLine.StartPoint;
                    }
                }

                var currBeamLength = 0.0;

                // Sorting by distance from the leftmost start puts collinear segments in chain
                // order. For example, starts at X = 10, 0 and 5 sort to 0, 5, 10.
                beams.Sort((obj1, obj2) =>
                {
                    var d1 = obj1.LocationLine.StartPoint.Distance(minPoint);
                    var d2 = obj2.LocationLine.StartPoint.Distance(minPoint);
                    return d1.CompareTo(d2);
                });

                beams.ForEach(x =>
                {
                    if (x.LocationLine.Length < 0.0001)
                    {
                        StatusReportMethods.ReportError(TaskContext.CurrentTask, "Cannot export beam: zero length.", x.Element.lUID);
                    }
                });
                // Zero-length segments are reported and then dropped. If every segment in the
                // group is zero length, the group is skipped.
                beams.RemoveAll(x => x.LocationLine.Length < 0.0001);
                // A group left empty after the removal is skipped entirely, so none of its
                // segments reach beamsList.
                if (beams.Count == 0)
                {
                    continue;
                }

                // Collects openings from the second segment onward, re-measured from the start of
                // the merged beam. The first segment's own openings are already on beams[0].
                var combineWebOpenings = new List<BeamWebOpeningWrapper>();
                var prev = beams[0].LocationLine;
                var prevUnitVector = prev.UnitVector();
                var sectionLabel = beams[0].Element.strSectionLabel;
                var sectionId = beams[0].Element.lSectionID;
                var material = beams[0].Element.eMaterial;
                // The first segment's material properties are fetched once and serve as the
                // reference every later segment is compared against.
                IConcreteMaterial concMaterial = null;
                ISteelMaterial steelMaterial = null;
                if (material == EMATERIALTYPES.EMT_CONCRETE)
                {
                    concMaterial = RssData.Model.GetConcreteMaterial(beams[0].Element.lMaterialID);
                }
                else if (material == EMATERIALTYPES.EMT_STEEL)
                {
                    steelMaterial = RssData.Model.GetSteelMaterial(beams[0].Element.lMaterialID);
                }

                var canCombine = true;
                for (var i = 1; i < beams.Count; i++)
                {
                    var currLine = beams[i].LocationLine;
                    var currUnitVector = currLine.UnitVector();
                    // Unit vectors must match within 0.0001, so segments that fold back or change
                    // direction are not merged.
                    var needToCombine = currUnitVector.Equals(prevUnitVector, 0, 0.0001);
                    var endPointsEqual = prev.EndPoint.Equals(currLine.StartPoint, 0, 0.0001);
                    var sectionLabelEqual = sectionLabel.Equals(beams[i].Element.strSectionLabel, StringComparison.InvariantCultureIgnoreCase);
                    var sectionIdEqual = sectionId == beams[i].Element.lSectionID;
                    var materialEqual = material == beams[i].Element.eMaterial;
                    // Joist beams, and any material type other than concrete, steel or user, leave
                    // materialMatch false, so such groups never combine.
                    bool materialMatch = false;
                    if (materialEqual)
                    {
                        if (material == EMATERIALTYPES.EMT_CONCRETE)
                        {
                            IConcreteMaterial newConcMaterial = RssData.Model.GetConcreteMaterial(beams[i].Element.lMaterialID);
                            materialMatch = MaterialUtils.MaterialCompare(concMaterial, newConcMaterial); 
                        }
                        else if (material == EMATERIALTYPES.EMT_STEEL)
                        {
                            ISteelMaterial newSteelMaterial = RssData.Model.GetSteelMaterial(beams[i].Element.lMaterialID);
                            materialMatch = MaterialUtils.MaterialCompare(steelMaterial, newSteelMaterial); 
                        }
                        else if (material == EMATERIALTYPES.EMT_USER)
                        {
                            // User materials treated as same material type so segments can be combined
                            materialMatch = true;
                        }
                    }
                    
                    // Only combine sections where divisions occurs along a line or centerline
                    if (!needToCombine || !endPointsEqual || !sectionLabelEqual || !sectionIdEqual || !materialMatch)
                    {
                        // A single mismatch rejects the whole group. Openings gathered so far are
                        // then not used, and every segment is exported on its own.
                        canCombine = false;
                        break;
                    }
                    // Adding the previous length before advancing gives segment i's offset from
                    // the merged start. With lengths 4, 6 and 3, segment 1 starts at 4 and segment
                    // 2 at 10.
                    currBeamLength += prev.Length;
                    prev = currLine;
                    combineWebOpenings.AddRange(beams[i].GetWebOpenings(RssData.MemberData2).
                                            Select(x => x.GetBeamWebOpeningWrapper(currBeamLength)));
                }

                // Update the first curve in the beams list according to the new locationline and 
                // add it to the unique beam list 
                if (canCombine)
                {
                    var startPoint = beams[0].LocationLine.StartPoint;
                    var endPoint = beams[beams.Count - 1].LocationLine.EndPoint;
                    // The merged line runs from the first segment's start to the last segment's
                    // end and replaces the first segment's line.
                    beams[0].LocationLine = GeometryUtils.Api.NewLineSegment3D(startPoint, endPoint);
                    // Export advances progress once per segment, so a merged beam still accounts
                    // for all of its source elements.
                    beams[0].Segments = beams.Count;
                    // Start fixities come from the first segment's element and end fixities from
                    // the last segment's element.
                    beams[0].MajAxisBendFixedTopStart = beams[0].Element.bMajAxisBendFixedStart == 1;
                    beams[0].MinAxisBendFixedTopStart = beams[0].Element.bMinAxisBendFixedStart == 1;
                    beams[0].TorFixedTopStart = beams[0].Element.bTorFixedStart == 1;
                    beams[0].MajAxisBendFixedBotEnd = beams[beams.Count - 1].Element.bMajAxisBendFixedEnd == 1;
                    beams[0].MinAxisBendFixedBotEnd = beams[beams.Count - 1].Element.bMinAxisBendFixedEnd == 1;
                    beams[0].TorFixedBotEnd = beams[beams.Count - 1].Element.bTorFixedEnd == 1;
                    beams[0].WebOpenings.AddRange(combineWebOpenings);
                    beamsList.Add(beams[0]);
                }
                else
                {
                    // Add all non-cubic beams to the unique beam list
                    for (var i = 0; i < beams.Count; i++)
                    {
                        // Segments after the first have their stored ISM id reset to
                        // IsmIdParameterDefValue. Only the first keeps its id when Export later
                        // reads ids with GetIsmId.
                        if (i != 0)
                        {
                            beams[i].Element.SetIsmId(RssData.IsmIdParameterDefValue);
                        }

                        beams[i].GetWebOpenings(RssData.MemberData2);
                        beamsList.Add(beams[i]);
                    }
                }
            }
        }
        
        /// <summary>
        /// Copies stud zones from the shadow member using the sum of its zone stud counts, where a
        /// null count adds 0. Zone properties are copied only if CopyShadowShearStudZones reports
        /// success.
        /// </summary>
        private void CopyShadowShearStudZones(ISMAPI.IIsmCurveMember ismBeam)
        {
            if (ismBeam.ShadowObject == null)
            {
                return;
            }

            var shadowObject = ismBeam.ShadowObject as ISMAPI.IIsmCurveMember;
            var count = shadowObject.ShearStudZones.Sum(x => x.StudCount ?? 0);
            if (ismBeam.CopyShadowShearStudZones(count))
            {
                ismBeam.ShearStudZones.ToList().ForEach(x => x.CopyAllShadowProperties());
            }
        }

        /// <summary>
        /// Falls back to the shadow stud zones when the beam has no steel design result, or when
        /// stud diameter, length or tensile strength is within tolerance of zero. Otherwise one
        /// zone is written per design segment.
        /// </summary>
        private void ExportCompositeBeamStuds(ISMAPI.IIsmCurveMember ismBeam, IBeam rssBeam)
        {
            var designResult = rssBeam.GetSteelDesignResult();
            if (designResult == null)
            {
                CopyShadowShearStudZones(ismBeam);
                return;
            }
            if (Math.Abs(rssBeam.dStudDiameter) < StaticVars.DoubleComparisonTolerance ||
                Math.Abs(rssBeam.dStudLength) < StaticVars.DoubleComparisonTolerance || 
                Math.Abs(rssBeam.dStudTensileStrength) < StaticVars.DoubleComparisonTolerance)
            {
                CopyShadowShearStudZones(ismBeam);
                return;
            }

            DAArray numStudsInSegments = designResult.GetNumStudsInSegments();
            int length = 0;
            // The COM array reports its size through a ref parameter, and that size drives both
            // loops below.
            numStudsInSegments.GetSize(ref length);

            var studCounts = 0;
            for (var i = 0; i < length; i++)
            {
                object item = 0;
                numStudsInSegments.GetAt(i, ref item);
                // Each element comes back boxed, and the unboxing cast requires an int. Counts of
                // 4, 0 and 6 give a total of 10.
                studCounts += (int)item;
            }

            var copyPerformed = false;
            if (studCounts > 0)
            {
                // Shadow zones are copied only when the design has at least one stud; a total of
                // zero means new zones are added below instead.
                copyPerformed = ismBeam.CopyShadowShearStudZones(studCounts);
            }

            for (var i = 0; i < length; i++)
            {
                // After a successful copy, copied zones are reused by index. Otherwise a new zone
                // is added for every segment.
                var studZone = copyPerformed ? ismBeam.ShearStudZonesInOrder[i] : ismBeam.AddShearStudZone();
                studZone.CopyAllShadowProperties();
                object item = 0;
                numStudsInSegments.GetAt(i, ref item);
                studZone.StudCount = (int)item;
                studZone.StudDiameter = rssBeam.dStudDiameter;
                studZone.StudLength = rssBeam.dStudLength;
                studZone.StudTensileStrength = rssBeam.dStudTensileStrength;
                // Only the first five zones get a zone length, and only from positive segment
                // lengths; later zones keep whatever length they already had.
                switch (i)
                {
                    case 0:
                        if (rssBeam.dStudSegment1Length > 0)
                        {
                            studZone.ZoneLength = rssBeam.dStudSegment1Length;
                        }

                        break;
                    case 1:
                        if (rssBeam.dStudSegment2Length > 0)
                        {
                            studZone.ZoneLength = rssBeam.dStudSegment2Length;
                        }

                        break;
                    case 2:
                        if (rssBeam.dStudSegment3Length > 0)
                        {
                            studZone.ZoneLength = rssBeam.dStudSegment3Length;
                        }

                        break;
                    case 3:
                        if (rssBeam.dStudSegment4Length > 0)
                        {
                            studZone.ZoneLength = rssBeam.dStudSegment4Length;
                        }

                        break;
                    case 4:
                        if (rssBeam.dStudSegment5Length > 0)
                        {
                            studZone.ZoneLength = rssBeam.dStudSegment5Length;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Cuts the opening out of the member as an extrusion whose depth is the beam's top flange
        /// width, then adds stiffeners. Types other than Rect and Circ return early with no cut and
        /// no stiffeners.
        /// </summary>
        private void ExportWebOpening(ISMAPI.IIsmCurveMember ismCurve, BeamWebOpeningWrapper webOpening)
        {
            ISMAPI.IIsmSurface2D surface2D;
            ISMAPI.IIsmCoordinateSystem3D coordSys;
            var type = webOpening.Type;

            switch (type)
            {
                // The rectangle is Width wide and Diameter tall and is drawn rightward and
                // downward from its corner.
                case BeamWebOpeningWrapper.WebOpeningType.Rect:
                {
                    // SAR 36192, Error messages occurred when attempts were made to create overlapping webopenings.
                    // Now we will create bigger webOpenins, but they will be in the same size as the other stiffeners.
                    var pointsSurface = new[]
                    {
                        IsmData.Api.NewPoint2D(0, 0),
                        IsmData.Api.NewPoint2D(webOpening.Width, 0),
                        IsmData.Api.NewPoint2D(webOpening.Width, -webOpening.Diameter),
                        IsmData.Api.NewPoint2D(0, -webOpening.Diameter),
                        IsmData.Api.NewPoint2D(0, 0)
                    };

                    var polyline = IsmData.Api.NewPolyline2D(pointsSurface);
                    surface2D = IsmData.Api.NewSurface2D(polyline);

                    // Example: with HorDist 20, Width 10, VerDist 8 and Diameter 6, the origin
                    // sits 25 along the member and 5 against its orientation. It is then expressed
                    // relative to the start point in the start coordinate system.
                    var origin = ismCurve.Location.PointAlongLength(webOpening.HorDist + webOpening.Width /2);
                    origin = origin.Plus(ismCurve.Orientation.UnitVector().Times(-(webOpening.VerDist - webOpening.Diameter / 2)));
                    origin = origin.Minus(ismCurve.Location.StartPoint);

                    coordSys = CoordinateSystems.GetCoordinateSystemForWebOpenings(IsmData, ismCurve.CoordinateSystemAtStart().ToLocalVector(origin));
                    break;
                }
                case BeamWebOpeningWrapper.WebOpeningType.Circ:
                {
                    // The circle has radius Diameter/2 and is centred at HorDist along the member,
                    // VerDist against the orientation.
                    surface2D = IsmData.Api.NewCircle2D(IsmData.Api.NewPoint2D(0, 0), webOpening.Diameter / 2);

                    var origin = ismCurve.Location.PointAlongLength(webOpening.HorDist);
                    origin = origin.Plus(ismCurve.Orientation.UnitVector().Times(-webOpening.VerDist));
                    origin = origin.Minus(ismCurve.Location.StartPoint);

                    coordSys = CoordinateSystems.GetCoordinateSystemForWebOpenings(IsmData, ismCurve.CoordinateSystemAtStart().ToLocalVector(origin));
                    break;
                }
                default:
                    return;
            }

            // The feature copies its shadow id so it can match the shadow model's subtraction.
            var featureSubtraction = ismCurve.AddFeatureSubtraction();
            featureSubtraction.Geometry = IsmData.Api.NewVolumeExtrusion3D(coordSys, surface2D, webOpening.Beam.dFlangeWidthTop, ISMAPI.IsmExtrusionPlacement.AtEnd);
            featureSubtraction.CopyShadowId();

            if (webOpening.NumStiffeners == 0)
            {
                return;
            }

            // One stiffener pair goes on the left at top and bottom; two pairs go on both sides.
            // Any other count adds no stiffeners.
            switch (webOpening.NumStiffeners)
            {
                case 1:
                    ExportWebOpeningStiffener(ismCurve, webOpening, StiffenerPlacementSide.LeftTop);
                    ExportWebOpeningStiffener(ismCurve, webOpening, StiffenerPlacementSide.LeftBottom);
                    break;
                case 2:
                    ExportWebOpeningStiffener(ismCurve, webOpening, StiffenerPlacementSide.LeftTop);
                    ExportWebOpeningStiffener(ismCurve, webOpening, StiffenerPlacementSide.LeftBottom);
                    ExportWebOpeningStiffener(ismCurve, webOpening, StiffenerPlacementSide.RightTop);
                    ExportWebOpeningStiffener(ismCurve, webOpening, StiffenerPlacementSide.RightBottom);
                    break;
            }
        }

        private void ExportWebOpeningStiffener(ISMAPI.IIsmCurveMember ismCurve, BeamWebOpeningWrapper webOpening, StiffenerPlacementSide placement)
        {
            // Only the EU_ENGLISH unit setting selects the imperial gap.
            var distanceFromEdgeStiffeners = RssData.Units == EUnits.EU_ENGLISH ? DistanceFromEdgeStiffenersImperial : DistanceFromEdgeStiffenersMetric;
            var placementVertical = placement == StiffenerPlacementSide.LeftTop || placement == StiffenerPlacementSide.RightTop ? -1.0 : 1.0;
            var placementHorizontal = placement == StiffenerPlacementSide.LeftBottom || placement == StiffenerPlacementSide.LeftTop ? -1.0 : 1.0;
            var half = webOpening.LengthOfStiffeners / 2;

            // The stiffener is centred on HorDist along the member and sits vertically half the
            // Diameter plus the gap from VerDist. With VerDist 8, Diameter 6 and gap 0.5, the top
            // stiffener is at -4.5 and the bottom one at -11.5.
            var coordSys = CoordinateSystems.GetCoordinateSystemForWebStiffener(IsmData, IsmData.Api.NewPoint3D(
                webOpening.HorDist - half, 0,
                -(webOpening.VerDist + placementVertical * (webOpening.Diameter / 2 + distanceFromEdgeStiffeners))));

            // Draw stiffeners as rectangle
            var offsetFromYAxis = webOpening.Beam.dWebWidth / 2;
            // The width runs to the negative side for Left and the positive side for Right, since
            // it is multiplied by the horizontal sign.
            var pointsSurface = new[]
            {
                IsmData.Api.NewPoint2D(0, 0),
                IsmData.Api.NewPoint2D(webOpening.LengthOfStiffeners, 0),
                IsmData.Api.NewPoint2D(webOpening.LengthOfStiffeners, placementHorizontal * webOpening.WidthOfStiffeners),
                IsmData.Api.NewPoint2D(0, placementHorizontal * webOpening.WidthOfStiffeners),
                IsmData.Api.NewPoint2D(0, 0)
            };

            // Moves the y axis to the center of the web stiffener
            var polyline = IsmData.Api.NewPolyline2D(pointsSurface);
            // The offset is half the web width on the same side, which puts the rectangle against
            // that face of the web.
            var axisOffset = IsmData.Api.NewPoint2D(0, placementHorizontal * offsetFromYAxis);
            var surface2D = IsmData.Api.NewSurface2D(polyline).Offset(axisOffset);

            var featureAddition = ismCurve.AddFeatureAddition();
            featureAddition.Geometry = IsmData.Api.NewSolidExtrusion3D(coordSys, surface2D, webOpening.ThicknessOfStiffeners, ISMAPI.IsmExtrusionPlacement.AtEnd);
            // The material is found from the steel criteria's web-opening stiffener yield
            // strength, with zero for the other two arguments.
            featureAddition.Material = MaterialUtils.GetIsmMaterial(RssData, IsmData.Model, RssData.Model.GetSteelCriteria().dWOStiffenerFy, 0, 0);
            featureAddition.Use = ISMAPI.IsmFeatureAdditionUse.OtherWebStiffener;
            featureAddition.CopyShadowId();
        }

        /// <summary>
        /// Beams must be spliced before the loop, because merging changes location lines, segment
        /// counts and the list itself. Rebar export runs only after every beam has been exported.
        /// </summary>
        public void Export()
        {
            StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, StringTable.ids_Beams);

            var beams = RssData.Model.GetBeamList();
            // Openings are loaded before splicing, so the first segment of a merged group already
            // holds its own openings.
            beams.ForEach(x => x.GetWebOpenings(RssData.MemberData2));
            var multiBeamsList = RssApiUtils.GetNonUniqueElements(beams);
            SpliceMultiBeams(multiBeamsList, beams);

            // Shifts every location by OriginZ. The shift is applied after the orientation is
            // computed from the unshifted line.
            var transform = GeometryUtils.Api.NewPoint3D(0, 0, RssData.OriginZ);

            var minBeamReactionValue = UserOptions.BeamReactionsExportMinimum;
            var scaleFactorReaction = UserOptions.BeamReactionsExportScaleFactor;

            var isBeamReactionsExportEnabled = UserOptions.BeamReactionsExportEnabled;
            var isBeamReactionsExportFactored = UserOptions.BeamReactionsExportFactored;
            
            foreach (var beam in beams)
            {
                try
                {
                    // Progress advances once per source segment, which keeps it in step with
                    // GetTotalElementsCount's raw beam count.
                    for (var i = 0; i < beam.Segments; i++)
                    {
                        StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
                    }
                    if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask))
                    {
                        // Cancelling stops the whole export immediately, and rebar export is
                        // skipped too.
                        return;
                    }

                    var rssBeam = beam.Element;
                    var ismId = rssBeam.GetIsmId();
                    var ismBeam = IsmData.Model.AddCurveMember(ismId);
                    ismBeam.CopyAllShadowProperties();

                    var shadowBeam = default(ISMAPI.IIsmCurveMember);
                    // The shadow beam is looked up by the wrapper's IsmId. It stays null when
                    // there is no shadow model or no id.
                    if (IsmData.Model.ShadowModel != null && beam.IsmId != null)
                    {
                        shadowBeam = IsmData.Model.ShadowModel.FindObject(beam.IsmId) as ISMAPI.IIsmCurveMember;
                    }

                    // Get IsmSection through section mappings
                    ISMAPI.IIsmSection ismSection = null;
                    // Holds a mapping exception's message so it can be appended to the
                    // missing-section warning.
                    var debug = "";
                    try
                    {
                        switch (rssBeam.eMaterial)
                        {
                            case EMATERIALTYPES.EMT_CONCRETE:
                                var prop = RssData.Model.GetConcreteSectionProp(rssBeam.lSectionID);
                                if (prop != null)
                                {
                                    ismSection = ConcreteMappings.GetParametricSection(IsmData.Model, prop);   
                                }
                                break;
                            case EMATERIALTYPES.EMT_STEEL:
                                ismSection = SteelMappings.GetSection(IsmData.Model, rssBeam.strSectionLabel);
                                break;
                            case EMATERIALTYPES.EMT_JOIST:
                                ismSection = SteelMappings.GetJoistSection(IsmData.Model, rssBeam.strSectionLabel);
                                break;
                            case EMATERIALTYPES.EMT_USER:
                                var otherProp = RssData.Model.GetOtherSectionProp(rssBeam.lSectionID);
                                if (otherProp != null)
                                {
                                    ismSection = OtherMaterialMappings.GetOtherSection(IsmData.Model, otherProp);
                                }
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        debug = e.Message;
                    }

                    // The shadow section is used only when mapping gave nothing and the beam has
                    // no section label.
                    if (ismSection == null && String.IsNullOrEmpty(rssBeam.strSectionLabel))
                    {
                        ismSection = ismBeam.CopyShadowSection(IsmData);
                    }
                    
                    if (ismSection == null)
                    {
                        StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_SectionNotSet + " " + debug, rssBeam.lUID);
                    }
                    else
                    {
                        ismBeam.Section = ismSection;
                    }

                    ismBeam.Use = ISMAPI.IsmCurveMemberUse.GeneralBeam;

                    // Geometry is taken from the shadow beam only if both ends match its first and
                    // last nodes within zero tolerance, in either direction.
                    var copyGeometry = shadowBeam != null &&
                        (MathUtils.DoubleEqualsZero(beam.LocationLine.StartPoint.Distance(shadowBeam.FirstNode.Location)) && 
                        MathUtils.DoubleEqualsZero(beam.LocationLine.EndPoint.Distance(shadowBeam.LastNode.Location)) ||
                        MathUtils.DoubleEqualsZero(beam.LocationLine.StartPoint.Distance(shadowBeam.LastNode.Location)) &&
                        MathUtils.DoubleEqualsZero(beam.LocationLine.EndPoint.Distance(shadowBeam.FirstNode.Location))); 
                                
                    if (copyGeometry)
                    {
                        // Orientation is computed from the shadow line before the OriginZ shift is
                        // applied below.
                        beam.LocationLine = GeometryUtils.Api.NewLineSegment3D(shadowBeam.Location.StartPoint, shadowBeam.Location.EndPoint);
                    }

                    // SAR 36743 Orientation Angle Not Working.
                    SetOrientation(ismBeam, beam.LocationLine);

                    if (copyGeometry)
                    {
                        beam.LocationLine = GeometryUtils.Api.NewLineSegment3D(shadowBeam.Location.StartPoint.Plus(transform), shadowBeam.Location.EndPoint.Plus(transform));
                    }
                    else
                    {
                        beam.LocationLine = GeometryUtils.Api.NewLineSegment3D(beam.LocationLine.StartPoint.Plus(transform), beam.LocationLine.EndPoint.Plus(transform));
                        // Without matching shadow geometry, this member is removed from every node
                        // it currently has before the new location is set.
                        var oldNodes = ismBeam.Nodes;
                        foreach (var node in oldNodes)
                        {
                            node.RemoveMember(ismBeam);
                        }
                    }
                    SetLocation(ismBeam, beam.LocationLine);

                    // Fixity
                    CurveMemberUtils.SetFixities(ismBeam, beam);

                    ismBeam.SetLoadResistance(rssBeam.eFramingType);

                    // The beam's own story id is overridden by the shadow member's story whenever
                    // that story exists. A null id leaves the story unset.
                    var storyIsmId = beam.Story.GetIsmId();
                    if (ismBeam.ShadowObject != null)
                    {
                        var shadowStory = (ismBeam.ShadowObject as ISMAPI.IIsmCurveMember).Story;
                        if (shadowStory != null)
                        {
                            storyIsmId = shadowStory.Id;
                        }
                    }

                    if (storyIsmId != null)
                    {
                        ismBeam.Story = IsmData.Model.FindStory(storyIsmId);
                    }

                    ismBeam.Material = GetMaterial(rssBeam);
                    // The system kind follows the material just assigned, so it must come after
                    // that assignment.
                    MaterialUtils.SetSystemKind(ismBeam, ismBeam.Material);

                    // Only a bComposite value of exactly 1 exports studs.
                    if (rssBeam.bComposite == 1)
                    {
                        ExportCompositeBeamStuds(ismBeam, rssBeam);
                    }
                    
                    //Export Webopenings
                    foreach (BeamWebOpeningWrapper x in beam.WebOpenings)
                    {
                        ExportWebOpening(ismBeam, x);
                    }

                    // These run after location and features, so that a shadow placement point or
                    // mirror can adjust everything already set.
                    ismBeam.CopyShadowPlacementPointAndAdjustLocation();
                    ismBeam.CopyShadowMirrorAndAdjustAll();

                    // A camber at or below 0.0001 in magnitude is not written.
                    if (Math.Abs(rssBeam.dCamber) > 0.0001)
                    {
                        ismBeam.Camber = rssBeam.dCamber;
                    }

                    if (isBeamReactionsExportEnabled)
                    {
                        var beamReactions = RssData.GravityLoads1.GetBeamReactions(rssBeam, minBeamReactionValue, isBeamReactionsExportFactored);
                        if (beamReactions != null)
                        {
                            // Index 0 is the start reaction and index 1 the end; both are
                            // multiplied by the scale factor option.
                            ismBeam.ReactionForceAtStart = beamReactions[0] * scaleFactorReaction;
                            ismBeam.ReactionForceAtEnd = beamReactions[1] * scaleFactorReaction;
                            // Factored reactions are tagged USL, and unfactored ones SLS.
                            ismBeam.ReactionLimitState = isBeamReactionsExportFactored ? IsmLimitState.USL : IsmLimitState.SLS;
                        }
                    }

                    // Stores the new member's id on the source beam; this is skipped if any
                    // earlier step threw.
                    rssBeam.SetIsmId(ismBeam.Id);
                }
                catch (Exception ex)
                {
                    // One failing beam is reported by its uid and the loop continues with the next
                    // beam.
                    StatusReportMethods.ReportError(TaskContext.CurrentTask,
                        "An error occurred during the export of a beam (Error message: " + ex.Message + ")",
                        beam.Element.lUID);
                }
            }

            if (UserOptions.RebarExportEnabled)
            {
                try
                {
                    RebarUtils.ExportConcreteBeamsRebar(RssData, IsmData, GetBeamLines(beams));
                }
                catch (Exception ex)
                {
                    StatusReportMethods.ReportError(TaskContext.CurrentTask,
                        "An error occurred during the export of beam reinforcement (Error message: " + ex.Message + ")",
                        StringTable.ids_Rebar, LogMessage.IdType.Unknown);
                }
            }
        }

        /// <summary>
        /// Groups concrete beams by story uid and beam line number, using keys such as "12,3", and
        /// orders each group along its line. Beams of any other material are left out.
        /// </summary>
        private List<List<BeamWrapper>> GetBeamLines(IEnumerable<BeamWrapper> beamList)
        {
            var beamLines = new Dictionary<string, List<BeamWrapper>>();

            // Get distinct story number and beam line number values
            foreach (var beamWrapper in beamList)
            {
                if (beamWrapper.Element.eMaterial != EMATERIALTYPES.EMT_CONCRETE)
                {
                    continue;
                }

                var id = $"{beamWrapper.Story.lUID},{beamWrapper.Element.lBeamLineNumber}";
                if (!beamLines.ContainsKey(id))
                {
                    beamLines.Add(id, new List<BeamWrapper>());
                }

                beamLines[id].Add(beamWrapper);
            }

            foreach (var value in beamLines)
            {
                // Initialize the start point that will be the reference for the sorting the beams
                var startPoint = value.Value[0].StartPoint();
                value.Value.ForEach(beam =>
                {
                    var currStart = beam.StartPoint();
                    if (currStart.X < startPoint.X || (Math.Abs(currStart.X - startPoint.X) < 0.0001 && currStart.Y < startPoint.Y))
                    {
                        startPoint = currStart;
                    }
                });

                // Sorting by distance from the reference start orders the beams outward along
                // their line.
                value.Value.Sort((x, y) =>
                {
                    var xDist = x.StartPoint().Distance(startPoint);
                    var yDist = y.StartPoint().Distance(startPoint);
                    return xDist.CompareTo(yDist);
                });
            }

            // The groups come out in the dictionary's enumeration order.
            return new List<List<BeamWrapper>>(beamLines.Values);
        }

        /// <summary>
        /// Counts every beam across all stories before any splicing. This matches Export, which
        /// advances progress once per segment of each exported beam.
        /// </summary>
        public override int GetTotalElementsCount()
        {
            IStories rssStories = RssData.Model.GetStories();
            int storiesCount = rssStories.GetCount();
            int beamsCount = 0;
            for (int storyIndex = 0; storyIndex < storiesCount; storyIndex++)
            {
                IBeams rssBeams = rssStories.GetAt(storyIndex).GetBeams();
                beamsCount += rssBeams.GetCount();
            }
            return beamsCount;
        }
    }
}
