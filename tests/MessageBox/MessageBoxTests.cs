/*
 * Drives the shared message box and the community search client against a local HTTP search
 * service that serves posts from a temp file. The constructor writes the posts, starts the service
 * on a free loopback port and publishes its URL through the environment setting the client reads;
 * Dispose undoes all three steps. Modal windows are inspected by WhileShown. Its WinForms timer
 * ticks on the thread that is blocked inside the show call, so checks run within the modal message
 * loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Bentley.Structural.BeCommunitiesSearch1;
using CommunitySearch;
using TelligentAPI;
using Xunit;

namespace Tests.MessageBox
{
  /// <summary>
  /// The message box and the community search as a host calls them, against the search service stand-in started
  /// here on loopback over posts written here. Windows are closed by the tests themselves (run under Xvfb).
  /// </summary>
  public class MessageBoxTests : IDisposable
  {
    private readonly string m_posts = Path.GetTempFileName();
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own port, URL and posts
    /// file.
    /// </summary>
    private readonly string m_url = "http://127.0.0.1:" + FreePort() + "/search";
    private readonly SearchService m_service;
    private readonly IBeCommunitiesSearch m_search = new BeCommunitiesSearch();

    public MessageBoxTests()
    {
      // Each post line holds title, path and body separated by tabs. The first post has both
      // "steel" and "beam", the second only "steel" (in "steel-free"), and the third neither.
      File.WriteAllLines(m_posts, new[]
      {
        "# test posts",
        "Steel beam buckling\t/posts/1\tThe steel beam buckles; brace the beam.",
        "Concrete cover\t/posts/2\tCover of concrete bars for a steel-free slab.",
        "Wind loads\t/posts/3\tNothing about the words searched here.",
      });
      m_service = new SearchService(m_url, m_posts);
      m_service.Start();
      // Every search made by the client in this class now goes to the local service.
      Environment.SetEnvironmentVariable(BeCommunitiesSearch.UrlSetting, m_url);
    }

    public void Dispose()
    {
      m_service.Dispose();
      Environment.SetEnvironmentVariable(BeCommunitiesSearch.UrlSetting, null);
      File.Delete(m_posts);
    }

    private static int FreePort()
    {
      TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      // Port 0 makes the operating system choose a free port. The listener is stopped at once so
      // that the service can bind to that port.
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
    }

    /// <summary>
    /// Runs the check once the modal message box is up, then closes every window left open.
    /// </summary>
    private static void WhileShown(Action<SharedMessageBox> check, Action show)
    {
      Exception failure = null;
      // A WinForms timer ticks on the thread that pumps messages, here the modal loop started by
      // show().
      System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
      timer.Tick += (sender, e) =>
      {
        SharedMessageBox box = Application.OpenForms.OfType<SharedMessageBox>().FirstOrDefault();
        // Ticks that come before the box appears do nothing, so polling continues every 200 ms.
        if (box == null)
          return;
        // The timer is stopped first so that the next tick does not run the check again.
        timer.Stop();
        try { check(box); }
        catch (Exception ex) { failure = ex; }
        // Closing every open form, including the search window, ends the modal loops so that
        // show() can return. The list is copied first because closing forms changes OpenForms.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
          form.Close();
      };
      timer.Start();
      show();
      timer.Dispose();
      if (failure != null)
        throw failure;
    }

    private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
    {
      // Single fails the test when no control matches or when several do.
      return parent.Controls.OfType<T>().Single(match);
    }

    [Fact]
    public void MessageBoxShowsEachIconType()
    {
      // Each icon value gets its own box, which is shown and closed before the next one.
      foreach (MessageBoxIconType icon in Enum.GetValues(typeof(MessageBoxIconType)))
        WhileShown(box =>
        {
          Assert.Equal("Design check", box.Text);
          // Only None leaves the picture box without an image.
          Assert.Equal(icon != MessageBoxIconType.None, Find<PictureBox>(box, p => true).Image != null);
        }, () => m_search.ShowBeMessageBox("Design check", "The beam fails.", icon, "steel", true));
    }

    [Fact]
    public void CommunitiesButtonShowsTheSearchWindow()
    {
      WhileShown(box =>
      {
        Find<Button>(box, b => b.Text == "Communities...").PerformClick();
        Form window = Application.OpenForms.OfType<BeSearchWindow>().Single();
        Assert.Equal("Design check", window.Text);
        ListView list = Find<ListView>(window, l => true);
        // Only the two posts containing a searched word are listed, with the post that has both
        // words first.
        Assert.Equal(new[] { "Steel beam buckling", "Concrete cover" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
        // The third column holds the post's path resolved against the service's host and port.
        Assert.Equal(m_url.Replace("/search", "/posts/1"), list.Items[0].SubItems[2].Text);
      }, () => m_search.ShowBeMessageBox("Design check", "The beam fails.", MessageBoxIconType.Error, "steel beam", false));
    }

    [Fact]
    public void SynchronousSearchListsPostsBestFirst()
    {
      // The result is plain text: a status line, then one tab-separated line per post.
      string[] lines = m_search.SynchronousBeSearch("steel beam").Split('\n');
      Assert.Equal("Complete", lines[0]);
      // A post line holds its rank, title, link, one further field and the full body.
      Assert.Equal(new[] { "1", "Steel beam buckling", m_url.Replace("/search", "/posts/1"), "1",
        "The steel beam buckles; brace the beam." }, lines[1].Split('\t'));
      Assert.Equal(new[] { "2", "Concrete cover" }, lines[2].Split('\t').Take(2));
      // Three lines means no trailing newline and no line for the wind post.
      Assert.Equal(3, lines.Length);
    }

    [Fact]
    public void AsynchronousSearchesGiveTheSameText()
    {
      string expected = m_search.SynchronousBeSearch("concrete");
      Assert.Equal(expected, m_search.AsynchronousBeSearch("concrete").Result);

      // Before any old-style asynchronous search has run, there is no result to fetch.
      Assert.Null(m_search.GetAsynchBeSearchResult());
      m_search.AsynchronousBeSearchOld("concrete");
      string result = null;
      // This polls every 100 ms, for at most ten seconds, until the background search publishes
      // its text.
      for (int i = 0; i < 100 && (result = m_search.GetAsynchBeSearchResult()) == null; i++)
        Thread.Sleep(100);
      Assert.Equal(expected, result);
    }

    [Fact]
    public void FailuresGiveTheirStatus()
    {
      Environment.SetEnvironmentVariable(BeCommunitiesSearch.UrlSetting, null);
      // Each failure is reported as a status line in the returned text, not as an exception.
      Assert.StartsWith("URL_Is_null\n", m_search.SynchronousBeSearch("steel"));

      Environment.SetEnvironmentVariable(BeCommunitiesSearch.UrlSetting, m_url.Replace("/search", "/missing"));
      // A path that the service does not serve gives the 404 status.
      Assert.StartsWith("Net_Web_Exception_pos404\n", m_search.SynchronousBeSearch("steel"));

      Environment.SetEnvironmentVariable(BeCommunitiesSearch.UrlSetting, "http://127.0.0.1:" + FreePort() + "/search");
      // With nothing listening on a newly chosen port, the status is the same 404 one.
      Assert.StartsWith("Net_Web_Exception_pos404\n", m_search.SynchronousBeSearch("steel"));

      string bad = "http://127.0.0.1:" + FreePort() + "/";
      using (HttpListener listener = new HttpListener())
      {
        listener.Prefixes.Add(bad);
        listener.Start();
        Environment.SetEnvironmentVariable(BeCommunitiesSearch.UrlSetting, bad);
        foreach (string reply in new[] { "<SearchResults><SearchResult", "<Error>down</Error>" })
        {
          // The listener answers one request per reply on a task, while SynchronousBeSearch blocks
          // this thread.
          var answer = listener.GetContextAsync().ContinueWith(t =>
          {
            byte[] body = Encoding.UTF8.GetBytes(reply);
            t.Result.Response.OutputStream.Write(body, 0, body.Length);
            t.Result.Response.Close();
          });
          string text = m_search.SynchronousBeSearch("steel");
          answer.Wait();
          // Truncated XML gives the XML format status, while well-formed XML with an Error root
          // gives Load_Unknown.
          Assert.StartsWith(reply.StartsWith("<Error>") ? "Load_Unknown\n" : "Xml_Xml_Exception_posFormat\n", text);
        }
      }
    }

    [Fact]
    public void ShortSummaryCutsAfter200Characters()
    {
      // A summary of exactly 200 characters stays unchanged; one of 201 is cut to 200 characters
      // and "..." is appended.
      Assert.Equal(200, new SearchResult(1, "t", new string('a', 200), "u", 1).ShortSummary.Length);
      Assert.Equal(new string('a', 200) + "...", new SearchResult(1, "t", new string('a', 201), "u", 1).ShortSummary);
    }
  }
}
