using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.Geometry;
using Bentley.IsmRssLink.Utils;
using Bentley.Structural.Ism.Api_3_0.ReinforcedConcrete;
using Bentley.Structural.Ism.Api;

namespace Bentley.IsmRssLink.RssHandlers
{
    /// <summary>
    /// Wraps one deck on one story. A host slab is clipped into final polygons and openings, while
    /// a drop cap or modifier keeps its final diaphragm contours as read.
    /// </summary>
    sealed class DeckWrapper
    {
        private RAMDATAACCESSLib.IModel m_rssModel;
        private List<DeckWrapper> m_Modifiers = new List<DeckWrapper>();
        /// <summary>
        /// Parallel to Modifiers: entry i is the index in Polygons of the polygon holding modifier
        /// i, or 0 when none holds it.
        /// </summary>
        private List<int> m_ModifiersToSlabMap = new List<int>();
        /// <summary>
        /// Parallel to Openings: entry i is the index in Polygons of the polygon holding opening i,
        /// or 0 when none holds it.
        /// </summary>
        private List<int> m_OpeningsToSlabMap = new List<int>();
        private RAMDATAACCESSLib.IDeck m_Element;
        private RAMDATAACCESSLib.IStory m_Story;
        private List<List<IIsmPoint3D>> m_Openings = new List<List<IIsmPoint3D>>();
        private List<List<IIsmPoint3D>> m_Polygons = new List<List<IIsmPoint3D>>();
        /// <summary>
        /// A list of DeckWrapper objects that represent deck modifiers
        /// </summary>
        public List<DeckWrapper> Modifiers
        {
            get { return m_Modifiers; }
        }
        /// <summary>
        /// A list of indexes of the slabs that correspond to the indexes of modifiers
        /// </summary>
        public List<int> ModifiersToSlabMap
        {
            get { return m_ModifiersToSlabMap; }
        }
        /// <summary>
        /// A list of indexes of the slabs that correspond to the indexes of openings
        /// </summary>
        public List<int> OpeningsToSlabMap
        {
            get { return m_OpeningsToSlabMap; }
        }
        /// <summary>
        /// A list of openings in the slab
        /// </summary>
        public List<List<IIsmPoint3D>> Openings
        {
            get { return m_Openings; }
        }
        /// <summary>
        /// A list of polygons representing the slab polygon and all other slab polygons inside the original
        /// Also see <see cref="Openings"/>
        /// </summary>
        public List<List<IIsmPoint3D>> Polygons
        {
            get { return m_Polygons; }
            set { m_Polygons = value; }
        }
        /// <summary>
        /// A boolean flag indicating whether the deck represents a stair drop cap
        /// </summary>
        public bool IsDropCap
        {
            get { return Element.bDropCap == 1; }
        }
        /// <summary>
        /// The actual slab element
        /// </summary>
        public RAMDATAACCESSLib.IDeck Element
        {
            get { return m_Element; }
        }
        /// <summary>
        /// A story where the element lies
        /// </summary>
        public RAMDATAACCESSLib.IStory Story
        {
            get { return m_Story; }
        }
        public RAMDATAACCESSLib.EDeckType DeckType
        {
            get { return Element.eDeckPropType; }
        }
        /// <summary>
        /// Returns true if the deck type is a composite slab
        /// </summary>
        public bool IsComposite
        {
            get { return DeckType == RAMDATAACCESSLib.EDeckType.eDeckComposite; }
        }
        /// <summary>
        /// Returns true if the deck type is a non-composite slab
        /// </summary>
        public bool IsNoncomposite
        {
            get { return DeckType == RAMDATAACCESSLib.EDeckType.eDeckNoncomposite; }
        }
        /// <summary>
        /// Returns the thickness of the deck type
        /// </summary>
        public double Thickness
        {
            get
            {
                // Unknown deck types fall through to a thickness of 1.0 rather than throwing.
                switch (Element.eDeckPropType)
                {
                    case RAMDATAACCESSLib.EDeckType.eDeckComposite:
                        RAMDATAACCESSLib.ICompDeckProp compDeckProp = m_rssModel.GetCompositeDeckProp(Element.lPropID);
                        return compDeckProp.dThickAboveFlutes;
                    case RAMDATAACCESSLib.EDeckType.eDeckConcrete:
                        RAMDATAACCESSLib.IConcSlabProp concSlabProp = m_rssModel.GetConcreteSlabProp(Element.lPropID);
                        return concSlabProp.dThickness;
                    case RAMDATAACCESSLib.EDeckType.eDeckNoncomposite:
                        RAMDATAACCESSLib.INonCompDeckProp nonCompDeckProp = m_rssModel.GetNonCompDeckProp(Element.lPropID);
                        return nonCompDeckProp.dEffectiveThickness;
                }
                return 1.0;
            }
        }
        public string Name
        {
            get
            {
                // Unknown deck types give an empty name.
                switch (Element.eDeckPropType)
                {
                    case RAMDATAACCESSLib.EDeckType.eDeckComposite:
                        RAMDATAACCESSLib.ICompDeckProp compDeckProp = m_rssModel.GetCompositeDeckProp(Element.lPropID);
                        return compDeckProp.strDeckType;
                    case RAMDATAACCESSLib.EDeckType.eDeckConcrete:
                        RAMDATAACCESSLib.IConcSlabProp concSlabProp = m_rssModel.GetConcreteSlabProp(Element.lPropID);
                        return concSlabProp.strLabel;
                    case RAMDATAACCESSLib.EDeckType.eDeckNoncomposite:
                        RAMDATAACCESSLib.INonCompDeckProp nonCompDeckProp = m_rssModel.GetNonCompDeckProp(Element.lPropID);
                        return nonCompDeckProp.strLabel;
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// Returns points as a List of DPoint2d
        /// </summary>
        /// <param name="points">points in RAM form</param>
        /// <returns></returns>
        private List<Bentley.Geometry.DPoint2d> Get2DPolygon(RAMDATAACCESSLib.IPoints points)
        {
            // A closing point equal to the first within 0.0001 is dropped, so an input of five
            // points around a square comes back as four.
            var polygon = GeometryUtils.GetPoints(points);
            //RSS ape wants to have a polygon #1 == #pointsCount;
            if (polygon[0].Equals(polygon[polygon.Count - 1], 0, 0.0001))
                polygon.RemoveAt(0);
            //We are ignoring all points except XY, as we need 2D. 
            return PolygonUtils.GetHorizontalProjection(PolygonUtils.ToPoint3d(polygon));
        }
        public List<Bentley.Geometry.DPoint2d> Get2DPolygon()
        {
            return Get2DPolygon(Element.GetPoints());
        }
        /// <summary>
        /// Reads final diaphragm contours (not outline contours)
        /// </summary>
        private void ReadFinalDiaphragms()
        {
            ReadFinalDiaphragms(Element, Story.lUID, m_Polygons, m_Openings);
        }
        /// <summary>
        /// Of the final polygons, the first diaphragm-count entries are slab regions and the rest
        /// are openings. Results are appended, so callers pass fresh lists.
        /// </summary>
        private void ReadFinalDiaphragms(RAMDATAACCESSLib.IDeck elem, int storyId, List<List<IIsmPoint3D>> polygons, List<List<IIsmPoint3D>> openings)
        {
            int diaphrCount = elem.GetNumFinalDiaphragms(storyId);
            int polygonCount = elem.GetNumFinalPolygons(storyId);
            for (int i = 0; i < polygonCount; i++)
            {
                var points = elem.GetFinalPolygon(storyId, i);
                var polygon = GeometryUtils.GetPoints(points);
                //Diresctions may be different for outer and inner contours
                polygon.Reverse();
                //Remove unnecessary points on the straight lines
                PolygonUtils.RemoveSurplusPoints(polygon);
                // Ordering rule: with 3 diaphragms and 5 polygons, indexes 0-2 go to polygons and
                // 3-4 to openings.
                if (i < diaphrCount)
                {
                    polygons.Add(polygon);
                }
                else
                {
                    openings.Add(polygon);
                }
            }

        }
        /// <summary>
        /// Builds the slab as: outline united with contained drop caps, minus floor opening wells,
        /// intersected with slab perimeters. Results land in Polygons and Openings at the slab
        /// elevation, and each opening and modifier is then mapped to its enclosing polygon.
        /// </summary>
        private void FindOpeningsAndModifiers()
        {
            // A deck with no final polygons on this story is left with empty lists.
            if (Element.GetNumFinalPolygons(Story.lUID) == 0)
                return;

            //We need to substract the whole opening area from the outline,
            //as different slabs may have openings in the exactly same place
            //and in this case RssConnNd_DropLabel is not enough
            var firstPoly = GeometryUtils.GetPoints(Element.GetFinalPolygon(Story.lUID, 0));

            //Finding normal vector just to make sure that this is the horizontal slab
            var normVector = PolygonUtils.GetPolygonNormalVector(firstPoly);
            bool isHorizontal = normVector.Equals(GeometryUtils.Api.NewPoint3D(0, 0, 1), 0, 0.0001);
            bool isHorizontalReversed = normVector.Equals(GeometryUtils.Api.NewPoint3D(0, 0, -1), 0, 0.0001);
            // Only a normal of +Z or -Z within 0.0001 counts as horizontal; anything else falls
            // back to the raw diaphragms.
            bool isReallyHorizontal = isHorizontal || isHorizontalReversed;

            if (IsDropCap || !isReallyHorizontal)//Ignore vertical contours
            {
                ReadFinalDiaphragms();
                return;
            }

            //Vertical position of the slab
            double slabElevation = firstPoly[0].Z;

            ClipperLib.Clipper clipper = new ClipperLib.Clipper();
            // A reversed normal means the outline winds the other way; reversing it makes the
            // subject polygon wind the same way as the clip polygons before the union.
            var elemSlabPoly = Get2DPolygon();
            if (isHorizontalReversed)
                elemSlabPoly.Reverse();
            clipper.AddPolygon(PolygonUtils.PolygonToClipperPoly2d(elemSlabPoly), ClipperLib.PolyType.ptSubject);
            //This slab
            var decks = Story.GetFloorType().GetDecks();

            for (int deckIndex = 0; deckIndex < decks.GetCount(); deckIndex++)
            {
                var deck = decks.GetAt(deckIndex);
                // Skip the slab itself so it is not treated as its own drop cap.
                if (deck.lUID == Element.lUID)
                    continue;

                var polygons = new List<List<IIsmPoint3D>>();
                var openings = new List<List<IIsmPoint3D>>();
                //We need to read the final contours only
                ReadFinalDiaphragms(deck, Story.lUID, polygons, openings);

                //This is a drop cap, polygons[0] is actually an outline
                if (polygons.Count == 1 && openings.Count <= 0)
                {
                    var drop = polygons[0];
                    var dropPoly = PolygonUtils.GetHorizontalProjection(PolygonUtils.ToPoint3d(drop));

                    if (PolygonUtils.IsPolygonInside2d(elemSlabPoly, dropPoly))
                    {
                        clipper.AddPolygon(PolygonUtils.PolygonToClipperPoly2d(dropPoly), ClipperLib.PolyType.ptClip);
                        // asModifier = true makes the child read raw diaphragms only, so this does
                        // not recurse into FindOpeningsAndModifiers.
                        m_Modifiers.Add(new DeckWrapper(m_rssModel, deck, Story, true));
                    }
                }
            }
            //Here we are creating a union of all overlapping drop-caps
            var tmpSlab = new List<List<ClipperLib.IntPoint>>();
            clipper.Execute(ClipperLib.ClipType.ctUnion, tmpSlab);
            clipper.Clear();
            //This is actually a single element list
            clipper.AddPolygon(tmpSlab[0], ClipperLib.PolyType.ptSubject);

            var openingWells = Story.GetFloorType().GetSlabOpenings();
            for (int openInd = 0; openInd < openingWells.GetCount(); openInd++)
            {
                //Actually floor opening well covers the whole area of the well, I don't need to read the the Diaphragms
                var opWell = openingWells.GetAt(openInd);
                clipper.AddPolygon(PolygonUtils.PolygonToClipperPoly2d(Get2DPolygon(opWell.GetOpeningVertices())), ClipperLib.PolyType.ptClip);
            }

            //This final outline of the slab before unions/intersections
            clipper.Execute(ClipperLib.ClipType.ctDifference, tmpSlab);
            clipper.Clear();

            foreach (var polyg in tmpSlab)
            {
                clipper.AddPolygon(polyg, ClipperLib.PolyType.ptSubject);
            }
            //And here we are fixing all polygons in respect to slab perimeter

            var slabPerimeters = Story.GetFloorType().GetSlabPerimeters();
            for (int perimInd = 0; perimInd < slabPerimeters.GetCount(); perimInd++)
            {
                var perim = slabPerimeters.GetAt(perimInd);
                clipper.AddPolygon(PolygonUtils.PolygonToClipperPoly2d(Get2DPolygon(perim.GetPerimeterVertices())), ClipperLib.PolyType.ptClip);
            }

            // The intersection uses the subjects and perimeter clips already added; the clipper is
            // not cleared before the next Execute.
            clipper.Execute(ClipperLib.ClipType.ctIntersection, tmpSlab);

            //As we know know that all new polygons are drop-caps or openings - we assume that they are openings
            // And drop-caps overlap the slab outline not directly, but only through their (for example) shafts and covers, which should be read separately
            foreach (var polyg in tmpSlab)
            {
                // Clipper reports holes as counter-clockwise, so orientation alone separates
                // openings from slab polygons.
                bool isOpening = !ClipperLib.Clipper.IsClockwise(polyg); 
                var points = PolygonUtils.ClipperPolyToPolygon2d(polyg);
                var isomPoly = new List<IIsmPoint3D>();
                foreach (var pt in points)
                {
                    isomPoly.Add(GeometryUtils.Api.NewPoint3D(pt.X, pt.Y, slabElevation));
                }
                //Just in case, who knows
                PolygonUtils.RemoveSurplusPoints(isomPoly);
                // All output polygons are forced to an upward normal, including openings, so
                // winding no longer tells them apart.
                if (!PolygonUtils.GetPolygonNormalVector(isomPoly).Equals(GeometryUtils.Api.NewPoint3D(0, 0, 1), 0, 0.0001))
                {
                    isomPoly.Reverse();
                }
                if (isOpening)
                {
                    Openings.Add(isomPoly);
                }
                else
                {
                    Polygons.Add(isomPoly);
                }
            }

            for (int ind = 0; ind < Openings.Count; ind++)
            {
                var opening = Openings[ind];
                // The default is 0, so an opening outside every polygon is mapped to the first
                // polygon.
                OpeningsToSlabMap.Add(0);
                for (int polyInd = 0; polyInd < Polygons.Count; polyInd++)
                {
                    var poly = Polygons[polyInd];
                    if (PolygonUtils.IsPolygonInside2d(poly, opening))
                    {
                        OpeningsToSlabMap[ind] = polyInd;
                        break;
                    }
                }
            }

            for (int openingIndex = 0; openingIndex < Modifiers.Count; openingIndex++)
            {
                var opening = Modifiers[openingIndex];
                ModifiersToSlabMap.Add(0);
                for (int polyInd = 0; polyInd < Polygons.Count; polyInd++)
                {
                    var poly = Polygons[polyInd];
                    // Uses the modifier's first diaphragm polygon; a modifier with no polygons
                    // would throw here.
                    if (PolygonUtils.IsPolygonInside2d(poly, opening.Polygons[0]))
                    {
                        ModifiersToSlabMap[openingIndex] = polyInd;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Removes this object from the model
        /// </summary>
        public void Remove()
        {
            RAMDATAACCESSLib.IFloorType floorType = Story.GetFloorType();
            if (floorType == null)
                return;
            // IsolateFloorType runs before the delete, which suggests the removal is meant to
            // touch this story alone and not other stories sharing the floor type.
            Story.IsolateFloorType();
            floorType = Story.GetFloorType();
            if (floorType == null)
                return;
            RAMDATAACCESSLib.IDecks decks = floorType.GetDecks();
            if (decks != null)
                decks.Delete(Element.lUID);
        }
        public DeckWrapper(RAMDATAACCESSLib.IModel rssModel, RAMDATAACCESSLib.IDeck deck, RAMDATAACCESSLib.IStory story) : this(rssModel, deck, story, false)
        {
        }
        /// <summary>
        /// An exception during geometry reading is reported as an error against the deck, which
        /// is left with Polygons and Openings partly filled or empty.
        /// </summary>
        public void Initialize(RAMDATAACCESSLib.IModel rssModel, RAMDATAACCESSLib.IDeck deck, RAMDATAACCESSLib.IStory story, bool asModifier)
        {
            m_rssModel = rssModel;
            m_Element = deck;
            m_Story = story;
            try
            {
                // Modifiers and drop caps skip clipping to avoid treating other decks as their
                // caps.
                if (!asModifier && (!IsDropCap))
                {
                    FindOpeningsAndModifiers();
                }
                else
                {
                    this.ReadFinalDiaphragms();
                }
            }
            catch (Exception e)
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask, "An error occurred while reading the geometry of a deck (Error message: " + e.Message + ")", deck.lUID);
            }
        }
        public DeckWrapper(RAMDATAACCESSLib.IModel rssModel, RAMDATAACCESSLib.IDeck deck, RAMDATAACCESSLib.IStory story, bool asModifier)
        {
            Initialize(rssModel, deck, story, asModifier);
        }
    }

}
