// Starts the community search service stand-in: `CommunitySearch [posts file]`. Its address comes from the
// setting COMMUNITY_SEARCH_URL (environment, e.g. http://127.0.0.1:8765/search), the one the client reads.
using System;
using System.IO;
using System.Threading;

namespace CommunitySearch
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string url = Environment.GetEnvironmentVariable("COMMUNITY_SEARCH_URL");
            if (string.IsNullOrEmpty(url))
            {
                Console.Error.WriteLine("usage: COMMUNITY_SEARCH_URL=http://127.0.0.1:<port>/search CommunitySearch [posts file]");
                return 2;
            }
            string posts = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "posts.txt");
            SearchService service = new SearchService(url, posts);
            service.Start();
            Console.WriteLine("searching " + posts + " at " + url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
