using RAMDATAACCESSLib;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink.RssHandlers
{
    /// <summary>
    /// Wraps one surface load set together with the model and story it sits on, so its property set
    /// and elevation can be looked up later.
    /// </summary>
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
        public double dZ()
        {
            var dead = this.GetPropertySet().dDeadLoad;
            var live = this.GetPropertySet().dLiveLoad;
            var constDead = this.GetPropertySet().dConstDeadLoad;
            var constLive = this.GetPropertySet().dConstLiveLoad;

            // Returns the first positive magnitude in the order dead, live, construction dead,
            // construction live; if none is positive, the construction live value is returned even
            // when it is zero or negative.
            return dead > 0 ? dead : (live > 0 ? live : (constDead > 0 ? constDead : constLive));
        }

        private IStory m_Story;

        public IStory Story { get { return m_Story; } }

        public double GetElevation()
        {
            return m_Story.dElevation;
        }

        public ISurfaceLoadPropertySet GetPropertySet()
        {
            // Property set is looked up on every call, so each accessor reflects the model's
            // current values rather than a cached copy.
            return m_Model.GetSurfaceLoadPropertySets().Get(m_SurfaceLoadSet.lPropertySetUID);
        }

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
