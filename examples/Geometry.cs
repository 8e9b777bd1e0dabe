/*
 * Reads one geometry from an XML file after installing the geometry service for Api1, then reports
 * it. A 2D shape gets its surface count, area, centroid and second moments about both the origin
 * and its centroid. A curve gets its length. Either way the parsed object is written back with
 * ToXml.
 */
using System;
using System.IO;
using Bentley.Structural.Geometry;
using Bentley.Structural.GeometryApi1;

namespace Examples
{
  /// <summary>
  /// The geometry host: `geometry <file.xml>` reads a geometry written as XML, prints its kind, area,
  /// centroid and second moments, and writes it back as XML.
  /// </summary>
  internal static class Geometry
  {
    public static int Run(string[] args)
    {
      if (args.Length != 1)
      {
        Console.Error.WriteLine("usage: Examples geometry <file.xml>");
        return 2;
      }

      GeometryService.InstallForApi1();
      Geometric geometric = GeometryParser.ParseXml(File.ReadAllText(args[0]));
      if (geometric == null)
      {
        Console.Error.WriteLine("no geometry in " + args[0]);
        return 1;
      }

      Console.WriteLine("kind: " + geometric.GetType().Name);
      IShape2D shape = geometric as IShape2D;
      ICurve2D curve = geometric as ICurve2D;
      if (shape != null)
      {
        IShapeProperties2D p = shape.Properties();
        double cx = p.Centroid.X, cy = p.Centroid.Y;
        Console.WriteLine("surfaces: " + shape.SurfaceCount);
        Console.WriteLine("area: " + shape.Area().ToString("G10"));
        Console.WriteLine("centroid: (" + cx.ToString("G10") + ", " + cy.ToString("G10") + ")");
        Console.WriteLine("about the origin:   Ixx " + p.Ixx.ToString("G10") + "  Iyy " + p.Iyy.ToString("G10") + "  Ixy " + p.Ixy.ToString("G10"));
        // Parallel-axis shift, using Ixx - A·cy², Iyy - A·cx² and Ixy - A·cx·cy. For a 2×2 square
        // with centroid (1, 1), the origin Ixx is 16/3, and 16/3 - 4·1² gives 4/3, which is
        // b·h³/12.
        Console.WriteLine("about the centroid: Ixx " + (p.Ixx - p.Area * cy * cy).ToString("G10")
          + "  Iyy " + (p.Iyy - p.Area * cx * cx).ToString("G10") + "  Ixy " + (p.Ixy - p.Area * cx * cy).ToString("G10"));
      }
      else if (curve != null)
      {
        Console.WriteLine("length: " + curve.Length().ToString("G10"));
      }
      Console.WriteLine("xml: " + geometric.ToXml(10));
      return 0;
    }
  }
}
