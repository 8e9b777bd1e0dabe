/*
 * Holds the task shared for progress and cancellation, plus the base handler that keeps the ISM
 * and RSS data. By default, a handler does nothing and reports zero elements.
 */
namespace Bentley.IsmRssLink
{
    static class TaskContext
    {
        /// <summary>
        /// Handlers read this for progress, errors and cancellation, so it must be set before they
        /// run.
        /// </summary>
        public static TaskReporter CurrentTask;
        public static TaskThread CurrentTaskThread = new TaskThread();
    }

    abstract class ObjectHandler
    {
        protected IsmData m_IsmData;
        protected RssData m_RssData;

        public IsmData IsmData { get { return m_IsmData; } }
        public RssData RssData { get { return m_RssData; } }

        protected ObjectHandler(RssData rssData, IsmData ismData)
        {
            m_IsmData = ismData;
            m_RssData = rssData;
        }

        public virtual void HandleObjects() { }
        public virtual int GetTotalElementsCount() { return 0; }
    }
}
