using System;
using System.Linq;

namespace Examples
{
  /// <summary>
  /// The start: does the part of the host program that calls these libraries, one job per first argument.
  /// </summary>
  internal static class Program
  {
    private static int Main(string[] args)
    {
      string job = args.Length > 0 ? args[0] : "";
      string[] rest = args.Skip(1).ToArray();
      switch (job)
      {
        case "sections": return SectionProperties.Run(rest);
        case "steel": return SteelDesign.Run(rest);
        case "concrete": return ConcreteDesign.Run(rest);
        case "database": return Database.Run(rest);
        case "messagebox": return MessageBox.Run(rest);
        case "community-search": return MessageBox.Search(rest);
        case "geometry": return Geometry.Run(rest);
        case "rsslink": return RssLink.Run(rest);
        default:
          Console.Error.WriteLine("usage: Examples <job> <args>");
          Console.Error.WriteLine("  sections <shape> <dimensions...>     properties of a steel section");
          Console.Error.WriteLine("  steel <code> <input file>            design a steel member (as4100, csa, aisc)");
          Console.Error.WriteLine("  concrete <code> <input file>         design a concrete member (csa, nbr)");
          Console.Error.WriteLine("  database <file.sdf> <command> <args>  edit a database through the COM wrapper");
          Console.Error.WriteLine("  messagebox <title> <message> <icon> <search text>  show the shared message box");
          Console.Error.WriteLine("  community-search <text>              search the community service (COMMUNITY_SEARCH_URL)");
          Console.Error.WriteLine("  geometry <file.xml>                  properties of a geometry read from XML, written back");
          Console.Error.WriteLine("  rsslink <command> <args>             the analysis program's link to a model repository");
          return 2;
      }
    }
  }
}
