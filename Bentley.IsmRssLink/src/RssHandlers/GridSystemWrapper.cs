using System.Collections.Generic;
using Bentley.IsmRssLink.Utils;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.Structural.Ism.Api;
using Bentley.Geometry;

namespace Bentley.IsmRssLink.RssHandlers
{
    /// <summary>
    /// Holds a grid system with the stories it applies to; no geometry is computed here.
    /// </summary>
    sealed class GridSystemWrapper
    {
        private List<RAMDATAACCESSLib.IStory> m_rssStories = null;
        private RAMDATAACCESSLib.IGridSystem m_Element = null;
        private RAMDATAACCESSLib.IModel m_rssModel;

        /// <summary>
        /// Return list Rss Stories.
        /// </summary>
        public List<RAMDATAACCESSLib.IStory> Stories
        {
            get { return m_rssStories; }
        }

        /// <summary>
        /// Gets and sets Rss IGridStory object.
        /// </summary>
        public RAMDATAACCESSLib.IGridSystem Element
        {
            get { return m_Element; }
            set { m_Element = value; }
        }

        /// <summary>
        /// Gets Rss Model object.
        /// </summary>
        public RAMDATAACCESSLib.IModel RssModel
        {
            get { return m_rssModel; }
        }

        /// <summary>
        /// Constructor of GridSystemWrapper.
        /// </summary>
        /// <param name="rssModel"></param>
        /// <param name="rssStories"></param>
        /// <param name="gridSystem"></param>
        public GridSystemWrapper(RAMDATAACCESSLib.IModel rssModel, List<RAMDATAACCESSLib.IStory> rssStories, RAMDATAACCESSLib.IGridSystem gridSystem)
        {
            m_rssModel = rssModel;
            m_rssStories = rssStories;
            // The story list is stored by reference; later changes by the caller show through
            // Stories.
            m_Element = gridSystem;
        }
    }
}
