using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.RssHandlers
{
    /// <summary>
    /// Point load set on a story; load values come from its shared property set.
    /// </summary>
    sealed class PointLoadWrapper
    {
        private IPointLoadSet m_PointLoadSet;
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
        /// Gets the point load set.
        /// </summary>
        /// <returns></returns>
        public IPointLoadSet GetPointLoadSet()
        {
            return m_PointLoadSet;
        }

        /// <summary>
        /// Gets the point load identifier.
        /// </summary>
        /// <returns></returns>
        public int GetId()
        {
            return GetPointLoadSet().lUID;
        }

        /// <summary>
        /// Gets the point load z.
        /// </summary>
        /// <returns></returns>
        public double dZ()
        {
            double dead = GetPropertySet().dDeadLoad;
            double live = GetPropertySet().dLiveLoad;
            double consDead = GetPropertySet().dConstDeadLoad;
            double consLive = GetPropertySet().dConstLiveLoad;
            // Dead and live load act together, so the force is their sum; the construction loads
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
        public IPointLoadPropertySet GetPropertySet()
        {
            // Looked up again on each call, so edits to the property set show up at once.
            return m_Model.GetPointLoadPropertySets().Get(m_PointLoadSet.lPropertySetUID);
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
        /// Initializes a new instance of the <see cref="PointLoadWrapper" /> class.
        /// </summary>
        /// <param name="rssModel">The RSS model.</param>
        /// <param name="rssStory">The RSS story.</param>
        /// <param name="rssPointLoadSet">The RSS point load set.</param>
        public PointLoadWrapper(IModel rssModel, IStory rssStory, IPointLoadSet rssPointLoadSet)
        {
            m_Model = rssModel;
            m_PointLoadSet = rssPointLoadSet;
            m_Story = rssStory;
        }
    }
}
