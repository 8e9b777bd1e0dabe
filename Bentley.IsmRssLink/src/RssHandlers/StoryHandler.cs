using System;
using System.Windows.Forms;
using Bentley.Geometry;
using RAMDATAACCESSLib;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.IsmRssLink;
using Bentley.IsmRssLink.Mappings;

namespace Bentley.IsmRssLink.RssHandlers {
    internal sealed class StoryHandler : ObjectHandler, IObjectExportable {

        public StoryHandler( RssData rssData, IsmData ismData ) : base( rssData, ismData ) { }

        public override void HandleObjects() {
            Export();
        }

        public void Export() {
            IStories stories = m_RssData.Model.GetStories();
            int totalStories = GetTotalElementsCount();
            bool isRssIsmIdsSetup = false;

            // Setup the ISM ID strings for each story if it has not been done already.
            m_RssData.SetupIsmIds( ref stories );

            // Write Progress Bar Stuff.
            StatusReportMethods.ReportProgressBarMsg( TaskContext.CurrentTask, StringTable.ids_Stories );

            //Base Story.
            string baseStoryId = null;
            baseStoryId = m_RssData.GetBaseStoryId();

            // The base story sits at the model origin elevation and is added before the real
            // stories. Its id is then written back.
            IIsmStory ismStory = IsmData.Model.AddStory( baseStoryId );
            ismStory.CopyAllShadowProperties();
            ismStory.ReferenceElevation = m_RssData.OriginZ;

            // A name copied from the shadow is kept. "Base" is used only when the name is empty.
            if ( String.IsNullOrEmpty( ismStory.Name ) ) {
                ismStory.Name = "Base";
            }

            // Setup the base ISM ID and Name for the model.
            m_RssData.SetBaseStoryId( ismStory.Id );

            for ( int s = 0; s < totalStories; s++ ) {
                IStory rssStory = stories.GetAt( s );
                try {
                    StatusReportMethods.IncrementProgress( TaskContext.CurrentTask );

                    if ( StatusReportMethods.IsCancelled( TaskContext.CurrentTask ) ) {
                        // Cancelling stops the loop, leaving any later stories unexported.
                        break;
                    }

                    if ( !isRssIsmIdsSetup ) {
                        m_RssData.SetupIsmIds( ref rssStory );
                        isRssIsmIdsSetup = true;
                    }

                    // Get the ISM ID value.
                    string ismStoryId = rssStory.GetIsmId();

                    // After we've gotten a valid Story that exists, we can create one of the same type.
                    ismStory = IsmData.Model.AddStory( ismStoryId );
                    ismStory.CopyAllShadowProperties();

                    // Set Parameters.
                    ismStory.ReferenceElevation = ( rssStory.dElevation + m_RssData.OriginZ );

                    // Connect the story up with the RSS story.
                    ismStory.Name = rssStory.strLabel;
                    rssStory.SetIsmId( ismStory.Id );
                }
                catch ( Exception ex ) {
                    StatusReportMethods.ReportError( TaskContext.CurrentTask, "An error occurred during the export of a story (" + "Error message: " + ex.Message + ")", rssStory.lUID );
                }
            }
        }

        public override int GetTotalElementsCount() {
            IStories stories = RssData.Model.GetStories();

            return stories.GetCount();
        }
    }
}
