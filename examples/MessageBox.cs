using System;
using System.Linq;
using Bentley.Structural.BeCommunitiesSearch1;

namespace Examples
{
  /// <summary>
  /// A host of the shared message box: `messagebox <title> <message> <icon> <search text>` shows the box (icon: None,
  /// Informational, Warning, Error) until the user closes it; `community-search <text>` runs one search and prints
  /// what comes back. The search service's address is the setting COMMUNITY_SEARCH_URL (environment).
  /// </summary>
  internal static class MessageBox
  {
    public static int Run(string[] args)
    {
      if (args.Length < 4)
      {
        Console.Error.WriteLine("usage: Examples messagebox <title> <message> <icon> <search text>   (icon: None, Informational, Warning, Error)");
        return 2;
      }
      MessageBoxIconType icon = (MessageBoxIconType)Enum.Parse(typeof(MessageBoxIconType), args[2], true);
      IBeCommunitiesSearch search = new BeCommunitiesSearch();
      search.ShowBeMessageBox(args[0], args[1], icon, args[3], true);
      Console.WriteLine("message box closed");
      return 0;
    }

    public static int Search(string[] args)
    {
      if (args.Length < 1)
      {
        Console.Error.WriteLine("usage: Examples community-search <text>");
        return 2;
      }
      IBeCommunitiesSearch search = new BeCommunitiesSearch();
      string result = search.SynchronousBeSearch(string.Join(" ", args));
      Console.WriteLine(result);
      return result.StartsWith(BeSearchResult.Complete.ToString()) ? 0 : 1;
    }
  }
}
