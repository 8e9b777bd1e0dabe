using System;
using System.Linq;

namespace Examples
{
  /// <summary>
  /// The steel-design host: `steel <code> <input file>`; each design code's part stands in its own file.
  /// </summary>
  internal static partial class SteelDesign
  {
    public static int Run(string[] args)
    {
      string code = args.Length > 0 ? args[0] : "";
      string[] rest = args.Skip(1).ToArray();
      switch (code)
      {
        case "aisc": return AISC(rest);
        case "as4100": return AS4100(rest);
        default:
          Console.Error.WriteLine("usage: Examples steel <code> <input file>   (code: as4100, csa, aisc)");
          return 2;
      }
    }
  }
}
