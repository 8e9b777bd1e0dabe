/*
 * Wraps a vertical brace from the RSS model, built on RssCurveMemberItem with the brace and its
 * location line, so it can be re-placed between stories, deleted, and have its settings captured
 * and written back. ResetLocation treats the line's end point as the top and its start point as
 * the bottom, snaps each to its closest story and passes story-relative offsets to
 * SetEndCoordinates. PreservePropertiesData fills three dictionaries with brace, user and material
 * values that RestorePropertiesData later writes back, so Preserve must come first.
 */
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.RssHandlers
{
    sealed class VertBraceWrapper : RssCurveMemberItem<IVerticalBrace>, IIsmId
    {
        /// <summary>
        /// Empty until PreservePropertiesData runs.
        /// </summary>
        private Dictionary<string, object> m_ObjectVertBracePropertyValues = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectUserProperties = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectMaterialPropertyValues = new Dictionary<string, object>();

        public string IsmId { get { return this.Element.GetIsmId(); } }

        /// <summary>
        /// Both stories are looked up from the brace's stored ids on every access, not cached.
        /// </summary>
        public IStory StoryAtTop { get { return RssModel.GetStory(Element.lStoryAtTopID); } }

        public IStory StoryAtBot { get { return RssModel.GetStory(Element.lStoryAtBotID); } }

        public VertBraceWrapper(IModel rssModel, IVerticalBrace brace, IIsmLineSegment3D locationLine)
            : base(rssModel, brace, locationLine)
        {
        }

        /// <summary>
        /// Example: with stories at 12 (index 0) and 24 (index 1), an end point at Z 24 snapped to
        /// index 1 and a start point at Z 12 snapped to index 0 give offsets 0 and 0 with the two
        /// stories' lUIDs.
        /// </summary>
        public void ResetLocation()
        {
            var storyIndexOfEndPoint = this.RssModel.GetClosestStoryIndex(this.EndPoint().Z);
            var storyIndexOfStartPoint = this.RssModel.GetClosestStoryIndex(this.StartPoint().Z);
            var storyEndPoint = this.RssModel.GetStories().GetAt(storyIndexOfEndPoint);
            var storyStartPoint = this.RssModel.GetStories().GetAt(storyIndexOfStartPoint);
            var topElevationOfStory = storyEndPoint.dElevation;
            var bottomElevationOfStory = storyStartPoint.dElevation;

            //shadow model fix for vertical braces of first story
            if (storyIndexOfEndPoint == storyIndexOfStartPoint && storyIndexOfStartPoint == 0) //so the vertical brace defined in ism is wrongly within the first story
            {
                // The bottom offset is then measured from 0.0, so a start point at Z 0 under a
                // first story at 12 gets offset 0 rather than -12.
                bottomElevationOfStory = 0.0;
            }

            var topStoryId = storyEndPoint.lUID;
            var botStoryId = storyStartPoint.lUID;

            //shadow model fix for vertical braces of first story: being orientated wrongly
            if (storyIndexOfEndPoint == storyIndexOfStartPoint && storyIndexOfStartPoint == 0) //so the vertical brace defined in ism is wrongly within the first story
            {
                // In the same case -1 is passed in place of a bottom story lUID.
                botStoryId = -1;
            }

            var topX = this.EndPoint().X;
            var topY = this.EndPoint().Y;
            var topOffsetZ = this.EndPoint().Z - topElevationOfStory;   //so we need to subtract the elevation

            var botX = this.StartPoint().X;
            var botY = this.StartPoint().Y;
            var botOffsetZ = this.StartPoint().Z - bottomElevationOfStory;

            this.Element.SetEndCoordinates(topStoryId, topX, topY, topOffsetZ, botStoryId, botX, botY, botOffsetZ);
        }

        /// <summary>
        /// Brace values, including eMaterial, are written first, so the switch below reads the
        /// restored material type; any other type leaves material null, which is still passed on.
        /// </summary>
        public void RestorePropertiesData()
        {
            // brace properties
            ReflectionUtils.SetProperties(this.Element, m_ObjectVertBracePropertyValues);

            // user properties
            RssApiUtils.SetProperties(Element.GetProperties(""), this.m_ObjectUserProperties);

            // material properties
            object material = null;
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
            }
            ReflectionUtils.SetProperties(material, this.m_ObjectMaterialPropertyValues);
        }

        /// <summary>
        /// User values replace the dictionary with a new one and brace values go into the existing
        /// dictionary; the material dictionary is replaced only for steel, concrete or other, and
        /// otherwise keeps the previous snapshot.
        /// </summary>
        public void PreservePropertiesData()
        {
            this.m_ObjectUserProperties = RssApiUtils.ReadProperties(Element.GetProperties(""));

            var vertBracePropertyNames = new List<string>
                                {
                                    "eMaterial",
                                    "strSectionLabel",
                                    "lSectionID",
                                    "bTorFixedTop",
                                    "bTorFixedBot",
                                    "bMinAxisBendFixedTop",
                                    "bMajAxisBendFixedTop",
                                    "bMajAxisBendFixedBot",
                                    "bMinAxisBendFixedBot",
                                    "eAnalysisType",
                                    "bDblAngleLLBacktoBack",
                                    "bDblAngleSnugTightBolt",
                                    "dDblAngleBackSpacing",
                                    "bSglAngleLLHorizontal"
                                };
            ReflectionUtils.GetProperties(Element, vertBracePropertyNames, this.m_ObjectVertBracePropertyValues);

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
            }
        }

        /// <summary>
        /// Refreshes the snapshot, then hands out the wrapper's own dictionaries, not copies, so
        /// edits made by the caller reach RestorePropertiesData.
        /// </summary>
        public void GetPropertiesData(
            out Dictionary<string, object> braceProps,
            out Dictionary<string, object> userBraceProps,
            out Dictionary<string, object> materialProps)
        {
            this.PreservePropertiesData();

            braceProps = this.m_ObjectVertBracePropertyValues;
            userBraceProps = this.m_ObjectUserProperties;
            materialProps = this.m_ObjectMaterialPropertyValues;
        }

        /// <summary>
        /// Deletes by lUID from the model's vertical brace collection; does nothing when the
        /// wrapper has no model.
        /// </summary>
        public void Remove()
        {
            if (this.RssModel != null)
            {
                var vertBraces = RssModel.GetVerticalBraces();
                vertBraces.Delete(Element.lUID);
            }
        }
    }
}
