/*
 * Abstract base for a structural member of type T that also keeps the model it belongs to, a
 * location line, a segment count and six end-fixity flags. The flags cover torsion, major-axis
 * bending and minor-axis bending, each at the top/start end and the bottom/end end. The
 * constructor stores the model, element and line and sets the segment count to 1. The fixity flags
 * start false and are left for derived classes to fill in. StartPoint and EndPoint read the
 * location line, so it must be set before they are called.
 */
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink
{
    /// <seealso cref="Bentley.IsmRssLink.IRssCurveMemberFixities" />
    abstract class RssCurveMemberItem<T> : IRssCurveMemberFixities
    {
        private T m_Element;
        private IModel m_RssModel;
        /// <summary>
        /// Starts at 1 from the constructor; nothing in this class changes it afterwards.
        /// </summary>
        private int m_Segments;

        /// <summary>
        /// The six fixity flags keep the default false until a derived constructor or a caller sets
        /// them.
        /// </summary>
        private bool m_bTorFixedTopStart;

        private bool m_bTorFixedBotEnd;

        private bool m_bMajAxisBendFixedTopStart;

        private bool m_bMajAxisBendFixedBotEnd;

        private bool m_bMinAxisBendFixedTopStart;

        private bool m_bMinAxisBendFixedBotEnd;

        private IIsmLineSegment3D m_LocationLine;
        
        public IModel RssModel
        {
            get { return m_RssModel; }
            set { m_RssModel = value; }
        }

        public T Element
        {
            get { return m_Element; }
            set
            {
                m_Element = value;
            }
        }
        
        public int Segments
        {
            get { return m_Segments; }
            set { m_Segments = value; }
        }

        public bool TorFixedTopStart
        {
            get { return m_bTorFixedTopStart; }
            set { m_bTorFixedTopStart = value; }
        }

        public bool TorFixedBotEnd
        {
            get { return m_bTorFixedBotEnd; }
            set { m_bTorFixedBotEnd = value; }
        }

        public bool MajAxisBendFixedTopStart
        {
            get { return m_bMajAxisBendFixedTopStart;  }
            set { m_bMajAxisBendFixedTopStart = value; }
        }

        public bool MajAxisBendFixedBotEnd
        {
            get { return m_bMajAxisBendFixedBotEnd; }
            set { m_bMajAxisBendFixedBotEnd = value; }
        }

        public bool MinAxisBendFixedTopStart
        {
            get { return m_bMinAxisBendFixedTopStart; }
            set { m_bMinAxisBendFixedTopStart = value; }
        }

        public bool MinAxisBendFixedBotEnd
        {
            get { return m_bMinAxisBendFixedBotEnd; }
            set { m_bMinAxisBendFixedBotEnd = value; }
        }
        
        public IIsmLineSegment3D LocationLine
        {
            get { return m_LocationLine; }
            set { m_LocationLine = value; }
        }
        
        /// <summary>
        /// Virtual so derived members can report a different point; the base version dereferences
        /// LocationLine, which throws if it is null.
        /// </summary>
        public virtual IIsmPoint3D StartPoint()
        {
            return LocationLine.StartPoint;
        }

        public virtual IIsmPoint3D EndPoint()
        {
            return LocationLine.EndPoint;
        }
        
        /// <summary>
        /// Protected, so only derived wrappers such as BeamWrapper can build an item.
        /// </summary>
        protected RssCurveMemberItem(IModel rssModel, T element, IIsmLineSegment3D locationLine)
        {
            m_RssModel = rssModel;
            m_Element = element;
            m_LocationLine = locationLine;
            m_Segments = 1;
        }
    }
}
