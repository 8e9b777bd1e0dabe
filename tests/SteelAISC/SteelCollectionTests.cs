/*
 * Checks the steel section and material catalogue. Names are looked up without regard to case, and
 * an unknown name gives null. Custom thin-walled outlines, built from points and thick segments,
 * get their properties computed against hand-worked figures.
 */
using System;
using SteelCollection;
using Xunit;

namespace Tests.SteelAISC
{
  /// <summary>The section and material catalogue the AISC checks read.</summary>
  public class SteelCollectionTests
  {
    [Fact]
    public void LooksUpByNameIgnoringCaseAndComputesACustomSection()
    {
      // Materials and sections share one collection, so lookups further down find the entries
      // added here.
      var c = new CSteelCollection();
      ISteelMaterial a992 = c.Materials.Add("A992");
      c.Sections.AddISection("W14X90", 14.0, 14.5, 0.44, 0.71, 1.31, 1.06);
      // centre-line I 300 x 150 x 8 x 12 (mm)
      ISteelCustomSection s = c.Sections.AddCustomSection("Welded I", false, ESectionType.eOpenThinWalled);
      IPoint t1 = s.AddPoint(-75, 144), t = s.AddPoint(0, 144), t2 = s.AddPoint(75, 144);
      IPoint b1 = s.AddPoint(-75, -144), b = s.AddPoint(0, -144), b2 = s.AddPoint(75, -144);
      // The web is split at t and b so that both flanges and the web meet at shared points.
      s.AddSegment(t1, t, 12); s.AddSegment(t, t2, 12); s.AddSegment(t, b, 8);
      s.AddSegment(b1, b, 12); s.AddSegment(b, b2, 12);
      // Area 2 x 150 x 12 + 288 x 8 = 5904. The flanges give 3600 x 144^2 + 2 x 150 x 12^3 / 12 =
      // 74692800 and the web gives 8 x 288^3 / 12 = 15925248, so Irr = 90618048.
      s.CalculateProperties();

      // A lowercase name must return the very instance that was added.
      Assert.Same(a992, c.Materials.Get("a992"));
      Assert.Null(c.Materials.Get("A36"));
      Assert.Equal(ESteelSectionShape.eI, c.Sections.Get("w14x90").Shape);
      Assert.Same(s, c.Sections.Get("WELDED I"));
      Assert.Equal(5904, s.Area, 6);
      Assert.Equal(90618048, s.Irr, 0);
      Assert.Equal(0, s.Rgc, 6);
    }

    [Fact]
    public void ClosedCellAwayFromTheOriginTakesTheBredtTorsionConstant()
    {
      // mid-line box 100 x 200, t = 10, drawn away from the origin with its sides left to right and upwards
      ISteelCustomSection s = new CSteelCollection().Sections.AddCustomSection("Box", false, ESectionType.eClosedThinWalled);
      IPoint p0 = s.AddPoint(50, 0), p1 = s.AddPoint(150, 0), p2 = s.AddPoint(150, 200), p3 = s.AddPoint(50, 200);
      // The top side runs p3 to p2, so the segments do not form a head-to-tail loop, and the
      // enclosed area must not depend on the order they are drawn in.
      s.AddSegment(p0, p1, 10).Closed = true; s.AddSegment(p3, p2, 10).Closed = true;
      s.AddSegment(p0, p3, 10).Closed = true; s.AddSegment(p1, p2, 10).Closed = true;
      // L / t sums to (100 + 100 + 200 + 200) / 10 = 60 and A = 20000, so J = 4 x 20000^2 / 60,
      // about 26666667.
      s.CalculateProperties();
      // J = 4 A^2 / sum(L / t)
      Assert.Equal(4 * Math.Pow(100 * 200, 2) / 60, s.J, 3);
    }
  }
}
