/*
 * A window that calls BeCommunitiesSearch.Search on the UI thread and shows the result objects in
 * a details list. The constructor lays out the controls at fixed positions and runs the first
 * search with the given text. The Search button, which is also triggered by the Enter key through
 * AcceptButton, runs the search again with whatever the query box holds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelligentAPI;

namespace Bentley.Structural.BeCommunitiesSearch1
{
    /// <summary>
    /// The search window: a query box, a Search button, the results (title, short summary, address) and the
    /// outcome of the search. It searches once when it opens.
    /// </summary>
    public class BeSearchWindow : Form
    {
        /// <summary>
        /// Search is called directly, so the window gets result objects and the status rather than
        /// formatted text.
        /// </summary>
        private readonly BeCommunitiesSearch m_search;
        private readonly TextBox textBoxQuery = new TextBox();
        private readonly Button buttonSearch = new Button();
        private readonly ListView listViewResults = new ListView();
        private readonly Label labelStatus = new Label();

        internal BeSearchWindow(BeCommunitiesSearch search, string title, string searchString)
        {
            m_search = search;
            Text = title;
            ClientSize = new Size(640, 320);
            textBoxQuery.SetBounds(8, 8, 530, 20);
            textBoxQuery.Text = searchString;
            buttonSearch.SetBounds(546, 6, 86, 23);
            buttonSearch.Text = "Search";
            buttonSearch.Click += (sender, e) => RunSearch();
            AcceptButton = buttonSearch;
            listViewResults.SetBounds(8, 36, 624, 252);
            listViewResults.View = View.Details;
            listViewResults.FullRowSelect = true;
            listViewResults.Columns.Add("Title", 180);
            listViewResults.Columns.Add("Summary", 260);
            listViewResults.Columns.Add("Address", 180);
            labelStatus.SetBounds(8, 294, 624, 20);
            Controls.AddRange(new Control[] { textBoxQuery, buttonSearch, listViewResults, labelStatus });
            // Runs before the window is shown, so opening the window waits for the reply, up to
            // the request timeout.
            RunSearch();
        }

        private void RunSearch()
        {
            List<SearchResult> results;
            string error;
            BeSearchResult status = m_search.Search(textBoxQuery.Text, out results, out error);
            // The list is cleared before each run so results never pile up; items read before a
            // failure are still listed.
            listViewResults.Items.Clear();
            foreach (SearchResult result in results)
                listViewResults.Items.Add(new ListViewItem(new[] { result.m_Title, result.ShortSummary, result.m_Url }));
            // The status line reads, for example, "3 result(s)" on success, or "Timed_Out:
            // <message>" on failure.
            labelStatus.Text = status == BeSearchResult.Complete ? results.Count + " result(s)" : status + ": " + error;
        }
    }
}
