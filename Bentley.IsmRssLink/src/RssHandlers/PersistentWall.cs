/*
 * Holds a wall from the RSS model together with its story, boundary points and openings, so the
 * wall can be repositioned, deleted, and have its settings captured and written back.
 * WallOpeningWrapper is a plain value holder for one opening, identified by an ISM id string, an
 * integer lUID, or both. PreservePropertiesData snapshots selected wall, layout-wall, user and
 * material values into four dictionaries, and RestorePropertiesData writes those snapshots back,
 * so Preserve must run first for Restore to change anything. GetPropertiesData takes a fresh
 * snapshot and hands the dictionaries out. ResetLocation turns the absolute boundary heights into
 * story-relative values for the layout wall.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.RssHandlers
{
    /// <summary>
    /// Fields are set once by the seven-argument constructor, which the other two chain to, and are
    /// never reassigned afterwards.
    /// </summary>
    sealed class WallOpeningWrapper : IIsmId
    {
        private IIsmPoint3D[] m_boundary;
        private int m_lUID;
        public IIsmPoint3D[] Boundary { get { return m_boundary; } }
        public int lUID { get { return m_lUID; } }

        private double m_horLoc;
        public double HorLoc { get { return m_horLoc; } }

        private double m_vertLoc;
        public double VertLoc { get { return m_vertLoc; } }

        private double m_widht;
        public double Widht { get { return m_widht; } }

        private double m_height;
        public double Height { get { return m_height; } }

        private string m_ismId;
        public string IsmId { get { return m_ismId; } }

        /// <summary>
        /// Used when only the ISM id is known; lUID is stored as 0.
        /// </summary>
        public WallOpeningWrapper(IIsmPoint3D[] boundary,
            double horLoc, double vertLoc, double width, double height, string ismId)
            : this(boundary, horLoc, vertLoc, width, height, ismId, 0)
        {
        }

        /// <summary>
        /// Used when only the lUID is known; IsmId stays null, so WallWrapper.GetOpening can never
        /// return this opening.
        /// </summary>
        public WallOpeningWrapper(IIsmPoint3D[] boundary,
            double horLoc, double vertLoc, double width, double height, int lUID)
            : this(boundary, horLoc, vertLoc, width, height, null, lUID)
        {
        }

        public WallOpeningWrapper(IIsmPoint3D[] boundary,
            double horLoc, double vertLoc, double width, double height, string ismId, int lUID)
        {
            this.m_boundary = boundary;
            this.m_horLoc = horLoc;
            this.m_vertLoc = vertLoc;
            this.m_widht = width;
            this.m_height = height;
            this.m_ismId = ismId;
            this.m_lUID = lUID;
        }
    }

    /// <summary>
    /// Boundary and Element are settable, while Story and the model are fixed by the constructor;
    /// Thickness, IsmId and StoryBelow are read from Element or the model on every access rather
    /// than cached.
    /// </summary>
    sealed class WallWrapper : IIsmId
    {
        private IModel m_rssModel;
        public IModel RssModel { get { return m_rssModel; } }

        public string IsmId { get { return this.Element.GetIsmId(); } }

        /// <summary>
        /// Snapshots filled by PreservePropertiesData and replayed by RestorePropertiesData; they
        /// stay empty until the first Preserve call.
        /// </summary>
        private Dictionary<string, object> m_ObjectWallPropertyValues = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectLayoutWallPropertyValues = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectUserProperties = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectMaterialPropertyValues = new Dictionary<string, object>();

        public List<WallOpeningWrapper> Openings { get { return m_Openings; } }
        public IIsmPoint3D[] Boundary { get; set; }
        public IWall Element { get; set; }
        /// <summary>
        /// The constructor replaces this list with the caller's list reference, so openings added
        /// through either side are visible to both.
        /// </summary>
        private List<WallOpeningWrapper> m_Openings = new List<WallOpeningWrapper>();

        private IStory m_Story;

        public IStory Story { get { return m_Story; } }

        /// <summary>
        /// Story one index lower in the model's story list; for index 0 or any non-positive index
        /// it returns the wall's own story instead.
        /// </summary>
        public IStory StoryBelow
        {
            get
            {
                int storyLevel = RssModel.GetStoryIndex(Story.lUID);
                if (storyLevel <= 0)
                    return Story;

                return RssModel.GetStories().GetAt(storyLevel - 1);
            }
        }

        public double Thickness
        {
            get { return Element.dThickness; }
        }

        public WallWrapper(IModel rssModel, IWall wall, IStory story, IIsmPoint3D[] wallPoints, List<WallOpeningWrapper> openings)
        {
            this.m_rssModel = rssModel;
            this.Element = wall;
            this.m_Story = story;
            this.Boundary = wallPoints;
            this.m_Openings = openings;
        }

        /// <summary>
        /// Returns the first opening whose IsmId equals id, skipping openings with a null IsmId;
        /// returns null when nothing matches, including when id is null.
        /// </summary>
        public WallOpeningWrapper GetOpening(string id)
        {
            return this.Openings.Find(x => x.IsmId != null && x.IsmId.Equals(id));
        }

        /// <summary>
        /// Does nothing without a boundary; otherwise it needs at least four points. Points 0 and 1
        /// give the X/Y of the two wall ends and heights measured from this story's elevation,
        /// while points 3 and 2 give heights measured from the story below. Example: story at 24,
        /// story below at 12, Boundary[0].Z = 24 and Boundary[3].Z = 12 give 0 and 0.
        /// </summary>
        public void ResetLocation()
        {
            if (this.Boundary == null)
            {
                return;
            }

            var levelOfStory = RssModel.GetStoryIndex(Story.lUID);
            var elevationOfStory = Story.dElevation;

            var oldStartPoint = this.Boundary[0];
            var oldEndPoint = this.Boundary[1];

            var x1 = oldStartPoint.X;
            var y1 = oldStartPoint.Y;
            var oldTopVal = oldStartPoint.Z - elevationOfStory;   //so we need to subtract the elevation

            var oldBottomVal = this.Boundary[1].Z - elevationOfStory;
            // Index 0 has no lower story in the list, so 0.0 is used as the base elevation.
            var bottomElevationOfStory = levelOfStory > 0 ? RssModel.GetStories().GetAt(levelOfStory - 1).dElevation : 0.0;

            var x2 = this.Boundary[1].X;
            var y2 = this.Boundary[1].Y;

            var newTopVal = this.Boundary[3].Z - bottomElevationOfStory;
            var newBottomVal = this.Boundary[2].Z - bottomElevationOfStory; //so we need to subtract the elevation

            // The layout wall is looked up by the wall's lUID on every call.
            var rssLayoutWall = RssModel.GetLayoutWall(Element.lUID);
            rssLayoutWall.SetLayoutCoordinates(x1, y1, oldTopVal, newTopVal, x2, y2, oldBottomVal, newBottomVal);
        }

        /// <summary>
        /// Deletes the wall's layout entry from its story's floor type; does nothing if the model,
        /// floor type or layout-wall collection is null.
        /// </summary>
        public void Remove()
        {
            if (this.m_rssModel != null)
            {
                var floorType = Story.GetFloorType();
                if (floorType != null)
                {
                    var walls = floorType.GetLayoutWalls();
                    if (walls != null)
                        walls.Delete(Element.lUID);
                }
            }
        }

        /// <summary>
        /// Replays the last PreservePropertiesData snapshot in the order wall, layout wall, user,
        /// material.
        /// </summary>
        public void RestorePropertiesData()
        {
            // wall properties
            ReflectionUtils.SetProperties(Element, this.m_ObjectWallPropertyValues);

            // layout wall properties
            var layoutWall = this.m_rssModel.GetLayoutWall(Element.lUID);
            ReflectionUtils.SetProperties(layoutWall, this.m_ObjectLayoutWallPropertyValues);

            // user properties
            RssApiUtils.SetProperties(Element.GetProperties(""), this.m_ObjectUserProperties);

            // material properties
            object material = null;
            // Wall values, including eMaterial, are written above before this switch reads
            // Element.eMaterial; for any other material type material stays null and is still
            // passed to SetProperties.
            switch (Element.eMaterial)
            {
                case EMATERIALTYPES.IN_OTHER:
                    material = this.RssModel.GetOtherMaterial(Element.lMaterialID);
                    break;
                case EMATERIALTYPES.IN_CONCRETE:
                    material = this.RssModel.GetConcreteMaterial(Element.lMaterialID);
                    break;
                case EMATERIALTYPES.IN_STEEL:
                    material = this.RssModel.GetSteelMaterial(Element.lMaterialID);
                    break;
                default:
                    break;
            }
            ReflectionUtils.SetProperties(material, this.m_ObjectMaterialPropertyValues);
        }

        /// <summary>
        /// User and material dictionaries are replaced by new instances, while wall and layout-wall
        /// values are written into the existing dictionaries.
        /// </summary>
        public void PreservePropertiesData()
        {
            // preserver user properties
            this.m_ObjectUserProperties = RssApiUtils.ReadProperties(Element.GetProperties(""));

            // preserve non-const properties
            var wallPropertyNames = new List<string>
                                {
                                    "eMaterial",
                                    "lFrameNumber",
                                    "dThickness",
                                    "dCrackedFactor",
                                    "eSharingLoadType"
                                };
            ReflectionUtils.GetProperties(Element, wallPropertyNames, this.m_ObjectWallPropertyValues);

            var layoutWallPropertyNames = new List<string> { "eFramingType" };
            var layoutWall = this.m_rssModel.GetLayoutWall(Element.lUID);
            ReflectionUtils.GetProperties(layoutWall, layoutWallPropertyNames, this.m_ObjectLayoutWallPropertyValues);

            // preserve material properties
            switch (Element.eMaterial)
            {
                case EMATERIALTYPES.IN_STEEL:
                    var steel = RssModel.GetSteelMaterial(Element.lMaterialID);
                    this.m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(steel);
                    break;
                case EMATERIALTYPES.IN_CONCRETE:
                    var concrete = RssModel.GetConcreteMaterial(Element.lMaterialID);
                    this.m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(concrete);
                    break;
                case EMATERIALTYPES.IN_OTHER:
                    var other = RssModel.GetOtherMaterial(Element.lMaterialID);
                    this.m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(other);
                    break;
                // For any other material type the previous material snapshot is kept unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Always refreshes the snapshot first, then returns the wrapper's own dictionary
        /// instances, not copies, so edits made by the caller are what RestorePropertiesData writes
        /// back until the next Preserve.
        /// </summary>
        public void GetPropertiesData(
            out Dictionary<string, object> wallProps,
            out Dictionary<string, object> layoutWallProps,
            out Dictionary<string, object> userProperties,
            out Dictionary<string, object> materialProps)
        {
            this.PreservePropertiesData();

            wallProps = this.m_ObjectWallPropertyValues;
            layoutWallProps = this.m_ObjectLayoutWallPropertyValues;
            userProperties = this.m_ObjectUserProperties;
            materialProps = this.m_ObjectMaterialPropertyValues;
        }
    }
}
