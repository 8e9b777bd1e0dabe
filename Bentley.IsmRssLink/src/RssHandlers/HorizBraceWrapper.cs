/*
 * Wraps one horizontal brace of the RAM model on top of RssCurveMemberItem, which holds the model,
 * the brace and its location line. PreservePropertiesData snapshots four groups into the
 * dictionaries below: named brace fields and the layout brace's material type (both by
 * reflection), the user properties, and the fields of the steel, concrete or other material the
 * brace uses. RestorePropertiesData writes the same groups back, so a preserve must run first or
 * only the empty initial dictionaries are there to write. ResetLocation pushes the location line's
 * ends into the layout brace, and Remove deletes the brace from its story's floor type.
 */
using System.Collections.Generic;
using Bentley.IsmRssLink.Utils;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.Structural.Ism.Api;
using Bentley.Structural.Ism.Api_3_0.ReinforcedConcrete;
using Bentley.Geometry;

namespace Bentley.IsmRssLink.RssHandlers
{
    sealed class HorizBraceWrapper : RssCurveMemberItem<RAMDATAACCESSLib.IHorizBrace>, IIsmId
    {
        /// <summary>
        /// Snapshots filled by PreservePropertiesData and read by RestorePropertiesData;
        /// GetPropertiesData hands out these same dictionary instances.
        /// </summary>
        private Dictionary<string, object> m_ObjectHorizBracePropertyValues = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectLayoutHorizBracePropertyValues = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectUserProperties = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectMaterialPropertyValues = new Dictionary<string, object>();

        public string IsmId
        {
            get { return IsmIdExtensionMethods.GetIsmId(Element); }
        }

        /// <summary>
        /// Gets story where the object resides.
        /// </summary>
        public RAMDATAACCESSLib.IStory Story
        {
            // Linear search for the story that owns this brace, taken as the one where the lookup
            // returns non-null. If none matches, or there are no stories, null is returned.
            get
            {
                if (RssModel == null)
                    return null;

                RAMDATAACCESSLib.IStories rssStories = RssModel.GetStories();

                RAMDATAACCESSLib.IStory rssStory = null;
                // The scan starts again from the first story on every read of Story, so each
                // caller that needs the story pays for a full search.
                for (int idx = 0; idx < rssStories.GetCount(); idx++)
                {
                    rssStory = rssStories.GetAt(idx);
                    RAMDATAACCESSLib.IHorizBrace braces = null;
                    try
                    {
                        // Any exception from the lookup is swallowed, so a story whose Get throws
                        // is skipped in the same way as one that returns null.
                        braces = rssStory.GetHorizBraces().Get(Element.lUID);
                    }
                    catch { }
                    if (braces != null)
                        return rssStory;

                }
                return null;
            }
        }

        /// <summary>
        /// Resets location of the related member in the Rss model.
        /// </summary>
        public void ResetLocation()
        {
            // The layout brace is fetched by the brace's own lUID.
            RAMDATAACCESSLib.ILayoutHorizBrace rssDetailBrace = RssModel.GetLayoutHorizBrace(Element.lUID);

            // Heights become relative to the owning story: a story at elevation 120 and a start
            // point at Z 120 give sz = 0. If no story holds the brace, Story is null and this line
            // throws.
            double zAdjust = Story.dElevation;

            double sx = StartPoint().X;
            double sy = StartPoint().Y;
            double sz = StartPoint().Z - zAdjust;

            double ex = EndPoint().X;
            double ey = EndPoint().Y;
            double ez = EndPoint().Z - zAdjust;

            rssDetailBrace.SetLayoutCoordinates(sx, sy, sz, ex, ey, ez);
        }

        /// <summary>
        /// Restore saved model values of the member. Example of usage - one does not want to change
        /// specific model value.
        /// </summary>
        public void RestorePropertiesData()
        {
            // Brace fields are written first, then layout fields, user properties and material
            // fields, matching the groups PreservePropertiesData captured.
            ReflectionUtils.SetProperties(Element, m_ObjectHorizBracePropertyValues);

            RAMDATAACCESSLib.ILayoutHorizBrace rssDetailBrace = RssModel.GetLayoutHorizBrace(Element.lUID);
            ReflectionUtils.SetProperties(rssDetailBrace, m_ObjectLayoutHorizBracePropertyValues);
            // Setting Color
            RssApiUtils.SetProperties(Element.GetProperties(""), m_ObjectUserProperties);

            object rssMaterial = null;
            // The material is picked from the element's current eMaterial and lMaterialID, read
            // after the brace fields above are written. For a material type outside these three
            // cases, rssMaterial is still null when it is passed on.
            switch (Element.eMaterial)
            {
                case RAMDATAACCESSLib.EMATERIALTYPES.eOtherMaterial:
                    rssMaterial = RssModel.GetOtherMaterial(Element.lMaterialID);
                    break;
                case RAMDATAACCESSLib.EMATERIALTYPES.eConcreteMaterial:
                    rssMaterial = RssModel.GetConcreteMaterial(Element.lMaterialID);
                    break;
                case RAMDATAACCESSLib.EMATERIALTYPES.eSteelMaterial:
                    rssMaterial = RssModel.GetSteelMaterial(Element.lMaterialID);
                    break;
            }
            ReflectionUtils.SetProperties(rssMaterial, m_ObjectMaterialPropertyValues);
        }

