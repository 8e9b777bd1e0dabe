/*
 * Wraps one isolated foundation of the RAM model, together with the story and ISM boundary it was
 * built with. It exposes the orientation in radians and a plan width and length, each summed from
 * two of the four side extents. PreservePropertiesData snapshots the footing's named fields, the
 * same fields of its layout footing, its user properties and the concrete material it refers to.
 * RestorePropertiesData writes those snapshots back in the same groups, so it relies on a preserve
 * having run first. Remove deletes the layout footing from the stored story's floor type, and
 * ResetLocation does nothing.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.IsmRssLink.Utils;
using Bentley.Structural.Ism.Api;

namespace Bentley.IsmRssLink.RssHandlers
{
    sealed class IsolatedFndWrapper : IIsmId
    {
        /// <summary>
        /// Snapshot dictionaries; GetPropertiesData returns these same instances to its caller.
        /// </summary>
        private Dictionary<string, object> m_ObjectIsolatedFndPropertyValues = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectLayoutIsolatedFndPropertyValues = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectUserProperties = new Dictionary<string, object>();
        private Dictionary<string, object> m_ObjectMaterialPropertyValues = new Dictionary<string, object>();

        // Rss model
        private RAMDATAACCESSLib.IModel m_rssModel;
        public RAMDATAACCESSLib.IModel RssModel
        {
            get { return m_rssModel; }
        }

        // Ism Model object ID
        public string IsmId
        {
            get { return IsmIdExtensionMethods.GetIsmId(Element); }
        }
       
       
        // Ism boundary
        private Bentley.Structural.Ism.Api_3_0.IIsmPoint3D[] m_Boundary;
        /// <summary>
        /// Set only by the constructor; the array passed there is kept by reference.
        /// </summary>
        public Bentley.Structural.Ism.Api_3_0.IIsmPoint3D[] Boundary
        {
            get { return m_Boundary; }
        }

        // Rss element
        private RAMDATAACCESSLib.IIsolatedFnd m_Element;
        public RAMDATAACCESSLib.IIsolatedFnd Element
        {
            get { return m_Element; }
        }

        // Rss story where the object resides.
        private RAMDATAACCESSLib.IStory m_Story;
        public RAMDATAACCESSLib.IStory Story
        {
            get { return m_Story; }
        }

        // Get geometry data
        public double Orientation
        {
            // The stored value is in degrees: 90 gives PI/2, about 1.5708 radians.
            get { return Element.dOrientation * (Math.PI / 180); }
        }
        public double Thickness
        {
            get { return Element.dThickness; }
        }
        public double Width
        {
            // Width adds the top and bottom extents, so dTop 3 and dBottom 2 give 5. Length below
            // adds left and right in the same way.
            get { return Element.dTop + Element.dBottom; }
        }
        public double Length
        {
            get { return Element.dLeft + Element.dRight; }
        }

        /// <summary>
        /// Restores Rss object properties
        /// </summary>
        public void RestorePropertiesData()
        {
            ReflectionUtils.SetProperties(Element, m_ObjectIsolatedFndPropertyValues);

            // The layout footing is looked up by the footing's lUID.
            RAMDATAACCESSLib.ILayoutIsolatedFnd rssLayoutNodalConn = RssModel.GetLayoutIsolatedFnd(Element.lUID);
            ReflectionUtils.SetProperties(rssLayoutNodalConn, m_ObjectLayoutIsolatedFndPropertyValues);

            RssApiUtils.SetProperties(Element.GetProperties(""), m_ObjectUserProperties);
            
            // The material is always fetched as a concrete material by lMaterialID; no other
            // material type is handled here.
            RAMDATAACCESSLib.IConcreteMaterial rssConcreteMaterial = RssModel.GetConcreteMaterial(Element.lMaterialID);
            ReflectionUtils.SetProperties(rssConcreteMaterial, m_ObjectMaterialPropertyValues);
        }
        /// <summary>
        /// Preserve Rss properties
        /// </summary>
        public void PreservePropertiesData()
        {
            m_ObjectUserProperties = RssApiUtils.ReadProperties(Element.GetProperties(""));

            // The same nine field names are read from the footing here and from its layout footing
            // below.
            List<string> objectMemberProps = new List<string>() { "eType", "dOrientation", "dLeft", "dRight", "dTop", "dBottom", "dThickness", "lPileID", "lPileConfigurationID" };
            ReflectionUtils.GetProperties(Element, objectMemberProps, m_ObjectIsolatedFndPropertyValues);

            RAMDATAACCESSLib.ILayoutIsolatedFnd rssLayoutIsolatedFnd = RssModel.GetLayoutIsolatedFnd(Element.lUID);

            List<string> referenceIsolatedFndProps = new List<string>()
            {
                "eType", "dOrientation", "dLeft", "dRight", "dTop", "dBottom", "dThickness", "lPileID", "lPileConfigurationID"
            };

            // The material dictionary is replaced on each call, while the two reflection
            // dictionaries are passed to GetProperties instead of being replaced.
            RAMDATAACCESSLib.IConcreteMaterial concreteMaterial = RssModel.GetConcreteMaterial(Element.lMaterialID);
            m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(concreteMaterial);

            ReflectionUtils.GetProperties(rssLayoutIsolatedFnd, referenceIsolatedFndProps, m_ObjectLayoutIsolatedFndPropertyValues);
        }

        /// <summary>
        /// Gets Rss properties data
        /// </summary>
        /// <param name="isolatedFndProps"></param>
        /// <param name="layoutIsolatedFndProps"></param>
        /// <param name="userIsolatedFndProps"></param>
        /// <param name="materialProps"></param>
        public void GetPropertiesData(out Dictionary<string, object> isolatedFndProps,
                                   out Dictionary<string, object> layoutIsolatedFndProps, out Dictionary<string, object> userIsolatedFndProps,
                                   out Dictionary<string, object> materialProps)
        {
            // Values are read fresh first. The out parameters then alias the wrapper's
            // dictionaries, so edits by the caller change what RestorePropertiesData later writes.
            PreservePropertiesData();
            isolatedFndProps = m_ObjectIsolatedFndPropertyValues;
            layoutIsolatedFndProps = m_ObjectLayoutIsolatedFndPropertyValues;
            userIsolatedFndProps = m_ObjectUserProperties;
            materialProps = m_ObjectMaterialPropertyValues;
        }

        /// <summary>
        /// Resets location.
        /// </summary>
        public void ResetLocation()
        {
        }
       
        /// <summary>
        /// Removes this object from the model
        /// </summary>
        public void Remove()
        {
            // With no model, nothing happens.
            if (RssModel == null)
                return;

            // Uses the story given to the constructor rather than searching for it; a null story
            // throws here.
            RAMDATAACCESSLib.IFloorType floorType = Story.GetFloorType();
            if (floorType == null)
                return;

            RAMDATAACCESSLib.ILayoutIsolatedFnds layoutIsolatedFnds = floorType.GetLayoutIsolatedFnds();
            // A null layout list leaves the model unchanged.
            if (layoutIsolatedFnds != null)
                layoutIsolatedFnds.Delete(Element.lUID);

        }

        /// <summary>
        /// Isolated footing wrapper constructor.
        /// </summary>
        /// <param name="rssModel"></param>
        /// <param name="isoFnd"></param>
        /// <param name="boundary"></param>
        /// <param name="story"></param>
        public IsolatedFndWrapper(RAMDATAACCESSLib.IModel rssModel, RAMDATAACCESSLib.IIsolatedFnd isoFnd, IIsmPoint3D[] boundary, RAMDATAACCESSLib.IStory story)
        {

            // Arguments are stored without checks. A null one only fails when a member that uses
            // it is read.
            m_rssModel = rssModel;
            m_Element = isoFnd;
            m_Story = story;
            m_Boundary = boundary;
        }
    }
}
