/*
 * Wraps a surface load set with its model and story, resolving load values through the property
 * set that the load set references by lPropertySetUID; that property set is looked up again on
 * every call rather than cached.
 */
using RAMDATAACCESSLib;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink.RssHandlers
{
    class SurfaceLoadWrapper
    {
        private ISurfaceLoadSet m_SurfaceLoadSet;
        public ISurfaceLoadSet GetSurfaceLoadSet()
        {
            return m_SurfaceLoadSet;
        }

        public int GetId()
        {
            return GetSurfaceLoadSet().lUID;
        }

        private IModel m_Model;
        /// <summary>
        /// Example: dead 2 and live 3 give 5; dead 0, live 0, construction dead 1 and construction
        /// live 0.5 give 1.5.
        /// </summary>
        public double dZ()
        {
            var dead = this.GetPropertySet().dDeadLoad;
            var live = this.GetPropertySet().dLiveLoad;
            var constDead = this.GetPropertySet().dConstDeadLoad;
            var constLive = this.GetPropertySet().dConstLiveLoad;

            // Dead and live load act together, so the load is their sum; the construction loads
            // count only when neither is above zero.
            return dead > 0 || live > 0 ? dead + live : constDead + constLive;
        }

        private IStory m_Story;

        public IStory Story { get { return m_Story; } }

        public double GetElevation()
        {
            return m_Story.dElevation;
        }

        public ISurfaceLoadPropertySet GetPropertySet()
        {
            return m_Model.GetSurfaceLoadPropertySets().Get(m_SurfaceLoadSet.lPropertySetUID);
        }

        /// <summary>
        /// The load case type comes from the property set's live load type, not from the load set
        /// itself.
        /// </summary>
        public ELoadCaseType GetLoadCaseType()
        {
            return GetPropertySet().eLiveLoadType;
        }

        public SurfaceLoadWrapper(IModel rssModel, IStory rssStory, ISurfaceLoadSet rssSurfaceLoadSet)
        {
            this.m_Model = rssModel;
            this.m_SurfaceLoadSet = rssSurfaceLoadSet;
            this.m_Story = rssStory;
        }
    }
}