        /// <summary>
        /// Preserve model values of the member.
        /// </summary>
        public void PreservePropertiesData()
        {
            m_ObjectUserProperties = RssApiUtils.ReadProperties(Element.GetProperties(""));
            // Only these named members go into the snapshot, including both the section label and
            // the section ID; any other brace field is not restored later.
            List<string> objectMemberProps = new List<string>() { "strSectionLabel", "bTorFixedStart", "bTorFixedEnd", "bMinAxisBendFixedStart", "bMinAxisBendFixedEnd", "bMajAxisBendFixedStart", "bMajAxisBendFixedEnd",
                "eAnalysisType", "bDblAngleLLBacktoBack", "bDblAngleSnugTightBolt", "dDblAngleBackSpacing", "bSglAngleLLHorizontal", "lSectionID"};
            ReflectionUtils.GetProperties(Element, objectMemberProps, m_ObjectHorizBracePropertyValues);

            // Only the material type is taken from the layout brace.
            List<string> referancePoints = new List<string>() { "eMaterial" };
            RAMDATAACCESSLib.ILayoutHorizBrace rssDetailBrace = RssModel.GetLayoutHorizBrace(Element.lUID);

            ReflectionUtils.GetProperties(rssDetailBrace, referancePoints, m_ObjectLayoutHorizBracePropertyValues);

            // Each matching case replaces the material dictionary. For a material type outside the
            // three cases, the previous material snapshot stays in place.
            switch (Element.eMaterial)
            {
                case RAMDATAACCESSLib.EMATERIALTYPES.eSteelMaterial:
                    RAMDATAACCESSLib.ISteelMaterial steelMaterial = RssModel.GetSteelMaterial(Element.lMaterialID);
                    m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(steelMaterial);
                    break;
                case RAMDATAACCESSLib.EMATERIALTYPES.eConcreteMaterial:
                    RAMDATAACCESSLib.IConcreteMaterial concreteMaterial = RssModel.GetConcreteMaterial(Element.lMaterialID);
                    m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(concreteMaterial);
                    break;
                case RAMDATAACCESSLib.EMATERIALTYPES.eOtherMaterial:
                    RAMDATAACCESSLib.IOtherMaterial otherMaterial = RssModel.GetOtherMaterial(Element.lMaterialID);
                    m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(otherMaterial);
                    break;
            }
        }

        /// <summary>
        /// Gets property collections.
        /// </summary>
        /// <param name="braceProps"></param>
        /// <param name="layoutBraceProps"></param>
        /// <param name="userBraceProps"></param>
        /// <param name="materialProps"></param>
        public void GetPropertiesData(out Dictionary<string, object> braceProps,
                               out Dictionary<string, object> layoutBraceProps, out Dictionary<string, object> userBraceProps,
                               out Dictionary<string, object> materialProps)
        {

            // Values are re-read on every call. The out parameters then receive the wrapper's own
            // dictionaries, so a caller that edits them changes what a later RestorePropertiesData
            // writes.
            PreservePropertiesData();
            braceProps = m_ObjectHorizBracePropertyValues;
            layoutBraceProps = m_ObjectLayoutHorizBracePropertyValues;
            userBraceProps = m_ObjectUserProperties;
            materialProps = m_ObjectMaterialPropertyValues;

        }

        public void Remove()
        {
            // Without a model, nothing is removed and no error is raised.
            if (RssModel == null)
                return;

            // Story is null if no story holds the brace, which would throw on the next line.
            RAMDATAACCESSLib.IStory rssStory = Story;

            RAMDATAACCESSLib.IFloorType floorType = rssStory.GetFloorType();
            if (floorType == null)
                return;

            // Deletion is by the brace's lUID from the floor type's layout brace list; if that
            // list is null, nothing is deleted.
            RAMDATAACCESSLib.ILayoutHorizBraces layoutHorizBraces = floorType.GetLayoutHorizBraces();
            if (layoutHorizBraces != null)
                layoutHorizBraces.Delete(Element.lUID);
        }

        /// <summary>
        /// Horizontal brace wrapper constructor.
        /// </summary>
        /// <param name="rssModel"></param>
        /// <param name="brace"></param>
        /// <param name="locationLine"></param>
        public HorizBraceWrapper(RAMDATAACCESSLib.IModel rssModel, RAMDATAACCESSLib.IHorizBrace brace, IIsmLineSegment3D locationLine)
            : base(rssModel, brace, locationLine)
        {
        }
    }
}
