/*
 * Wraps a RAM beam as a curve member. The constructor turns the beam's integer fixity fields into
 * the base class flags, with 1 meaning fixed. The wrapper finds its story by scanning the model
 * and caches web openings built from member data. It can snapshot selected beam, layout beam, user
 * and material properties into dictionaries and write them back. ResetLocation pushes the location
 * line back to the layout beam relative to the story elevation, and Remove deletes the layout beam
 * through its story's floor type. RestorePropertiesData only writes what an earlier
 * PreservePropertiesData or GetPropertiesData captured; before that the dictionaries are empty.
 */
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.RssHandlers
{
    sealed class BeamWrapper : RssCurveMemberItem<IBeam>, IIsmId
    {
        #region Properties
        
        public string IsmId
        {
            get { return Element.GetIsmId(); }
        }

        /// <summary>
        /// Walks every story until one holds a beam with this UID; lookups that throw count as not
        /// found. If none matches, or the model has no stories, this returns null.
        /// </summary>
        public IStory Story
        {
            get
            {
                if (RssModel == null)
                    return null;

                IStories stories = RssModel.GetStories();

                IStory story = null;
                for (int i = 0; i < stories.GetCount(); ++i)
                {
                    story = stories.GetAt(i);

                    IBeam beam = null;

                    try
                    {
                        beam = story.GetBeams().Get(Element.lUID);
                    }
                    catch
                    {
                    }

                    if (beam != null)
                        return story;
                }

                return null;
            }
        }

        /// <summary>
        /// Empty until GetWebOpenings runs; each call then replaces the list rather than adding to
        /// it.
        /// </summary>
        public List<BeamWebOpeningWrapper> WebOpenings
        {
            get
            {
                return m_WebOpenings;
            }
        }
        #endregion

        #region Public methods
        
        public List<BeamWebOpeningWrapper> GetWebOpenings(IMemberData2 memberData)
        {
            m_WebOpenings = Element.GetWebOpeningsList(memberData);
            return m_WebOpenings;
        }

        public void RestorePropertiesData()
        {
            // Beam properties are written before the material switch below reads Element.eMaterial
            // and Element.lMaterialID.
            ReflectionUtils.SetProperties(Element, m_ObjectBeamPropertyValues);

            ILayoutBeam layout = RssModel.GetLayoutBeam(Element.lUID);
            ReflectionUtils.SetProperties(layout, m_ObjectLayoutBeamPropertyValues);

            RssApiUtils.SetProperties(Element.GetProperties(""), m_ObjectUserProperties);

            // Left null for any material type other than the three handled cases.
            object material = null;
            {
                switch (Element.eMaterial)
                {

                    case EMATERIALTYPES.EMAT_OTHER:
                        material = RssModel.GetOtherMaterial(Element.lMaterialID);
                        break;
                    case EMATERIALTYPES.EMAT_CONCRETE:
                        material = RssModel.GetConcreteMaterial(Element.lMaterialID);
                        break;
                    case EMATERIALTYPES.EMAT_STEEL:
                        material = RssModel.GetSteelMaterial(Element.lMaterialID);
                        break;
                }
            }
            ReflectionUtils.SetProperties(material, m_ObjectMaterialPropertyValues);
        }

        public void PreservePropertiesData()
        {
            // User properties are captured first, as a whole, into a new dictionary.
            IProperties properties = Element.GetProperties("");
            m_ObjectUserProperties = RssApiUtils.ReadProperties(properties);

            // Property names are matched by reflection as strings, so a misspelled or renamed
            // property is not caught when compiling.
            List<string> beamSfoPropertyNames = new List<string>
                {
                    "eMaterial",
                    "lFrameNumber",
                    "dCamber",
                    "bTorFixedStart",
                    "bTorFixedEnd",
                    "bMinAxisBendFixedStart",
                    "bMinAxisBendFixedEnd",
                    "bMajAxisBendFixedStart",
                    "bMajAxisBendFixedEnd",
                    "strSectionLabel",
                    "lSectionID",
                    "lBeamLineNumber",
                    "bUseRBS",
                    "eSharingLoadType"
                };

            // The beam and layout dictionaries are passed in to be filled, whereas the material
            // branch below assigns a new dictionary.
            ReflectionUtils.GetProperties(Element, beamSfoPropertyNames, m_ObjectBeamPropertyValues);


            List<string> layoutBeamSfoPropertyNames = new List<string> 
                    {
                        "dStartCantilever",
                        "dEndCantilever",
                        "eFramingType",
                        "bComposite",
                        "eMemberJoistType",
                        "EAnalyzeFlag",
                        "eSteelTable",
                        "lManufacturerID",
                        "dManufacturerSelfWeight",
                        "eSmartBeamSubType",
                        "dCastellatedDt",
                        "dCastellatedE",
                        "dCellularS",
                        "dCellularDo",
                        "dCastellatedTopDt",
                        "dCastellatedBottomDt",
                        "dCastellatedMaxE",
                        "dCastellatedMinE",
                        "dCellularMaxS",
                        "dCellularMinS",
                        "dCastellatedPhiTop",
                        "dCastellatedPhiBot"
                    };

            ILayoutBeam layoutBeam = RssModel.GetLayoutBeam(Element.lUID);
            ReflectionUtils.GetProperties(layoutBeam, layoutBeamSfoPropertyNames, m_ObjectLayoutBeamPropertyValues);

            // For any other material type the material dictionary keeps whatever the previous
            // snapshot left in it.
            switch (Element.eMaterial)
            {
                case EMATERIALTYPES.EMAT_STEEL:
                    ISteelMaterial beamMaterialSteel = RssModel.GetSteelMaterial(Element.lMaterialID);
                    m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(beamMaterialSteel);
                    break;
                case EMATERIALTYPES.EMAT_CONCRETE:
                    IConcreteMaterial beamMaterialConcrete = RssModel.GetConcreteMaterial(Element.lMaterialID);
                    m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(beamMaterialConcrete);
                    break;
                case EMATERIALTYPES.EMAT_OTHER:
                    IOtherMaterial beamMaterialOther = RssModel.GetOtherMaterial(Element.lMaterialID);
                    m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(beamMaterialOther);
                    break;
                default:
                    break;
            }
        }
        
        public void GetPropertiesData(
            out Dictionary<string, object> beamProps,
            out Dictionary<string, object> layoutBeamProps,
            out Dictionary<string, object> userBeamProps,
            out Dictionary<string, object> materialProps
            )
        {
            // Takes a fresh snapshot each call. The out values are the wrapper's own dictionaries,
            // so caller edits change what RestorePropertiesData later writes, until a new snapshot
            // replaces the user and material dictionaries.
            PreservePropertiesData();
            beamProps = m_ObjectBeamPropertyValues;
            layoutBeamProps = m_ObjectLayoutBeamPropertyValues;
            userBeamProps = m_ObjectUserProperties;
            materialProps = m_ObjectMaterialPropertyValues;
        }

        public void ResetLocation()
        {
            ILayoutBeam layoutBeam = RssModel.GetLayoutBeam(Element.lUID);
            
            // Layout Z is relative to the story: with a story elevation of 120 and a start Z of
            // 118, the layout start Z is -2. Story must resolve to a non-null story here.
            double dElevationOffset = this.Story.dElevation;

            double startX = StartPoint().X;
            double startY = StartPoint().Y;
            double startZ = StartPoint().Z - dElevationOffset;

            double endX = EndPoint().X;
            double endY = EndPoint().Y;
            double endZ = EndPoint().Z - dElevationOffset;

            layoutBeam.SetLayoutCoordinates(startX, startY, startZ, endX, endY, endZ, 0, 0);
        }

        public void Remove()
        {
            if (RssModel == null)
                return;

            // Deletion goes through the floor type of the beam's story and uses the beam UID.
            IStory story = this.Story;

            IFloorType floorType = story.GetFloorType();
            if (floorType == null)
                return;

            ILayoutBeams layoutBeams = floorType.GetLayoutBeams();
            if (layoutBeams != null)
                layoutBeams.Delete(Element.lUID);
        }

        #endregion
        
        #region Constructor
        /// <summary>
        /// Only the value 1 gives true; every other integer leaves the flag false.
        /// </summary>
        public BeamWrapper(IModel rssModel, IBeam beam, IIsmLineSegment3D locationLine)
            : base(rssModel, beam, locationLine)
        {
            this.MajAxisBendFixedTopStart = (beam.bMajAxisBendFixedStart == 1);
            this.MajAxisBendFixedBotEnd = (beam.bMajAxisBendFixedEnd == 1);

            this.MinAxisBendFixedTopStart = (beam.bMinAxisBendFixedStart == 1);
            this.MinAxisBendFixedBotEnd = (beam.bMinAxisBendFixedEnd == 1);

            this.TorFixedTopStart = (beam.bTorFixedStart == 1);
            this.TorFixedBotEnd = (beam.bTorFixedEnd == 1);
        }
        #endregion

        #region Private fields

        /// <summary>
        /// All caches are created up front, so the properties and out values are never null even
        /// before any snapshot.
        /// </summary>
        List<BeamWebOpeningWrapper> m_WebOpenings = new List<BeamWebOpeningWrapper>();

        Dictionary<string, object> m_ObjectBeamPropertyValues = new Dictionary<string, object>();
        Dictionary<string, object> m_ObjectLayoutBeamPropertyValues = new Dictionary<string, object>();
        Dictionary<string, object> m_ObjectUserProperties = new Dictionary<string, object>();
        Dictionary<string, object> m_ObjectMaterialPropertyValues = new Dictionary<string, object>();

        #endregion
    }
}
