/*
 * Reads a keyword-per-line input file into one AS 4100 material, section, force set and criteria
 * list, designs a single member once the whole file is read, and prints the governing check per
 * load case, the overall governing case and the warnings. The member is prismatic, haunched or
 * tapered depending on the `member` line. The helpers Number, Assign and CheckName live here but
 * also serve the CSA entry point in the other part of this partial class. Missing arguments return
 * 2; malformed input surfaces as exceptions from the parsers or from reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using WrapperASSteelDesign;
using WrapperSteelSections;

namespace Examples
{
  internal static partial class SteelDesign
  {
    /// <summary>
    /// AS 4100-1998: reads one member from a plain input file (format in the README), designs it through
    /// the WrapperASSteelDesign COM classes and prints the governing check of each load case.
    /// </summary>
    static int AS4100(string[] args)
    {
      if (args.Length < 1)
      {
        Console.Error.WriteLine("usage: Examples steel as4100 <input file>");
        return 2;
      }
      var design = new ASSteelDesign();
      IAS4100_98Code code = design.Get4100_98Code();
      code.IncludePrefixOnReferences = true;
      IMaterial material = null;
      ISection section = null;
      IForces forces = code.CreateForces();
      string kind = "prismatic";
      double length = 0;
      // Index of the next strength row: each `strength` line fills t, Fy and Fu at this index and
      // then advances it, so the first line fills row 0 and the second fills row 1.
      int band = 0;
      var criteria = new List<string>();
      foreach (string line in File.ReadAllLines(args[0]))
      {
        // Text after '#' is dropped and the rest is split on spaces and tabs, so "force 3 A=1  #
        // note" gives ["force","3","A=1"], and blank or comment-only lines are skipped.
        string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) continue;
        switch (w[0])
        {
          case "units": design.Configuration.CurrentUnits = (UnitConversions.EUnits)Enum.Parse(typeof(UnitConversions.EUnits), w[1]); break;
          case "material": material = code.CreateMaterial(w[1]); Assign(material, w.Skip(2)); break;
          // A `material` line must come first; until then material is null and this throws
          // NullReferenceException.
          case "strength": material.t[band] = Number(w[1]); material.Fy[band] = Number(w[2]); material.Fu[band++] = Number(w[3]); break;
          case "section":
            // The first argument is the section name as a string and the rest are parsed as
            // doubles, so "section X n 1 2" calls CreateX("n", 1.0, 2.0); a Create method must
            // exist with exactly that shape.
            object[] arguments = new object[] { w[2] }.Concat(w.Skip(3).Select(v => (object)Number(v))).ToArray();
            section = (ISection)typeof(Sections).GetMethod("Create" + w[1]).Invoke(new Sections(), arguments);
            break;
          case "properties": Assign(section, w.Skip(1)); break;
          case "member": kind = w[1]; length = Number(w[2]); break;
          case "criteria": criteria.AddRange(w.Skip(1)); break;
          // forces.Add takes the load case UID and returns the new force, which then receives the
          // remaining Name=Value pairs.
          case "force": Assign(forces.Add(int.Parse(w[1])), w.Skip(2)); break;
          default: throw new InvalidDataException("unknown line: " + line);
        }
      }

      // Design runs once, after the loop. Only the last section, material and member lines take
      // effect, while force and criteria lines accumulate.
      IMemberDesignResults results;
      if (kind == "prismatic")
      {
        IMemberDesign member = code.CreateMember(section, material, length);
        Assign(member.Criteria, criteria);
        results = member.Design(forces);
      }
      else
      {
        // Any kind other than "prismatic" or "haunched" is designed as tapered; the cast throws
        // InvalidCastException if the section is not of the built-up type that kind needs.
        ITaperedMemberDesign member = kind == "haunched"
          ? code.CreateHaunchedMember((ISectionBuiltUpHaunchedI)section, material, length)
          : code.CreateTaperedMember((ISectionBuiltUpI)section, material, length);
        Assign(member.Criteria, criteria);
        results = member.Design(forces);
      }

      Console.WriteLine("AS 4100-1998, {0} member {1}, length {2}, units {3}", kind, section.Name, length, design.Configuration.CurrentUnits);
      for (int i = 0; i < results.Forces.Count; i++)
      {
        WrapperSteelDesign.ICapacityList governing = results.CriticalPerForce[i];
        if (governing == null)
        {
          Console.WriteLine("load case {0}: no check applies", results.Forces[i].UID);
          continue;
        }
        // The governing list holds one capacity per load case, so entry i gives this case's ratio,
        // demand and capacity.
        WrapperSteelDesign.ICapacity capacity = governing[i];
        Console.WriteLine("load case {0}: {1} ratio {2:0.000} (demand {3:G5}, capacity {4:G5}) {5}", results.Forces[i].UID, CheckName(results, governing),
          capacity.Ratio, capacity.Demand, capacity.Value, capacity.References.ToTextSeparatedByComma());
      }
      WrapperSteelDesign.ICapacityList critical = results.Critical;
      // A negative CriticalForce means no load case governs, and the summary line is skipped.
      if (critical != null && critical.CriticalForce >= 0)
        Console.WriteLine("governing: load case {0}, {1} ratio {2:0.000}", results.Forces[critical.CriticalForce].UID, CheckName(results, critical), critical[critical.CriticalForce].Ratio);
      for (int i = 0; i < results.Warnings.Count; i++)
        Console.WriteLine("warning {0}: {1}", results.Warnings[i], (EWarningsConstants)results.Warnings[i]);
      return 0;
    }

    /// <summary>
    /// Uses the invariant culture, so '.' is the decimal point whatever the machine's locale.
    /// </summary>
    static double Number(string text)
    {
      return double.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Sets Name=Value pairs on a COM object through its interfaces: numbers, flags, enum names and
    /// nullable values (INullableDouble).
    /// </summary>
    static void Assign(object target, IEnumerable<string> pairs)
    {
      foreach (string pair in pairs)
      {
        // Only the part after the first '=' is used as the value; a pair without '=' fails at
        // nv[1] with IndexOutOfRangeException.
        string[] nv = pair.Split('=');
        // Looks on the concrete type first, then on each interface in turn, taking only properties
        // each one declares itself; the first match wins.
        PropertyInfo p = new[] { target.GetType() }.Concat(target.GetType().GetInterfaces())
          .Select(t => t.GetProperty(nv[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
          .FirstOrDefault(x => x != null);
        if (p == null) throw new InvalidDataException("no value " + nv[0] + " on " + target.GetType().Name);
        // A nullable value is not replaced; the existing INullableDouble object is fetched and its
        // Value is set.
        if (p.PropertyType == typeof(WrapperSystem.INullableDouble)) ((WrapperSystem.INullableDouble)p.GetValue(target)).Value = Number(nv[1]);
        else if (p.PropertyType.IsEnum) p.SetValue(target, Enum.Parse(p.PropertyType, nv[1]));
        else if (p.PropertyType == typeof(bool)) p.SetValue(target, bool.Parse(nv[1]));
        else p.SetValue(target, Number(nv[1]));
      }
    }

    /// <summary>
    /// The name of the capacity (e.g. BendingCapacities.PhiMsr) whose list is the given one, among the
    /// capacity groups of the design code's results interface TResults.
    /// </summary>
    static string CheckName<TResults>(TResults results, WrapperSteelDesign.ICapacityList list)
    {
      // The groups come from the static type TResults inferred at the call site, not from the
      // runtime type of results.
      foreach (PropertyInfo group in typeof(TResults).GetProperties().Where(g => typeof(WrapperSteelDesign.ICapacities).IsAssignableFrom(g.PropertyType)))
      {
        object capacities = group.GetValue(results);
        if (capacities == null) continue;
        foreach (PropertyInfo p in group.PropertyType.GetProperties().Where(x => x.PropertyType == typeof(WrapperSteelDesign.ICapacityList)))
          if ((p.GetValue(capacities) as WrapperSteelDesign.ICapacityList)?.GetInterface() == list.GetInterface())
            return group.Name + "." + p.Name;
      }
      // "?" means no capacity group of TResults exposes this list.
      return "?";
    }
  }
}
