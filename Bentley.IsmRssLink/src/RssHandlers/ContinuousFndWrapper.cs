/*
 * Wraps a continuous foundation together with its model, story and boundary points. At
 * construction it copies the start and end points from GetCoordinates and the left, right, top and
 * bottom extents; these copies are not refreshed if the element changes later. As with the beam
 * wrapper, PreservePropertiesData snapshots five dimension properties of both the element and its
 * layout, plus user properties and the concrete material, and RestorePropertiesData writes them
 * back. ResetLocation does nothing. Remove deletes the layout foundation by UID through the floor
 * type of the story given at construction.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;


namespace Bentley.IsmRssLink.RssHandlers
{
    sealed class ContinuousFndWrapper : IIsmId
    {
        #region Private fields
        private IModel m_rssModel;

        /// <summary>
        /// Captured once in the constructor from GetCoordinates.
        /// </summary>
        private IIsmPoint3D m_StartPoint;
        private IIsmPoint3D m_EndPoint;

        private double m_dLeft;
        private double m_dRight;
        private double m_dTop;
        private double m_dBottom;

        private IIsmPoint3D[] m_Boundary;

        private IContinuousFnd m_Element;

        /// <summary>
        /// Supplied by the caller, unlike BeamWrapper, which searches the model for its story.
        /// </summary>
        private IStory m_Story;

        Dictionary<string, object> m_ObjectContinuousFndPropertyValues;
        Dictionary<string, object> m_ObjectLayoutContinuousFndPropertyValues;
        Dictionary<string, object> m_ObjectUserProperties;
        Dictionary<string, object> m_ObjectMaterialPropertyValues;
        #endregion

        public IModel RssModel
        {
            get { return m_rssModel; }
        }

        public string IsmId
        {
            get { return Element.GetIsmId(); }
        }

        public IIsmPoint3D StartPoint
        {
            get { return m_StartPoint; }
        }

        public IIsmPoint3D EndPoint
        {
            get { return m_EndPoint; }
        }

        public double Left
        {
            get { return m_dLeft; }
        }

        public double Right
        {
            get { return m_dRight; }
        }

        public double Top
        {
            get { return m_dTop; }
        }

        public double Bottom
        {
            get { return m_dBottom; }
        }

        public IIsmPoint3D[] Boundary
        {
            get { return m_Boundary; }
        }

        public IContinuousFnd Element
        {
            get { return m_Element; }
            set { m_Element = value; }
        }

        public IStory Story
        {
            get { return m_Story; }
        }

        public double Orientation
        {
            // Degrees to radians: a stored 90 gives PI/2, about 1.5708.
            get { return Element.dOrientation * (Math.PI / 180.0); }
        }

        public double Thickness
        {
            get
            {
                return Element.dThickness;
            }
        }

        public void RestorePropertiesData()
        {
            ReflectionUtils.SetProperties(Element, m_ObjectContinuousFndPropertyValues);

            ILayoutContinuousFnd layout = RssModel.GetLayoutContinuousFnd(Element.lUID);
            ReflectionUtils.SetProperties(layout, m_ObjectLayoutContinuousFndPropertyValues);

            RssApiUtils.SetProperties(Element.GetProperties(""), m_ObjectUserProperties);

            // The material is always taken as concrete, whatever the element holds.
            IConcreteMaterial material = RssModel.GetConcreteMaterial(Element.lMaterialID);
            ReflectionUtils.SetProperties(material, m_ObjectMaterialPropertyValues);
        }

        public void PreservePropertiesData()
        {
            IProperties properties = Element.GetProperties("");
            m_ObjectUserProperties = RssApiUtils.ReadProperties(properties);

            List<string> beamSfoPropertyNames = new List<string> 
                    {
                        "dLeft",
                        "dRight",
                        "dTop",
                        "dBottom",
                        "dThickness"
                    };

            ReflectionUtils.GetProperties(Element, beamSfoPropertyNames, m_ObjectContinuousFndPropertyValues);

            // The same five names are read from the layout foundation as from the element.
            List<string> layoutBeamSfoPropertyNames = new List<string> 
                    {
                        "dLeft",
                        "dRight",
                        "dTop",
                        "dBottom",
                        "dThickness"
                    };

            
            // The material dictionary is replaced with a new one; the element and layout
            // dictionaries are filled in place.
            IConcreteMaterial beamMaterialConcrete = RssModel.GetConcreteMaterial(Element.lMaterialID);
            m_ObjectMaterialPropertyValues = MaterialUtils.GetMaterialProperties(beamMaterialConcrete);

            ILayoutContinuousFnd layoutBeam = RssModel.GetLayoutContinuousFnd(Element.lUID);
            ReflectionUtils.GetProperties(layoutBeam, layoutBeamSfoPropertyNames, m_ObjectLayoutContinuousFndPropertyValues);
        }

        public void GetPropertiesData(
            out Dictionary<string, object> continuousFndProps,
            out Dictionary<string, object> layoutContinuousFndProps,
            out Dictionary<string, object> userContinuousFndProps,
            out Dictionary<string, object> materialProps
            )
        {
            PreservePropertiesData();
            continuousFndProps = m_ObjectContinuousFndPropertyValues;
            layoutContinuousFndProps = m_ObjectLayoutContinuousFndPropertyValues;
            userContinuousFndProps = m_ObjectUserProperties;
            materialProps = m_ObjectMaterialPropertyValues;

        }
        
        /// <summary>
        /// Intentionally empty: the foundation location is never written back to the layout.
        /// </summary>
        public void ResetLocation()
        {
        }

        public void Remove()
        {
            if (RssModel == null)
                return;

            IFloorType floorType = Story.GetFloorType();
            if (floorType == null)
                return;

            ILayoutContinuousFnds layoutFnds = floorType.GetLayoutContinuousFnds();
            if (layoutFnds != null)
                layoutFnds.Delete(Element.lUID);
        }

        public ContinuousFndWrapper(
                IModel rssModel,
                IContinuousFnd contFnd,
                IIsmPoint3D[] boundary,
                IStory story
            )
        {
            // Dictionaries are created before anything else, so a restore before any snapshot
            // writes nothing instead of failing on null.
            m_ObjectContinuousFndPropertyValues = new Dictionary<string, object>();
            m_ObjectLayoutContinuousFndPropertyValues = new Dictionary<string, object>();
            m_ObjectUserProperties = new Dictionary<string, object>();
            m_ObjectMaterialPropertyValues = new Dictionary<string, object>();

            m_rssModel = rssModel;
            m_Element = contFnd;
            m_Story = story;
            m_Boundary = boundary;

            SCoordinate startPt = new SCoordinate();
            SCoordinate endPt = new SCoordinate();
            // Both coordinate structs are passed by ref and filled by the call.
            contFnd.GetCoordinates(ref startPt, ref endPt);

            m_StartPoint = GeometryUtils.Api.NewPoint3D(startPt.dXLoc, startPt.dYLoc, startPt.dZLoc);
            m_EndPoint = GeometryUtils.Api.NewPoint3D(endPt.dXLoc, endPt.dYLoc, endPt.dZLoc);

            m_dLeft = contFnd.dLeft;
            m_dRight = contFnd.dRight;
            m_dTop = contFnd.dTop;
            m_dBottom = contFnd.dBottom;
        }
    }
}
