/*
 * Exports the model's columns into the ISM model as curve members. Export first merges stacked
 * pieces that share an id into one member with SpliceMultiStoryColumns, and does this before the
 * main loop. For each column it then creates or updates an ISM curve member and maps its section
 * by material. For vertical steel columns it shifts the ends to splices in the stories above and
 * below. It takes the matching shadow member's geometry when the ends coincide, then sets
 * location, orientation, fixities, material and rebar. Finally it writes the ISM id back onto the
 * RSS column.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using Bentley.IsmRssLink;
using Bentley.IsmRssLink.RssHandlers;
using Bentley.Geometry;
using Bentley.IsmRssLink.Mappings;

namespace Bentley.IsmRssLink.RssHandlers {
    /// <summary>
    /// Responsible for exporting snapped Columns.
    /// </summary>
    internal sealed class ColumnHandler : ObjectHandler, IObjectExportable {
        /// <summary>
        /// Placement point used by SetLocation for every column; the shadow's placement point is
        /// copied afterwards and may replace it.
        /// </summary>
        public const IsmSectionPlacementPoint DefaultPlacementPoint = IsmSectionPlacementPoint.CentroidStart;
        public ColumnHandler( RssData rssData, IsmData ismData ) : base( rssData, ismData ) { }

        /// <summary>
        /// Exports Snapped Columns for the Ism model.
        /// </summary>
        public override void HandleObjects() {
            Export();
        }

        /// <summary>
        /// returns IsmCurveMemberMaterial.
        /// </summary>
        /// <param name="rssColumn">RSS Column.</param>
        /// <returns>IIsmCurveMemberMaterial.</returns>
        private IIsmCurveMemberMaterial GetMaterial( IColumn rssColumn ) {
            // Stays null for any material type other than concrete or steel (for example OTHER),
            // so the member then gets a null material.
            IIsmMaterial ismMaterial = null;

            if ( rssColumn.eMaterial == EMATERIALTYPES.CONC ) {
                IConcreteMaterial rssConcMaterial = m_RssData.Model.GetConcreteMaterial( rssColumn.lMaterialID );
                // Only the concrete lookup receives the member type; the steel lookup is keyed by
                // the steel material alone.
                ismMaterial = MaterialUtils.FindConcreteIsmMaterial( m_RssData, m_IsmData.Model, rssConcMaterial, EUniqueMemberTypeID.MT_COLUMN );
            }
            else if ( rssColumn.eMaterial == EMATERIALTYPES.STEEL ) {
                ISteelMaterial rssSteelMaterial = m_RssData.Model.GetSteelMaterial( rssColumn.lMaterialID );
                ismMaterial = MaterialUtils.FindSteelIsmMaterial( m_RssData, m_IsmData.Model, rssSteelMaterial );
            }

            // The 'as' cast yields null if the found material is not a curve-member material,
            // instead of throwing.
            return ismMaterial as IIsmCurveMemberMaterial;
        }


        /// <summary>
        /// Set the Orientation on the ISM Column.
        /// </summary>
        /// <param name="ismColumn"></param>
        /// <param name="rssColumn"></param>
        /// <param name="locationLine"></param>
        private void SetOrientation( IIsmCurveMember ismColumn, IColumn rssColumn, IIsmLineSegment3D locationLine ) {
            // Mirroring is reset here, but Export later calls CopyShadowMirrorAndAdjustAll, which
            // can set it again from the shadow.
            ismColumn.MirrorShapeAboutYAxis = false;
            // Starts from global X and rotates it in plan by the column's orientation in degrees;
            // for example 90 degrees gives (0, 1, 0).
            var xTheta = new DVector3d( 1, 0, 0 );
            var rotAngle = new Angle { Degrees = rssColumn.dOrientation };
            xTheta.RotateXY( rotAngle );
            IIsmPoint3D beta = GeometryUtils.VectorToPoint( xTheta );

            IIsmPoint3D betaHat = locationLine.UnitVector();
            // For unit line direction b, (beta x b) x b equals (beta.b)b - beta, the negated part
            // of beta perpendicular to the column line. For a vertical column b = (0, 0, 1) and
            // beta = (cos, sin, 0), this gives -beta.
            beta = beta.CrossProduct( betaHat ).CrossProduct( betaHat );

            // Negating undoes the sign from the double cross product, so a vertical column's
            // orientation is exactly the rotated X direction.
            ismColumn.Orientation = beta.UnitVector().Times( -1 );
        }

        /// <summary>
        /// Set location of the ISM Column.
        /// </summary>
        /// <param name="ismColumn"></param>
        /// <param name="locationLine"></param>
        private void SetLocation( IIsmCurveMember ismColumn, IIsmLineSegment3D locationLine ) {
            CurveMemberUtils.SetLocation( ismColumn, locationLine, DefaultPlacementPoint );
        }


        /// <summary>
        /// Returns the columns whose end elevation is closest to the given elevation.
        /// </summary>
        public static List<ColumnWrapper> GetClosestColumns( List<ColumnWrapper> columns, double z ) {
            // An empty input list returns an empty list.
            var result = new List<ColumnWrapper>();
            double minDelta = Double.MaxValue;

            foreach ( ColumnWrapper column in columns ) {
                // Only the end point's Z is compared; X and Y are ignored.
                double dis = Math.Abs( z - column.EndPoint().Z );
                // A strictly smaller distance makes this column the sole new leader, discarding
                // earlier ties.
                if ( dis < minDelta ) {
                    minDelta = dis;
                    result.Clear();
                    result.Add( column );
                }
                if ( result.Count > 0 ) {
                    // Ties are measured against the current leader's end Z within 0.0001, not
                    // against z. Contains stops the leader from being added twice, since it was
                    // just added above. Example: with z = 5 and end Zs 5 then 5.00005, both are
                    // returned.
                    if ( Math.Abs( result[0].EndPoint().Z - column.EndPoint().Z ) < 0.0001 && !result.Contains( column ) ) {
                        result.Add( column );
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Merge along the same line.
        /// </summary>
        /// <param name="multiStoryColumnsList"></param>
        /// <param name="columnList"></param>
        private void SpliceMultiStoryColumns( IEnumerable<List<ColumnWrapper>> multiStoryColumnsList,
                                              ICollection<ColumnWrapper> columnList ) {
            foreach ( List<ColumnWrapper> sameIdColumns in multiStoryColumnsList ) {
                // Sorting ascending by story elevation puts the lowest piece at index 0 and the
                // highest last. The chain check, the merged line and the top and bottom fixities
                // all rely on this order.
                sameIdColumns.Sort( ( obj1, obj2 ) =>
                                    obj1.Story.dElevation.CompareTo( obj2.Story.dElevation ) );

                // Section, orientation and material are compared against the lowest piece.
                // Direction and connection are compared piece to piece through prev.
                IIsmLineSegment3D prev = sameIdColumns[0].LocationLine;
                string sectionLabel = sameIdColumns[0].Element.strSectionLabel;
                int sectionId = sameIdColumns[0].Element.lSectionID;
                double orientation = sameIdColumns[0].Element.dOrientation;
                EMATERIALTYPES materialType = sameIdColumns[0].Element.eMaterial;
                IConcreteMaterial concMaterial = null;
                ISteelMaterial steelMaterial = null;
                if ( materialType == EMATERIALTYPES.CONC ) {
                    concMaterial = RssData.Model.GetConcreteMaterial( sameIdColumns[0].Element.lMaterialID );
                }
                else if ( materialType == EMATERIALTYPES.STEEL ) {
                    steelMaterial = RssData.Model.GetSteelMaterial( sameIdColumns[0].Element.lMaterialID );
                }

                bool shouldPlace = true;
                // A group with a single piece skips this loop and is placed as is, with Segments
                // set to 1.
                for ( int i = 1; i < sameIdColumns.Count; i++ ) {
                    IIsmLineSegment3D current = sameIdColumns[i].LocationLine;

                    bool sameDirection = current.UnitVector().Equals( prev.UnitVector(), 0, 0.0001 );
                    // Each piece must start where the one below ends, within 0.0001, so a gap or
                    // overlap between stories prevents the merge.
                    bool sameConnection = prev.EndPoint.Equals( current.StartPoint, 0, 0.0001 );
                    // Section labels match regardless of case.
                    bool sameSection = sectionLabel.Equals( sameIdColumns[i].Element.strSectionLabel, StringComparison.InvariantCultureIgnoreCase );
                    bool sameSectionId = sectionId == sameIdColumns[i].Element.lSectionID;
                    bool sameOrientation = Math.Abs( orientation - sameIdColumns[i].Element.dOrientation ) < 0.0001;
                    bool isSameMaterialType = materialType == sameIdColumns[i].Element.eMaterial;
                    // Starts false, so pieces with differing material types never merge. OTHER
                    // pieces count as the same material without looking up their properties.
                    bool sameMaterial = false;
                    if ( isSameMaterialType ) {
                        if ( materialType == EMATERIALTYPES.CONC ) {
                            IConcreteMaterial material = RssData.Model.GetConcreteMaterial( sameIdColumns[i].Element.lMaterialID );
                            sameMaterial = MaterialUtils.MaterialCompare( concMaterial, material );
                        }
                        else if ( materialType == EMATERIALTYPES.STEEL ) {
                            ISteelMaterial material = RssData.Model.GetSteelMaterial( sameIdColumns[i].Element.lMaterialID );
                            sameMaterial = MaterialUtils.MaterialCompare( steelMaterial, material );
                        }
                        else if ( materialType == EMATERIALTYPES.OTHER ) {
                            sameMaterial = true;
                        }
                    }

                    // One mismatching pair stops checking and leaves the whole group unmerged.
                    if ( !sameDirection || !sameConnection || !sameSection ||
                         !sameSectionId || !sameOrientation || !sameMaterial ) {
                        shouldPlace = false;
                        break;
                    }

                    // Advancing prev makes direction and connection a chain of adjacent pairs
                    // rather than a comparison with the first piece.
                    prev = current;
                }

                if ( shouldPlace ) {
                    IIsmPoint3D s = sameIdColumns[0].LocationLine.StartPoint;
                    IIsmPoint3D e = sameIdColumns[sameIdColumns.Count - 1].LocationLine.EndPoint;
                    sameIdColumns[0].LocationLine = GeometryUtils.Api.NewLineSegment3D( s, e );
                    // Export increments progress once per segment, so a merged member still
                    // advances the bar by its piece count.
                    sameIdColumns[0].Segments = sameIdColumns.Count;

                    // Top fixities come from the highest piece and bottom fixities from the lowest
                    // piece, matching the real top and bottom of the merged line.
                    sameIdColumns[0].MajAxisBendFixedTopStart = sameIdColumns[sameIdColumns.Count - 1].Element.bMajAxisBendFixedTop == 1;
                    sameIdColumns[0].MinAxisBendFixedTopStart = sameIdColumns[sameIdColumns.Count - 1].Element.bMinAxisBendFixedTop == 1;
                    sameIdColumns[0].TorFixedTopStart = sameIdColumns[sameIdColumns.Count - 1].Element.bTorFixedTop == 1;

                    sameIdColumns[0].MajAxisBendFixedBotEnd = sameIdColumns[0].Element.bMajAxisBendFixedBot == 1;
                    sameIdColumns[0].MinAxisBendFixedBotEnd = sameIdColumns[0].Element.bMinAxisBendFixedBot == 1;
                    sameIdColumns[0].TorFixedBotEnd = sameIdColumns[0].Element.bTorFixedBot == 1;

                    // Only the lowest wrapper is added for a merged group; the upper pieces are
                    // not added to columnList.
                    columnList.Add( sameIdColumns[0] );
                }
                else {
                    // When the merge fails, every piece is added separately.
                    for ( int i = 0; i < sameIdColumns.Count; i++ ) {
                        if ( i != 0 ) {
                            // Pieces above the lowest have their ISM id reset to
                            // RssData.IsmIdParameterDefValue, so only the lowest piece keeps its
                            // current id.
                            sameIdColumns[i].Element.SetIsmId( RssData.IsmIdParameterDefValue );
                        }
                        columnList.Add( sameIdColumns[i] );
                    }
                }
            }
        }


        /// <summary>
        /// Check to see if this the same column being splitted.
        /// </summary>
        /// <param name="a1">a1.</param>
        /// <param name="a2">a2.</param>
        /// <param name="b1">b1.</param>
        /// <param name="b2">b2.</param>
        /// <returns>Bool.</returns>
        private bool IsLocationMatch( IIsmPoint3D a1, IIsmPoint3D a2, IIsmPoint3D b1, IIsmPoint3D b2 ) {
            // Matches when the two segments share both ends in the same or reversed direction. For
            // example, a1 = b2 and a2 = b1 also counts as a match.
            return ( MathUtils.DoubleEqualsZero( a1.Distance( b1 ) ) && MathUtils.DoubleEqualsZero( a2.Distance( b2 ) ) ) ||
                   ( MathUtils.DoubleEqualsZero( a1.Distance( b2 ) ) && MathUtils.DoubleEqualsZero( a2.Distance( b1 ) ) );
        }

        /// <summary>
        /// Linear search by level number that returns the first match, or null when no story has
        /// that level.
        /// </summary>
        private IStory GetStory( int inLevel ) {
            IStories stories = m_RssData.Model.GetStories();
            IStory story = null;
            for ( int i = 0; i < stories.GetCount(); ++i ) {
                if ( stories.GetAt( i ).lLevel == inLevel ) {
                    story = stories.GetAt( i );

                    break;
                }
            }
            return story;
        }

        /// <summary>
        /// Moves the bottom up by spliceOffset when a steel column below ends at this column's
        /// start and has a splice setting. The splice setting of the lower column governs the
        /// joint, matching TopSplice, which reads inColumn's own setting.
        /// </summary>
        private void BottomSplice( ColumnWrapper inColumn, ref IIsmPoint3D bottom, IIsmPoint3D spliceOffset ) {
            // Level 1 is treated as the lowest story, so no lookup is done below it.
            if ( inColumn.Story.lLevel == 1 ) { return; } //bottom story, no story below this one
            IStory belowStory = GetStory( inColumn.Story.lLevel - 1 );
            IColumns belowStoryColumns = belowStory.GetColumns();
            IColumn belowStoryColumn = null;
            for ( int col = 0; col < belowStoryColumns.GetCount(); ++col ) {
                // The column below must end exactly where this one starts, within DoubleEqualsZero
                // tolerance, not merely lie in the same plan position.
                if ( MathUtils.DoubleEqualsZero( belowStoryColumns.GetAt( col ).GetLocationLine().EndPoint.Distance( bottom ) ) ) {
                    belowStoryColumn = belowStoryColumns.GetAt( col );

                    break;//only one column at a time...
                }
            }

            if ( belowStoryColumn == null ) { return; }
            if ( belowStoryColumn.eMaterial != EMATERIALTYPES.STEEL ) { return; } //only steel columns
            // The setting read here belongs to the column below, the lower side of this joint.
            if ( belowStoryColumn.GetFinalSpliceSetting() != 0 ) {
                bottom = bottom.Plus( spliceOffset );
            }
        }

        private void TopSplice( ColumnWrapper inColumn, ref IIsmPoint3D top, IIsmPoint3D spliceOffset ) {
            // A null story above marks this as the top story, so there is nothing to splice into.
            IStory aboveStory = GetStory( inColumn.Story.lLevel + 1 );
            if ( aboveStory == null ) {
                return; //top story, no story above this one
            }
            IColumns aboveStoryColumns = aboveStory.GetColumns();
            IColumn aboveStoryColumn = null;
            for ( int col = 0; col < aboveStoryColumns.GetCount(); ++col ) {
                if ( MathUtils.DoubleEqualsZero( aboveStoryColumns.GetAt( col ).GetLocationLine().StartPoint.Distance( top ) ) ) {
                    aboveStoryColumn = aboveStoryColumns.GetAt( col );

                    break;// only one column at a time...
                }
            }

            if ( aboveStoryColumn == null ) { return; }
            if ( aboveStoryColumn.eMaterial != EMATERIALTYPES.STEEL ) { return; } //only steel columns
            // Uses this column's own setting because it is the lower column at the top joint.
            // Example: offset 1.0 with splices at both ends turns z 10-20 into 11-21.
            if ( inColumn.Element.GetFinalSpliceSetting() != 0 ) {
                top = top.Plus( spliceOffset );
            }
        }

        public void Export() {
            // Progress message for the column phase; the counts come from GetTotalElementsCount.
            StatusReportMethods.ReportProgressBarMsg( TaskContext.CurrentTask, StringTable.ids_Columns );
            List<ColumnWrapper> columns = m_RssData.Model.GetColumnList();

            // Merge along the same line.
            List<List<ColumnWrapper>> multiStoryColumnsList = RssApiUtils.GetNonUniqueElements( columns );
            // Merging runs before the loop so the wrappers seen below already carry the merged
            // LocationLine, Segments and top/bottom fixities.
            SpliceMultiStoryColumns( multiStoryColumnsList, columns );

            // Adds the model origin elevation to Z; it is applied only after orientation is
            // computed and shadow matching is done.
            IIsmPoint3D elevOffset = GeometryUtils.Api.NewPoint3D( 0, 0, RssData.OriginZ );

            var columnRebarIdMapping = RebarUtils.GetColumnRebarIdMapping( RssData );
            if ( UserOptions.RebarExportEnabled ) {
                // Clearing runs only when rebar export is on, and pairs with storing the mapping
                // after the loop.
                RebarUtils.ClearRebarIdMapping( columnRebarIdMapping, columns );
            }

            foreach ( ColumnWrapper snappedColumn in columns ) {
                try {
                    // Increment status for segments.
                    for ( int j = 0; j < snappedColumn.Segments; j++ ) {
                        StatusReportMethods.IncrementProgress( TaskContext.CurrentTask );
                    }

                    // Cancelling returns at once, which also skips storing the rebar id mapping at
                    // the end.
                    if ( StatusReportMethods.IsCancelled( TaskContext.CurrentTask ) ) {
                        return;
                    }

                    IColumn rssColumn = snappedColumn.Element;

                    // An existing IsmId reuses that member's id; shadow properties are copied
                    // before any values are set, so the values set below override them.
                    IIsmCurveMember ismColumn = IsmData.Model.AddCurveMember( snappedColumn.IsmId );
                    ismColumn.CopyAllShadowProperties();

                    IIsmCurveMember shadowMember = null;
                    // The shadow is looked up only when a shadow model exists and the column
                    // already has an id.
                    if ( IsmData.Model.ShadowModel != null && snappedColumn.IsmId != null ) {
                        shadowMember = IsmData.Model.ShadowModel.FindObject( snappedColumn.IsmId ) as IIsmCurveMember;
                    }

                    // Set the Section Properties for the Ism column member
                    IIsmSection ismSection = null;
                    // Collects the exception text from section mapping so it can be appended to
                    // the generic message below.
                    string failureMessage = "";

                    IConcSectProp concProp = null;
                    try {
                        // Only the concrete branch sets concProp, so the rebar export later runs
                        // only for concrete columns with a section property.
                        switch ( snappedColumn.Element.eMaterial ) {
                            case EMATERIALTYPES.CONC:
                                concProp = m_RssData.Model.GetConcreteSectionProp( rssColumn.lSectionID );
                                if ( concProp != null ) {
                                    ismSection = ConcreteMappings.GetParametricSection( IsmData.Model, concProp );
                                }
                                break;

                            case EMATERIALTYPES.STEEL:
                                ismSection = SteelMappings.GetSection( IsmData.Model, rssColumn.strSectionLabel );
                                break;

                            case EMATERIALTYPES.OTHER:
                                IOtherSectProp otherMaterialProp = m_RssData.Model.GetOtherSectionProp( rssColumn.lSectionID );
                                if ( otherMaterialProp != null ) {
                                    ismSection = OtherMaterialMappings.GetOtherSection( IsmData.Model, otherMaterialProp );
                                }
                                break;
                        }
                    }
                    catch ( Exception sectionEx ) {
                        failureMessage = sectionEx.Message;
                    }

                    // Even though there is a valid section object detected, the export could still have failed due to 
                    // rounding errors, or some other conditions, and an exception is generated.  Set the failure
                    // message here.
                    if ( ismSection == null ) {
                        // Also reached when mapping returned null without throwing; the message
                        // then has only the generic text.
                        failureMessage = StringTable.ids_SectionNotSet + " " + failureMessage;
                    }

                    // With no section label, the section is taken from the shadow instead of being
                    // reported as missing.
                    if ( ismSection == null && String.IsNullOrEmpty( rssColumn.strSectionLabel ) ) {
                        // The model uses shadow property solver to determine the section. So no need
                        // to report a failure.
                        ismSection = CurveMemberUtils.CopyShadowSection( ismColumn, IsmData );
                    }

                    // A missing section only produces a warning; the member is still exported
                    // without one.
                    if ( ismSection == null ) {
                        // No valid section was found, report the failure.
                        StatusReportMethods.ReportWarning( TaskContext.CurrentTask, failureMessage, rssColumn.lUID );
                    }
                    else {
                        ismColumn.Section = ismSection;
                    }

                    ismColumn.Use = IsmCurveMemberUse.Column;

                    // Coordinates of Column.
                    // Need to maintain original start/end points so that during snapping, we can
                    // resolve splices appropriately.
                    IIsmPoint3D start = snappedColumn.LocationLine.StartPoint;
                    IIsmPoint3D end = snappedColumn.LocationLine.EndPoint;

                    if ( snappedColumn.Element.eMaterial == EMATERIALTYPES.STEEL ) {
                        // Splices are applied only to steel columns that are vertical, with the
                        // same X and Y at both ends.
                        if ( MathUtils.DoubleEquals( start.X, end.X ) && MathUtils.DoubleEquals( start.Y, end.Y ) ) {
                            // Adjust the end points for splices in the stories below and above.
                            IIsmPoint3D zOffset = IsmData.Api.NewPoint3D( 0, 0, RssData.ColumnSpliceOffset );
                            BottomSplice( snappedColumn, ref start, zOffset );
                            TopSplice( snappedColumn, ref end, zOffset );
                        }
                    }

                    // Shadow geometry is used only when both ends coincide with the shadow's
                    // nodes, in either direction, after any splice shift.
                    bool isShadowMemberMatch = ( shadowMember != null ) &&
                                               IsLocationMatch( start, end,
                                                    shadowMember.FirstNode.Location, shadowMember.LastNode.Location );

                    // This line, without the elevation offset, is what SetOrientation uses; it is
                    // replaced by the offset line just after.
                    snappedColumn.LocationLine = isShadowMemberMatch
                        ? GeometryUtils.Api.NewLineSegment3D( shadowMember.Location.StartPoint, shadowMember.Location.EndPoint )
                        : GeometryUtils.Api.NewLineSegment3D( start, end );

                    // Set the Orientation to make the webs strong
                    SetOrientation( ismColumn, rssColumn, snappedColumn.LocationLine );

                    // If the column is a shadow member, then we'll set the column's location line to be whatever
                    // the shadow is, otherwise we'll just use the original.
                    if ( isShadowMemberMatch ) {
                        snappedColumn.LocationLine = GeometryUtils.Api.NewLineSegment3D( shadowMember.Location.StartPoint.Plus( elevOffset ),
                            shadowMember.Location.EndPoint.Plus( elevOffset ) );
                    }
                    else {
                        snappedColumn.LocationLine = GeometryUtils.Api.NewLineSegment3D( start.Plus( elevOffset ), end.Plus( elevOffset ) );

                        // Disconnect from nodes, set the fixed coordinates.
                        IList<IIsmNode> ismNodes = ismColumn.Nodes;
                        // A member whose geometry differs from the shadow is detached from its
                        // nodes, so the new coordinates are not held to the old node positions.
                        foreach ( IIsmNode ismNode in ismNodes ) {
                            ismNode.RemoveMember( ismColumn );
                        }
                    }

                    // Location is set before the shadow placement point is copied, as the
                    // following comment requires.
                    SetLocation( ismColumn, snappedColumn.LocationLine );

                    // Copy placement point, we do this AFTER we've set AnalyticalLocation, because if we change
                    // Placement, then modify the location after, the engine internally re-applies the placement.
                    // not intended!
                    ismColumn.CopyShadowPlacementPointAndAdjustLocation();

                    // copy the mirroring/orientation properties.
                    ismColumn.CopyShadowMirrorAndAdjustAll();

                    // Fixities come from the wrapper, so a merged column uses the top and bottom
                    // values set during merging.
                    CurveMemberUtils.SetFixities( ismColumn, snappedColumn );

                    IIsmSpanningMemberExtensionMethods.SetLoadResistance( ismColumn, rssColumn.eFramingType );

                    // GetMaterial returns null for OTHER columns, so those members get no material
                    // here.
                    ismColumn.Material = GetMaterial( rssColumn );
                    MaterialUtils.SetSystemKind( ismColumn, ismColumn.Material );

                    // Export the rebar
                    if ( UserOptions.RebarExportEnabled ) {
                        try {
                            var rebarIdsExported = new List<string>();
                            // Gets or creates this member's list of exported rebar ids, keyed by
                            // the ISM member id.
                            if ( columnRebarIdMapping.ContainsKey( ismColumn.Id ) ) {
                                rebarIdsExported = columnRebarIdMapping[ismColumn.Id];
                            }
                            else {
                                columnRebarIdMapping.Add( ismColumn.Id, rebarIdsExported );
                            }

                            // Rebar is exported only for concrete columns that have a section
                            // property and only when a concrete module is present.
                            if ( concProp != null && m_RssData.ConcreteModule != null ) {
                                RebarUtils.ExportConcreteColumnRebar( m_RssData, IsmData, rssColumn, ismColumn, rebarIdsExported );
                            }

                            // Set back into the map.
                            columnRebarIdMapping[ismColumn.Id] = rebarIdsExported;
                        }
                        catch ( Exception rebarEx ) {
                            // A rebar failure is reported, but the member export continues and the
                            // id is still written back.
                            StatusReportMethods.ReportError( TaskContext.CurrentTask, "An error occurred during the export of column reinforcement (" + "Error message: " + rebarEx.Message + ")", StringTable.ids_Rebar, LogMessage.IdType.Unknown );
                        }
                    }

                    // The id is written back only after every step has succeeded; an earlier
                    // exception skips it.
                    rssColumn.SetIsmId( ismColumn.Id );
                }
                catch ( Exception ex ) {
                    // The error is reported with the column's UID and the loop moves on to the
                    // next column.
                    StatusReportMethods.ReportError( TaskContext.CurrentTask, "An error occurred during the export of a column (" + "Error message: " + ex.Message + ")", snappedColumn.Element.lUID );
                }
            }
            // Runs only when the loop completes; a cancellation returns before this point.
            if ( UserOptions.RebarExportEnabled ) {
                // Store it into the RSS model.
                RebarUtils.StoreColumnRebarIdMapping( RssData, columnRebarIdMapping );
            }
        }

        /// <summary>
        /// Helper method to get total number of snappable columns.
        /// </summary>
        /// <returns></returns>
        public override int GetTotalElementsCount() {
            // Counts every column on every story, so merged pieces are counted one by one,
            // matching the per-segment progress increments in Export.
            IStories stories = RssData.Model.GetStories();
            int storyCount = stories.GetCount();
            int result = 0;
            for ( int i = 0; i < storyCount; i++ ) {
                IStory story = stories.GetAt( i );
                IColumns columns = story.GetColumns();
                result += columns.GetCount();
            }

            return result;
        }
    }
}
