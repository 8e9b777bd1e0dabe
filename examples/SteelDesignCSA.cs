/*
 * Reads a keyword-per-line file that can describe several members in turn. Each `design` line
 * builds a fresh CSA S16-09 code object, material, force set and member from the lines seen so
 * far, designs that member and prints it through Print. A `section` line starts a new member by
 * clearing its criteria and forces. Units, the seismic flag, material, fy and length carry over
 * from one member to the next. It reuses Number, Assign and CheckName from the other part of this
 * partial class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using WrapperCSASteelDesign;
using WrapperSteelSections;

namespace Examples
{
  internal static partial class SteelDesign
  {
    /// <summary>
    /// CSA S16-09: reads members from a plain input file (format in the README), designs each at its
    /// `design` line through the WrapperCSASteelDesign COM classes and prints the governing check of
    /// each load case, its references and the warnings.
    /// </summary>
    static int CSA(string[] args)
    {
      if (args.Length < 1)
      {
        Console.Error.WriteLine("usage: Examples steel csa <input file>");
        return 2;
      }
      var design = new CSASteelDesign();
      // Holds the raw words of the `material` line, so a new material is built from them at every
      // `design`.
      string[] material = null;
      // Yield strengths applied to Fy rows 0, 1, … of each new material, in the order they are
      // listed.
      double[] fy = null;
      ISection section = null;
      double length = 0;
      var criteria = new List<string>();
      var seismicCriteria = new List<string>();
      // Force lines are kept as raw words and turned into force objects only when a `design` line
      // creates the code object.
      var forces = new List<string[]>();
      foreach (string line in File.ReadAllLines(args[0]))
      {
        string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) continue;
        switch (w[0])
        {
          case "units": design.Configuration.CurrentUnits = (UnitConversions.EUnits)Enum.Parse(typeof(UnitConversions.EUnits), w[1]); break;
          case "seismic": design.Configuration.IncludeSeismicDesign = bool.Parse(w[1]); break;
          case "material": material = w; break;
          case "fy": fy = w.Skip(1).Select(Number).ToArray(); break;
          case "section":
            object[] arguments = new object[] { w[2] }.Concat(w.Skip(3).Select(v => (object)Number(v))).ToArray();
            section = (ISection)typeof(Sections).GetMethod("Create" + w[1]).Invoke(new Sections(), arguments);
            // Criteria and force lines written before a `section` line are discarded here, so they
            // must follow the section they belong to.
            criteria.Clear(); seismicCriteria.Clear(); forces.Clear();
            break;
          case "properties": Assign(section, w.Skip(1)); break;
          case "length": length = Number(w[1]); break;
          case "criteria": criteria.AddRange(w.Skip(1)); break;
          case "seismic-criteria": seismicCriteria.AddRange(w.Skip(1)); break;
          case "force": forces.Add(w); break;
          case "design":
            // The code object reads IncludeSeismicDesign when it is created, so each design makes its own.
            ICSA_S16_09Code code = design.CreateCSA_S16_09Code();
            // A `design` line needs earlier `material`, `fy` and `section` lines; otherwise
            // material or fy is null and this throws NullReferenceException.
            WrapperCSASteelDesign.IMaterial m = code.CreateMaterial(material[1]);
            Assign(m, material.Skip(2));
            for (int i = 0; i < fy.Length; i++) m.Fy[i] = fy[i];
            IForces f = code.CreateForces();
            foreach (string[] force in forces) Assign(f.Add(int.Parse(force[1])), force.Skip(2));
            IMemberDesign09 member = code.CreateMember(section, m, length);
            Assign(member.Criteria, criteria);
            // Seismic criteria are set on the nested SeismicDesignCriteria object, apart from the
            // ordinary criteria.
            Assign(member.Criteria.SeismicDesignCriteria, seismicCriteria);
            Print(design, section, length, member.Design(f));
            break;
          default: throw new InvalidDataException("unknown line: " + line);
        }
      }
      return 0;
    }

    /// <summary>
    /// Prints one designed member: the section, length, units and seismic flag, then one line per
    /// load case, then the governing case and the warnings, with the same layout as AS4100 but
    /// indented.
    /// </summary>
    static void Print(CSASteelDesign design, ISection section, double length, IMemberDesignResults09 results)
    {
      Console.WriteLine("CSA S16-09, {0} {1}, length {2}, units {3}, seismic design {4}", section.Shape, section.Name, length,
        design.Configuration.CurrentUnits, design.Configuration.IncludeSeismicDesign ? "on" : "off");
      for (int i = 0; i < results.Forces.Count; i++)
      {
        WrapperSteelDesign.ICapacityList governing = results.CriticalPerForce[i];
        if (governing == null)
        {
          Console.WriteLine("  load case {0}: no check applies", results.Forces[i].UID);
          continue;
        }
        WrapperSteelDesign.ICapacity capacity = governing[i];
        Console.WriteLine("  load case {0}: {1} ratio {2:0.000} (demand {3:G5}, capacity {4:G5}) {5}", results.Forces[i].UID, CheckName(results, governing),
          capacity.Ratio, capacity.Demand, capacity.Value, capacity.References.ToTextSeparatedByComma());
        // Every IIntermediateResultList on the seismic results is read at index i, null entries
        // are skipped, and the rest print as "Name value" with four significant digits.
        if (design.Configuration.IncludeSeismicDesign)
          Console.WriteLine("    seismic: {0}", string.Join(", ", typeof(ISeismicDesignIntermediateResults09).GetProperties()
            .Where(p => p.PropertyType == typeof(WrapperSteelDesign.IIntermediateResultList))
            .Select(p => new { p.Name, Result = ((WrapperSteelDesign.IIntermediateResultList)p.GetValue(results.SeismicDesignIntermediateResults))[i] })
            .Where(r => r.Result != null).Select(r => string.Format("{0} {1:G4}", r.Name, r.Result.Value))));
      }
      WrapperSteelDesign.ICapacityList critical = results.Critical;
      // A negative CriticalForce means no load case governs this member, and the summary line is
      // left out.
      if (critical != null && critical.CriticalForce >= 0)
        Console.WriteLine("  governing: load case {0}, {1} ratio {2:0.000}", results.Forces[critical.CriticalForce].UID, CheckName(results, critical), critical[critical.CriticalForce].Ratio);
      for (int i = 0; i < results.Warnings.Count; i++)
        Console.WriteLine("  warning {0}: {1}", results.Warnings[i], (EWarningsConstants09)results.Warnings[i]);
    }
  }
}
