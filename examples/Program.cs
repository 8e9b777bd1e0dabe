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
      try
      {
        switch (job)
        {
          case "sections": return SectionProperties.Run(rest);
          case "steel": return SteelDesign.Run(rest);
          case "concrete": return ConcreteDesign.Run(rest);
          case "biaxial": return Biaxial.Run(rest);
          case "biaxial-builder": return Biaxial.RunBuilder(rest);
          case "database": return Database.Run(rest);
          case "messagebox": return MessageBox.Run(rest);
          case "community-search": return MessageBox.Search(rest);
          case "geometry": return Geometry.Run(rest);
          case "rsslink": NoInputMethod(); return RssLink.Run(rest);
          default:
            Console.Error.WriteLine("usage: Examples <job> <args>");
            Console.Error.WriteLine("  sections <shape> <dimensions...>     properties of a steel section");
            Console.Error.WriteLine("  steel <code> <input file>            design a steel member (as4100, csa, aisc)");
            Console.Error.WriteLine("  concrete <code> <input file>         design a concrete member (csa, nbr)");
            Console.Error.WriteLine("  biaxial <input file>                 P-Mx-My interaction check of a concrete section");
            Console.Error.WriteLine("  biaxial-builder <input file>         the same through the COM builder, with bar-size optimizer");
            Console.Error.WriteLine("  database <file.sdf> <command> <args>  edit a database through the COM wrapper");
            Console.Error.WriteLine("  messagebox <title> <message> <icon> <search text>  show the shared message box");
            Console.Error.WriteLine("  community-search <text>              search the community service (COMMUNITY_SEARCH_URL)");
            Console.Error.WriteLine("  geometry <file.xml>                  properties of a geometry read from XML, written back");
            Console.Error.WriteLine("  rsslink <command> <args>             the analysis program's link to a model repository");
            return 2;
        }
      }
      catch (Exception e)
      {
        // One line instead of the stack trace; the cause of a wrapped exception (reflection, type initializer).
        e = e.GetBaseException();
        Console.Error.WriteLine("error: " + e.GetType().Name + ": " + e.Message.Replace(Environment.NewLine, " "));
        return 1;
      }
    }

    // The link's jobs create windows on the host's thread and on the job's thread at once, and Mono's X11 input
    // method code can crash the process then; typed text still arrives without it, so it is off before the
    // first window is made (as in the tests), unless the user has chosen a style.
    private static void NoInputMethod()
    {
      if (Environment.GetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE") == null)
        Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
    }
  }
}
