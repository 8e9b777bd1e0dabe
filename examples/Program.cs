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
        default:
          Console.Error.WriteLine("usage: Examples <job> <args>");
          return 2;
      }
    }
  }
}
