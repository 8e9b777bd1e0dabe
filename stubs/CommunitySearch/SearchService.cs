// A stand-in for the community web service that BeCommunitiesSearch asks: a small HTTP service on this
// machine only (loopback), which searches the posts of a plain file for the query's words and answers
// GET <path>?q=<text> with <SearchResults><SearchResult index="" relevance=""><Title/><Description/><Url/>
// items, best first. Any other path is 404.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace CommunitySearch
{
    public sealed class SearchService : IDisposable
    {
        private readonly Uri m_url;
        private readonly string m_postsFile;
        private readonly HttpListener m_listener = new HttpListener();
        private Thread m_thread;

        /// <param name="url">the search address the clients are given, e.g. http://127.0.0.1:8765/search</param>
        /// <param name="postsFile">one post a line: title, address (relative to the service's) and text,
        /// tab-separated; '#' starts a comment</param>
        public SearchService(string url, string postsFile)
        {
            m_url = new Uri(url);
            if (!m_url.IsLoopback)
                throw new ArgumentException("The search service listens on this machine only (loopback): " + url);
            m_postsFile = postsFile;
        }

        public void Start()
        {
            m_listener.Prefixes.Add("http://" + m_url.Host + ":" + m_url.Port + "/");
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true };
            m_thread.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                using (HttpListenerResponse response = context.Response)
                {
                    if (context.Request.Url.AbsolutePath.TrimEnd('/') != m_url.AbsolutePath.TrimEnd('/'))
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    byte[] body = Answer(context.Request.QueryString["q"] ?? "");
                    response.ContentType = "text/xml; charset=utf-8";
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
            }
        }

        private static string[] Words(string text)
        {
            return Regex.Split(text.ToLowerInvariant(), @"[^\p{L}\p{N}]+").Where(w => w.Length > 0).ToArray();
        }

        /// <summary>
        /// Score of a post: each query word counts twice in the title and once in the text; relevance is the
        /// score over the best score.
        /// </summary>
        internal byte[] Answer(string query)
        {
            string[] terms = Words(query).Distinct().ToArray();
            var found = new List<Tuple<string[], int>>();
            foreach (string line in File.ReadAllLines(m_postsFile))
            {
                string[] post = line.Split('\t');
                if (line.StartsWith("#") || post.Length < 3)
                    continue;
                string[] title = Words(post[0]), text = Words(post[2]);
                int score = terms.Sum(t => 2 * title.Count(w => w == t) + text.Count(w => w == t));
                if (score > 0)
                    found.Add(Tuple.Create(post, score));
            }
            found = found.OrderByDescending(f => f.Item2).ToList();

            MemoryStream xml = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("SearchResults");
                writer.WriteAttributeString("query", query);
                for (int i = 0; i < found.Count; i++)
                {
                    writer.WriteStartElement("SearchResult");
                    writer.WriteAttributeString("index", (i + 1).ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("relevance",
                        ((float)found[i].Item2 / found[0].Item2).ToString("0.###", CultureInfo.InvariantCulture));
                    writer.WriteElementString("Title", found[i].Item1[0]);
                    writer.WriteElementString("Description", found[i].Item1[2]);
                    writer.WriteElementString("Url", new Uri(m_url, found[i].Item1[1]).ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return xml.ToArray();
        }
    }
}
