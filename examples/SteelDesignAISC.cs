/*
 * Reads a line-based input file that builds an AISC steel design model, designs its members and
 * prints the results. Each line's first word picks an action: choosing the code, adding materials
 * and sections, points and segments of a custom section, members, tapered criteria, load cases or
 * joints. Any name=value words on the line then set properties on the object held in last. After
 * reading, each member is designed with its own load cases, and every Get method of its result
 * interfaces is called and printed. Each member's current force is then set to its first load
 * case, and every readable joint property is printed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using AISCSteelDesign;
using AISCSteelDesign.AISC341_05;
using AISCSteelDesign.AISC360_05;
using SteelCollection;

namespace Examples
{
  /// <summary>
  /// `steel aisc <input file>`: the host's part for AISC 360-05, 360-10 and 341-05. Sections and materials
  /// go into a CSteelCollection, members are created by the chosen code, each member gets its load cases,
  /// Design runs and every Get...Ratio is printed; 341-05 joints print their panel-zone and column/beam checks.
  /// </summary>
  internal static partial class SteelDesign
  {
    static int AISC(string[] args)
    {
      if (args.Length < 1) { Console.Error.WriteLine("usage: Examples steel aisc <input file>"); return 2; }
      var collection = new CSteelCollection();
      IAISCCode code = null;
      var members = new List<KeyValuePair<string, IAISCDesignMember>>();
      var forces = new Dictionary<IAISCDesignMember, CAISCDesignForces>();
      var joints = new List<object>();
      // The target of name=value words; "point", "calculate" and "set" lines leave it unchanged,
      // so `set a=b` acts on the object made or selected by an earlier line.
      object last = null;
      // Holds the last added section when it is a custom section, and null otherwise; "point",
      // "segment" and "calculate" act on it.
      ISteelCustomSection custom = null;
      foreach (string raw in File.ReadAllLines(args[0]))
      {
        // Text after '#' is dropped and the rest is split on whitespace; blank lines are skipped.
        string[] w = raw.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) continue;
        string[] kv = w.Where(x => x.Contains("=")).ToArray();
        string[] pos = w.Where(x => !x.Contains("=")).ToArray();
        switch (w[0])
        {
          case "code":
            string[] codes = { "360-05", "360-10", "341-05" };
            if (!codes.Contains(pos[1]))
            {
              Console.Error.WriteLine("unknown code " + pos[1] + "; codes: " + string.Join(", ", codes) + ", each LRFD or ASD");
              return 1;
            }
            // With `code 360-10 LRFD`, the design code is parsed case-insensitively from
            // "eAISC_LRFD" and the 360-10 code object is returned for it.
            var dc = (EDesignCode)Enum.Parse(typeof(EDesignCode), "eAISC_" + pos[2], true);
            var design = new CAISCSteelDesign();
            code = pos[1] == "360-05" ? design.Get360_05Code(dc) : pos[1] == "360-10" ? (IAISCCode)design.Get360_10Code(dc) : design.Get341_05Code(dc);
            break;
          case "material": last = collection.Materials.Add(pos[1]); break;
          case "section":
            // With `section X name a b`, ISteelSections.AddXSection is called; its first parameter
            // receives the name and each later parameter the next word, converted to its type by
            // Parse.
            MethodInfo add = typeof(ISteelSections).GetMethod("Add" + pos[1] + "Section");
            ParameterInfo[] ps = add.GetParameters();
            last = add.Invoke(collection.Sections, ps.Select((p, i) => i == 0 ? pos[2] : Parse(p.ParameterType, pos[i + 2])).ToArray());
            custom = last as ISteelCustomSection;
            break;
          case "point": custom.AddPoint(Num(pos[1]), Num(pos[2])); break;
          // The two integers are indices into the custom section's points, so the points must
          // already have been added.
          case "segment": last = custom.AddSegment(custom.Points(int.Parse(pos[1])), custom.Points(int.Parse(pos[2])), Num(pos[3])); break;
          case "calculate": custom.CalculateProperties(); break;
          case "member":
          case "tapered":
            // With `member name section material`, the section and material are looked up by the
            // names given on earlier lines.
            ISteelSection section = collection.Sections.Get(pos[2]);
            ISteelMaterial material = collection.Materials.Get(pos[3]);
            IAISCDesignMember member =
              w[0] == "tapered" ? ((IAISC360_05Code)code).CreateTaperedMember((ISteelBuiltUpISection)section, material) :
              code is IAISC341_05Code c341 ? c341.CreateMember(section, material) :
              (IAISCDesignMember)((IAISC360_05Code)code).CreateMember(section, material);
            members.Add(new KeyValuePair<string, IAISCDesignMember>(pos[1], member));
            // Each member starts with an empty force set; later "force" lines add load cases to
            // the most recently declared member.
            forces[member] = new CAISCDesignForces();
            last = member;
            break;
          case "criteria": last = ((IAISC360DesignTaperedMember)members.Last().Value).TaperedDesignCriteria; break;
          case "force": last = forces[members.Last().Value].Add(); break;
          case "joint":
            // "-" marks an absent member; any other name selects the first member declared with
            // that name so far.
            IAISC341DesignMember M(string n) => n == "-" ? null : (IAISC341DesignMember)members.First(m => m.Key == n).Value;
            last = ((IAISC341_05Code)code).CreateJoint(M(pos[1]), M(pos[2]), M(pos[3]), M(pos[4]));
            joints.Add(last);
            // the joint's own forces are the first load case of each member joined there
            IForce F(string n) => n == "-" || forces[M(n)].Count == 0 ? null : forces[M(n)][0];
            var joint = (IAISCRigidFrameJoint)last;
            joint.BottomColumnForce = F(pos[1]); joint.TopColumnForce = F(pos[2]); joint.Beam1Force = F(pos[3]); joint.Beam2Force = F(pos[4]);
            break;
          case "set": break;
          default: Console.Error.WriteLine("unknown line: " + raw); return 2;
        }
        // Applied after the line's action, so properties reach the object just created or
        // selected.
        foreach (string a in kv) Set(last, a.Substring(0, a.IndexOf('=')), a.Substring(a.IndexOf('=') + 1));
      }

      foreach (var m in members)
      {
        var log = new CReportLog();
        // 341 members design through their own interface; all others are cast to the 360 member
        // interface.
        object results = m.Value is IAISC341DesignMember s341 ? (object)s341.Design(forces[m.Value], log)
                                                                : ((IAISC360DesignMember)m.Value).Design(forces[m.Value], log);
        Console.WriteLine("member {0}: {1} {2}, {3} load case(s)", m.Key, m.Value.Section.Shape, m.Value.Section.Name, forces[m.Value].Count);
        foreach (Type t in results.GetType().GetInterfaces().Where(t => t.Name.EndsWith("DesignResults")).Reverse())
          foreach (MethodInfo g in t.GetMethods().Where(g => g.Name.StartsWith("Get")))
          {
            // The argument array starts as nulls, and Invoke copies out and ref parameters back
            // into it, so each is printed as name=value.
            var values = new object[g.GetParameters().Length];
            g.Invoke(results, values);
            Console.WriteLine("  {0,-52} {1}", g.Name.Substring(3), string.Join("  ", g.GetParameters().Select((p, i) => p.Name + "=" + Show(values[i]))));
          }
      }
      // the joint reads each member's capacities under its first load case
      foreach (var m in members) if (forces[m.Value].Count > 0) m.Value.CurrentForce = forces[m.Value][0];
      // Joints are printed only after each member's CurrentForce has been set; IForce properties
      // are skipped, so only computed values appear.
      foreach (object j in joints)
      {
        Console.WriteLine("joint:");
        foreach (PropertyInfo p in j.GetType().GetInterfaces().SelectMany(t => t.GetProperties()).Where(p => p.CanRead && p.PropertyType != typeof(IForce)))
          Console.WriteLine("  {0,-52} {1}", p.Name, Show(p.GetValue(j)));
      }
      return 0;
    }

    static double Num(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }

    static object Parse(Type t, string s)
    {
      // Enums are matched case-insensitively and bools use bool.Parse; anything else is converted
      // with the invariant culture, so "2.5" becomes 2.5 as a double.
      if (t.IsEnum) return Enum.Parse(t, s, true);
      if (t == typeof(bool)) return bool.Parse(s);
      return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Doubles are printed with five significant digits, so 0.123456 prints as 0.12346.
    /// </summary>
    static string Show(object v) { return v is double d ? d.ToString("G5", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture); }

    /// <summary>Sets a property named in the input (a dotted name goes through get-only properties) on the object or one of its interfaces.</summary>
    static void Set(object o, string name, string value)
    {
      // With the name "A.B", property A is read from o and property B is then set on that result.
      string[] path = name.Split('.');
      for (int i = 0; i < path.Length; i++)
      {
        // The concrete type is searched first, then each interface, which also finds properties
        // that are implemented explicitly.
        PropertyInfo p = new[] { o.GetType() }.Concat(o.GetType().GetInterfaces()).Select(t => t.GetProperty(path[i]))
                                               .FirstOrDefault(x => x != null && (i < path.Length - 1 ? x.CanRead : x.CanWrite));
        // An unknown property stops the whole run with an exception.
        if (p == null) throw new ArgumentException("no property " + name + " on " + o.GetType().Name);
        if (i < path.Length - 1) o = p.GetValue(o); else p.SetValue(o, Parse(p.PropertyType, value));
      }
    }
  }
}
