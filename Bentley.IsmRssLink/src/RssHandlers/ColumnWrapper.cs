/*
 * Wraps a column of the structural model so its data can be saved, restored, repositioned and
 * deleted. The constructor turns the column's six integer fixity flags into booleans for the base
 * curve-member type. PreservePropertiesData reads column, layout, user and material properties
 * into four dictionaries, and RestorePropertiesData writes those same dictionaries back, so
 * Restore only has saved data after a Preserve. ResetLocation and Remove reach the layout column
 * by the column's unique id, through its story, which is looked up from its story id.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.RssHandlers
{
    #region ColumnWrapper class

    internal sealed class ColumnWrapper : RssCurveMemberItem<IColumn>, IIsmId
    {
        #region Constructors and destructors

        public ColumnWrapper(IModel rssModel, IColumn column, IIsmLineSegment3D locationLine)
            : base(rssModel, column, locationLine)
        {
            // Each flag is true only when the stored value is exactly 1; 0 or any other value
            // gives false.
            MajAxisBendFixedTopStart = column.bMajAxisBendFixedTop == 1;
            MajAxisBendFixedBotEnd = column.bMajAxisBendFixedBot == 1;
            MinAxisBendFixedTopStart = column.bMinAxisBendFixedTop == 1;
            MinAxisBendFixedBotEnd = column.bMinAxisBendFixedBot == 1;
            TorFixedTopStart = column.bTorFixedTop == 1;
            TorFixedBotEnd = column.bTorFixedBot == 1;
        }

        #endregion

        #region ColumnWrapper members
        #region IIsmId implementation

        public string IsmId
        {
            get { return Element.GetIsmId(); }
        }
        #endregion

        #region Public members

        /// <summary>
        /// Looked up again from the element's story id on every access, so ResetLocation, which
        /// reads it twice, makes two lookups.
        /// </summary>
        public IStory Story
        {
            get { return RssModel.GetStory(Element.lStoryID); }
        }

        /// <summary>
        /// Compares the plan coordinates of the two ends with a 0.0001 tolerance on X and Y only,
        /// and ignores Z. For example, ends (3, 4, 0) and (3.00005, 4, 12) count as vertical, while
        /// (3, 4, 0) and (3.001, 4, 12) do not.
        /// </summary>
        public bool IsVertical
        {
            get { return Math.Abs(StartPoint().X - EndPoint().X) < 0.0001 && Math.Abs(StartPoint().Y - EndPoint().Y) < 0.0001; }
        }

        /// <summary>
        /// Writes the snapshot taken by PreservePropertiesData back in the same order: column,
        /// layout column, user properties, then material.
        /// </summary>
        public void RestorePropertiesData()
        {
            ReflectionUtils.SetProperties(Element, m_ObjectColumnPropertyValues);
            ILayoutColumn rssColumnLayout = RssModel.GetLayoutColumn(Element.lUID);
            ReflectionUtils.SetProperties(rssColumnLayout, m_ObjectLayoutColumnPropertyValues);
            RssApiUtils.SetProperties(Element.GetProperties(""), m_ObjectUserProperties);

            // The material is chosen from the column's current material type and id, so when those
            // were just restored above, the saved material values go to the restored material.
            object material = null;
            switch (Element.eMaterial)
            {
                case EMATERIALTYPES.EOtherMat:
                    material = RssModel.GetOtherMaterial(Element.lMaterialID);
                    break;
                case EMATERIALTYPES.EConcreteMat:
                    material = RssModel.GetConcreteMaterial(Element.lMaterialID);
                    break;
                case EMATERIALTYPES.ESteelMat:
                    material = RssModel.GetSteelMaterial(Element.lMaterialID);
                    break;
            }

            ReflectionUtils.SetProperties(material, m_ObjectMaterialPropertyValues);
        }

        /// <summary>
        /// Fills the four snapshot dictionaries that RestorePropertiesData and GetPropertiesData
        /// read. Column and layout values are collected by property name, so only the listed names
        /// are captured.
        /// </summary>
        public void PreservePropertiesData()
        {
            m_ObjectUserProperties = RssApiUtils.ReadProperties(Element.GetProperties(""));

            List<string> columnPropertyNames = new List<string>
                {
                    "eMaterial",
                    "lFrameNumber",
                    "bTorFixedTop",
                    "bTorFixedBot",
                    "bMinAxisBendFixedTop",
                    "bMinAxisBendFixedBot",
                    "bMajAxisBendFixedTop",
                    "bMajAxisBendFixedBot",
                    "strSectionLabel",
                    "eOptimizeShape",
                    "EAnalyzeFlag",
                    "lUserBracedMajorAxis",
                    "lUserBracedMinorAxis",
                    "strTrialSizeUsed1",
                    "strTrialSizeUsed2",
                    "strTrialSizeUsed3",
                    "eUserSpliceLevel",
                    "dUnityForSizeSelected",
                    "dStressRatio",
                    "lDxfElevNumber",
                    "dLoadSharingFactor",
                    "lDesignStatus",
                    "bKinked",
                    "eSharingLoadType",
                    "bHanger"
                };
            ReflectionUtils.GetProperties(Element, columnPropertyNames, m_ObjectColumnPropertyValues);

            ILayoutColumn rssColumnLayout = RssModel.GetLayoutColumn(Element.lUID);
            List<string> layoutColumnPropertyNames = new List<string>
                {
                    "dOrientation",
                    "eFramingType"
                };
            ReflectionUtils.GetProperties(rssColumnLayout, layoutColumnPropertyNames, m_ObjectLayoutColumnPropertyValues);

            // Any other material type falls to the default branch and leaves the earlier material
            // snapshot as it was.
            switch (Element.eMaterial)
            {
                case EMATERIALTYPES.EOtherMat:
                    IOtherMaterial rssOtherMaterial = RssModel.GetOtherMaterial(Element.lMaterialID);
                    m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(rssOtherMaterial);
                    break;
                case EMATERIALTYPES.EConcreteMat:
                    IConcreteMaterial rssConcreteMaterial = RssModel.GetConcreteMaterial(Element.lMaterialID);
                    m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(rssConcreteMaterial);
                    break;
                case EMATERIALTYPES.ESteelMat:
                    ISteelMaterial rssSteelMaterial = RssModel.GetSteelMaterial(Element.lMaterialID);
                    m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(rssSteelMaterial);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Takes a fresh snapshot and hands out the wrapper's own dictionaries rather than copies,
        /// so edits made by the caller are what a later RestorePropertiesData writes.
        /// </summary>
        public void GetPropertiesData(out Dictionary<string, object> columnProps,
                out Dictionary<string, object> layoutColumnProps,
                out Dictionary<string, object> userColumnProps, out Dictionary<string, object> materialProps)
        {
            PreservePropertiesData();
            columnProps = m_ObjectColumnPropertyValues;
            layoutColumnProps = m_ObjectLayoutColumnPropertyValues;
            userColumnProps = m_ObjectUserProperties;
            materialProps = m_ObjectMaterialPropertyValues;
        }

        /// <summary>
        /// Turns the world end points into story-relative layout coordinates: the top against its
        /// own story elevation, the bottom against the story below. For example, with story index 2
        /// at elevation 24 and index 1 at 12, an end point at Z 24 and a start point at Z 12 both
        /// become 0.
        /// </summary>
        public void ResetLocation()
        {
            int storyId = RssModel.GetStoryIndex(Story.lUID);
            double storyElev = Story.dElevation;
            double topLocationX = EndPoint().X;
            double topLocationY = EndPoint().Y;
            double topLocationZ = EndPoint().Z - storyElev;

            // Index 0 has no story below, so its bottom is measured from 0 and then negated; a
            // start Z of 2 on that story becomes -2.
            double bottomStoryElev = storyId > 0 ? RssModel.GetStories().GetAt(storyId - 1).dElevation : 0;
            double bottomLocationX = StartPoint().X;
            double bottomLocationY = StartPoint().Y;
            double bottomLocationZ = StartPoint().Z - bottomStoryElev;
            if (storyId == 0)
                bottomLocationZ = -bottomLocationZ;

            ILayoutColumn rssColumnLayout = RssModel.GetLayoutColumn(Element.lUID);
            rssColumnLayout.SetLayoutCoordinates2(topLocationX, topLocationY, topLocationZ, bottomLocationX, bottomLocationY, bottomLocationZ);
        }

        /// <summary>
        /// Deletes the layout column with this column's unique id from its story's floor type; a
        /// missing model, floor type or layout list makes the call do nothing.
        /// </summary>
        public void Remove()
        {
            if (RssModel == null)
                return;

            IFloorType rssFloorType = Story.GetFloorType();
            if (rssFloorType == null)
                return;

            ILayoutColumns layoutColumns = rssFloorType.GetLayoutColumns();
            if (layoutColumns != null)
                layoutColumns.Delete(Element.lUID);
        }
        #endregion

        #endregion

        #region Private members

        /// <summary>
        /// Snapshot storage filled by PreservePropertiesData and read by RestorePropertiesData;
        /// each starts empty, so a Restore without a Preserve has no saved values.
        /// </summary>
        private Dictionary<string, object> m_ObjectColumnPropertyValues = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectLayoutColumnPropertyValues = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectUserProperties = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectMaterialPropertyValues = new Dictionary<string, object>();
        #endregion
    }
    #endregion
}
