/*
 * Builds one custom steel section by reflection and prints its properties. Run looks up the
 * CustomSections method named "Create" plus the shape word and matches the remaining command-line
 * words to that method's parameters after the first. It converts each word to bool or double,
 * invokes the method, and runs CalculateProperties. It then prints area, centroid, second moments,
 * elastic and plastic moduli, J and Cw.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using WrapperSteelSections;

namespace Examples
{
  /// <summary>
  /// The steel-design host's part for sections: `sections <shape> <dimensions...>` builds the section through
  /// WrapperSteelSections.CustomSections (shape = the name of one of its Create methods, without "Create"),
  /// calculates its properties and prints them.
  /// </summary>
  internal static class SectionProperties
  {
    public static int Run(string[] args)
    {
      var factory = new CustomSections();
      MethodInfo create = args.Length == 0 ? null : typeof(CustomSections).GetMethod("Create" + args[0]);
      ParameterInfo[] parameters = create?.GetParameters().Skip(1).ToArray();
      // CreateCustom is excluded, and a wrong word count prints the usage with each other Create
      // method's shape and dimension names.
      if (create == null || create.Name == "CreateCustom" || parameters.Length != args.Length - 1)
      {
        Console.Error.WriteLine("usage: Examples sections <shape> <dimensions...>");
        foreach (MethodInfo m in typeof(CustomSections).GetMethods().Where(m => m.Name.StartsWith("Create") && m.Name != "CreateCustom"))
          Console.Error.WriteLine("  " + m.Name.Substring(6) + " " + string.Join(" ", m.GetParameters().Skip(1).Select(p => p.Name)));
        return 2;
      }
      // The shape word is passed as the first argument and each dimension is converted by its
      // parameter's type: `sections X 10 true` calls CreateX with ("X", 10.0, true) when the
      // second parameter is a double and the third a bool.
      object[] values = new object[] { args[0] }.Concat(parameters.Select((p, i) => p.ParameterType == typeof(bool)
        ? (object)bool.Parse(args[i + 1]) : double.Parse(args[i + 1], CultureInfo.InvariantCulture))).ToArray();
      ISectionCustom section = (ISectionCustom)create.Invoke(factory, values);
      section.CalculateProperties();
      Console.WriteLine("section   {0} ({1})", args[0], section.Shape);
      Console.WriteLine("A         {0:G6}", section.Area);
      Console.WriteLine("centroid  R {0:G6}  T {1:G6}", section.Rgc, section.Tgc);
      Console.WriteLine("Irr       {0:G6}   Itt {1:G6}   Irt {2:G6}", section.Irr, section.Itt, section.Irt);
      Console.WriteLine("Srr       +{0:G6} / -{1:G6}   Stt +{2:G6} / -{3:G6}", section.SrrPos, section.SrrNeg, section.SttPos, section.SttNeg);
      Console.WriteLine("Zrr       {0:G6}   Ztt {1:G6}", section.Zrr, section.Ztt);
      Console.WriteLine("J         {0:G6}", section.J);
      Console.WriteLine("Cw        {0:G6}", section.Cw);
      return 0;
    }
  }
}
