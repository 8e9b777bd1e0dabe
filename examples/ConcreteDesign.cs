using System;
using System.Linq;

namespace Examples
{
  /// <summary>
  /// The concrete-design host: `concrete <code> <input file>`; each design code's part stands in its own file.
  /// </summary>
  internal static partial class ConcreteDesign
  {
    public static int Run(string[] args)
    {
      string code = args.Length > 0 ? args[0] : "";
      string[] rest = args.Skip(1).ToArray();
      switch (code)
      {
        case "nbr": return NBR(rest);
        case "csa": return CSA(rest);
        default:
          Console.Error.WriteLine("usage: Examples concrete <code> <input file>   (code: csa, nbr)");
          return 2;
      }
    }
  }
}
