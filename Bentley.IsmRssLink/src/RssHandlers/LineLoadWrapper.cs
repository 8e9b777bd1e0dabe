using RAMDATAACCESSLib;
namespace Bentley.IsmRssLink.RssHandlers
{
    /// <summary>
    /// Line load set on a story; load values come from its shared property set.
    /// </summary>
    class LineLoadWrapper
    {
        private ILineLoadSet m_LineLoadSet;
        private IModel m_Model;
        private IStory m_Story;

        /// <summary>
        /// Gets the story.
        /// </summary>
        /// <value>
        /// The story.
        /// </value>
        public IStory Story
        {
            get { return m_Story; }
        }

        /// <summary>
        /// Gets the line load set.
        /// </summary>
        /// <returns></returns>
        public ILineLoadSet GetLineLoadSet()
        {
            return m_LineLoadSet;
        }

        /// <summary>
        /// Gets the line load identifier.
        /// </summary>
        /// <returns></returns>
        public int GetId()
        {
            return GetLineLoadSet().lUID;
        }

        /// <summary>
        /// Gets the line load z.
        /// </summary>
        /// <returns></returns>
        public double dZ()
        {
            double dead = GetPropertySet().dDeadLoad;
            double live = GetPropertySet().dLiveLoad;
            double consDead = GetPropertySet().dConstDeadLoad;
            double consLive = GetPropertySet().dConstLiveLoad;
            // Dead and live load act together, so the load is their sum; the construction loads
            // count only when neither is above zero.
            if (dead > 0 || live > 0)
            {
                return dead + live;
            }

            return consDead + consLive;
        }

        /// <summary>
        /// Gets the elevation.
        /// </summary>
        /// <returns></returns>
        public double GetElevation()
        {
            return m_Story.dElevation;
        }

        /// <summary>
        /// Gets the property set.
        /// </summary>
        /// <returns></returns>
        public ILineLoadPropertySet GetPropertySet()
        {
            // Looked up again on each call; dZ makes four lookups.
            return m_Model.GetLineLoadPropertySets().Get(m_LineLoadSet.lPropertySetUID);
        }

        /// <summary>
        /// Gets the type of the load case.
        /// </summary>
        /// <returns></returns>
        public ELoadCaseType GetLoadCaseType()
        {
            return GetPropertySet().eLiveLoadType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineLoadWrapper" /> class.
        /// </summary>
        /// <param name="rssModel">The RSS model.</param>
        /// <param name="rssStory">The RSS story.</param>
        /// <param name="rssLineLoadSet">The RSS line load set.</param>
        public LineLoadWrapper(IModel rssModel, IStory rssStory, ILineLoadSet rssLineLoadSet)
        {
            m_Model = rssModel;
            m_LineLoadSet = rssLineLoadSet;
            m_Story = rssStory;
        }
    }
}
