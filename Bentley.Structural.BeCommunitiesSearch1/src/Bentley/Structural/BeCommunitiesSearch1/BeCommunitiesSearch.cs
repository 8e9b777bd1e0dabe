/*
 * Implements IBeCommunitiesSearch with two windows and three ways to run the same query. Search
 * does the work: it reads the service address, sends the HTTP request and parses the XML into
 * SearchResult objects. Inside its try block, every exception becomes a status plus a message
 * instead of being thrown. SynchronousBeSearch formats that outcome as text, and
 * AsynchronousBeSearch runs it on the thread pool. AsynchronousBeSearchOld keeps the latest such
 * task in a field guarded by m_asynchLock, which GetAsynchBeSearchResult polls; BeSearchWindow
 * calls Search directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using TelligentAPI;

namespace Bentley.Structural.BeCommunitiesSearch1
{
    /// <summary>
    /// Shows the shared message box and searches the community service. The service address comes from the
    /// setting COMMUNITY_SEARCH_URL (environment); a search is GET &lt;address&gt;?q=&lt;text&gt;, answered by
    /// &lt;SearchResults&gt; holding &lt;SearchResult index="" relevance=""&gt; items with Title, Description
    /// and Url. Every search member gives back the same text: the BeSearchResult name on the first line, then,
    /// when Complete, one line per result (index, title, url, relevance, short summary, tab-separated), else
    /// the error message.
    /// </summary>
    public class BeCommunitiesSearch : IBeCommunitiesSearch
    {
        /// <summary>
        /// Read afresh on each Search, so a change to the process environment applies to the next
        /// search.
        /// </summary>
        public const string UrlSetting = "COMMUNITY_SEARCH_URL";
        /// <summary>
        /// Ten seconds, applied both to getting the response and to reading the response stream.
        /// </summary>
        private const int TimeoutMilliseconds = 10000;

        private readonly object m_asynchLock = new object();
        /// <summary>
        /// Holds only the latest task started by AsynchronousBeSearchOld; starting another replaces
        /// it, and the earlier result can no longer be fetched.
        /// </summary>
        private Task<string> m_asynchSearch;

        public void ShowBeMessageBox(string Title, string MsgToUser, MessageBoxIconType IconType,
            string SearchString, bool SearchGUIModal)
        {
            // The box is disposed once ShowDialog returns.
            using (SharedMessageBox box = new SharedMessageBox())
            {
                box.SetParent(this);
                box.Initialize(Title, MsgToUser, IconType, SearchString, SearchGUIModal);
                box.ShowDialog();
            }
        }

        public void ShowBeSearchGUI(string Title, string SearchString, bool Modal)
        {
            BeSearchWindow window = new BeSearchWindow(this, Title, SearchString);
            // A modal window is disposed here after it closes. A modeless one is left to WinForms,
            // which disposes a form shown with Show when it is closed.
            if (Modal)
            {
                window.ShowDialog();
                window.Dispose();
            }
            else
                window.Show();
        }

        public string SynchronousBeSearch(string SearchString)
        {
            List<SearchResult> results;
            string error;
            BeSearchResult status = Search(SearchString, out results, out error);
            // The first line is the status name, such as "Complete". With two results the text
            // becomes "Complete\n1\t<title>\t<url>\t0.851\t<summary>\n2\t...", with lines joined
            // by '\n' only.
            StringBuilder text = new StringBuilder(status.ToString());
            // On failure, the second line is the error message. On success, relevance is printed
            // with at most three decimals in the invariant culture, so 0.8512 prints as 0.851 and
            // 1 prints as 1.
            if (status != BeSearchResult.Complete)
                text.Append('\n').Append(error);
            else
                foreach (SearchResult result in results)
                    text.Append('\n').Append(string.Join("\t", result.m_ResultIndex.ToString(CultureInfo.InvariantCulture),
                        result.m_Title, result.m_Url, result.m_Relevance.ToString("0.###", CultureInfo.InvariantCulture),
                        result.ShortSummary));
            return text.ToString();
        }

        /// <summary>
        /// Starts the search in the background; GetAsynchBeSearchResult gives its text once it has ended.
        /// </summary>
        public void AsynchronousBeSearchOld(string SearchString)
        {
            // The lock keeps a replacement from interleaving with a read in
            // GetAsynchBeSearchResult.
            lock (m_asynchLock)
                m_asynchSearch = AsynchronousBeSearch(SearchString);
        }

        /// <summary>
        /// The text of the last search started with AsynchronousBeSearchOld, or null while it runs or when
        /// none was started.
        /// </summary>
        public string GetAsynchBeSearchResult()
        {
            // IsCompleted is checked before Result, so this never blocks; callers poll until the
            // text is non-null.
            lock (m_asynchLock)
                return m_asynchSearch != null && m_asynchSearch.IsCompleted ? m_asynchSearch.Result : null;
        }

        public Task<string> AsynchronousBeSearch(string SearchString)
        {
            // Every call starts a new search on the thread pool; a running search is neither
            // reused nor cancelled.
            return Task.Run(() => SynchronousBeSearch(SearchString));
        }

        internal BeSearchResult Search(string searchString, out List<SearchResult> results, out string error)
        {
            // The list is created before any check, so it is never null, even when the status is a
            // failure.
            results = new List<SearchResult>();
            error = null;
            string url = Environment.GetEnvironmentVariable(UrlSetting);
            // An empty value counts as unset, the same as a missing variable.
            if (string.IsNullOrEmpty(url))
            {
                error = "No search service address is set (" + UrlSetting + ").";
                return BeSearchResult.URL_Is_null;
            }
            try
            {
                // The address is used as is with "?q=" appended, so it must carry no query of its
                // own. EscapeDataString percent-encodes the text, so "steel beam" becomes
                // "steel%20beam", and a null query is sent as empty.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "?q=" + Uri.EscapeDataString(searchString ?? ""));
                request.Timeout = TimeoutMilliseconds;
                request.ReadWriteTimeout = TimeoutMilliseconds;
                XmlDocument document = new XmlDocument();
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                    document.Load(stream);
                // Any other root element is refused with Load_Unknown, and no results are kept.
                if (document.DocumentElement.Name != "SearchResults")
                {
                    error = "The reply is not a search result list: <" + document.DocumentElement.Name + ">.";
                    return BeSearchResult.Load_Unknown;
                }
                // GetElementsByTagName matches SearchResult elements at any depth. A missing
                // Title, Description or Url gives an empty string. A missing or non-numeric index
                // or relevance throws FormatException, leaving the items read so far in results.
                foreach (XmlElement item in document.DocumentElement.GetElementsByTagName("SearchResult"))
                    results.Add(new SearchResult(
                        int.Parse(item.GetAttribute("index"), CultureInfo.InvariantCulture),
                        item["Title"] == null ? "" : item["Title"].InnerText,
                        item["Description"] == null ? "" : item["Description"].InnerText,
                        item["Url"] == null ? "" : item["Url"].InnerText,
                        float.Parse(item.GetAttribute("relevance"), CultureInfo.InvariantCulture)));
                return BeSearchResult.Complete;
            }
            catch (WebException e)
            {
                error = e.Message;
                // GetResponse also raises WebException for HTTP error statuses. Only a timeout
                // gets Timed_Out; every other web failure, such as a 404 reply, maps to
                // Net_Web_Exception_pos404.
                return e.Status == WebExceptionStatus.Timeout ? BeSearchResult.Timed_Out : BeSearchResult.Net_Web_Exception_pos404;
            }
            catch (Exception e) when (e is XmlException || e is FormatException)
            {
                // Malformed XML and unparsable numbers share one status.
                error = e.Message;
                return BeSearchResult.Xml_Xml_Exception_posFormat;
            }
            catch (Exception e)
            {
                error = e.Message;
                // Any other exception ends here, for example an InvalidCastException when the
                // address scheme does not create an HttpWebRequest.
                return BeSearchResult.Failed;
            }
        }
    }
}
