using WrapperSteelSections;
using Xunit;

namespace Tests.SteelSections
{
  public class SectionsTests
  {
    [Fact]
    public void CustomIGetsItsPropertiesThroughTheComWrapper()
    {
      ISectionCustom section = new CustomSections().CreateSectionI("I300", 300, 150, 8, 12);
      section.CalculateProperties();
      // centre-line dimensions: flanges 2 x 150 x 12, web 288 x 8
      Assert.Equal(5904, section.Area, 6);
      Assert.Equal(90618048, section.Irr, 0);
      Assert.Equal(2 * 12.0 * 150 * 150 * 150 / 12 + 288 * 8.0 * 8 * 8 / 12, section.Itt, 0);
      Assert.Equal(2 * 150 * 12 * 144.0 + 8 * 144.0 * 144, section.Zrr, 0);
      Assert.Equal((2 * 150 * 12.0 * 12 * 12 + 288 * 8.0 * 8 * 8) / 3, section.J, 0);
      // doubly symmetric: the shear centre is the centroid, Cw = I of the flanges x h^2 / 4
      Assert.Equal(1, section.Cw / (2 * 12.0 * 150 * 150 * 150 / 12 * 288 * 288 / 4), 9);
    }

    [Fact]
    public void HaunchedIIsSymmetricAboutItsWebsOfTheirOwnThickness()
    {
      ISectionCustom section = new CustomSections().CreateBuiltUpHaunchedI("H", 400, 300, 8, 6, 200, 300, 12, 10);
      section.CalculateProperties();
      // top flange, web 8 down to the middle flange, middle and haunch flanges, haunch web 6
      Assert.Equal(200 * 12 + (400 - 12) * 8 + 2 * 300 * 10 + 300 * 6, section.Area, 6);
      Assert.Equal(0, section.Rgc, 6);
    }

    [Fact]
    public void SolidSectionIsIntegratedOverItsArea()
    {
      ISectionCustom section = new CustomSections().CreateRectSolid("R", 100, 200);
      section.CalculateBasicProperties();
      Assert.Equal(20000, section.Area, 6);
      Assert.Equal(100 * 200.0 * 200 * 200 / 12, section.Irr, 0);
      Assert.Equal(100 * 200.0 * 200 / 4, section.Zrr, 0);
      Assert.Equal(100 * 200.0 * 200 / 6, section.SrrPos, 0);
    }

    [Fact]
    public void CustomOutlineFromPointsAndSegments()
    {
      // an unequal angle drawn by the host, legs 100 and 60, 10 thick along the centre line
      ISectionCustom angle = new CustomSections().CreateCustom("L", false, ESectionType.eOpenThinWalled);
      IPoint corner = angle.AddPoint(0, 0);
      angle.AddSegment(corner, angle.AddPoint(0, 100), 10);
      angle.AddSegment(corner, angle.AddPoint(60, 0), 10);
      angle.CalculateProperties();
      Assert.Equal(1600, angle.Area, 6);
      // centroid at (11.25, 31.25) from the corner
      Assert.Equal(10 * 100.0 * 100 * 100 / 12 + 1000 * 18.75 * 18.75 + 60 * 10.0 * 10 * 10 / 12 + 600 * 31.25 * 31.25, angle.Irr, 3);
      Assert.Equal(100 * 10.0 * 10 * 10 / 12 + 1000 * 11.25 * 11.25 + 10 * 60.0 * 60 * 60 / 12 + 600 * 18.75 * 18.75, angle.Itt, 3);
      Assert.Equal(1000 * -11.25 * 18.75 + 600 * 18.75 * -31.25, angle.Irt, 3);
      Assert.Equal(angle.Irr + angle.Itt, angle.IrrP + angle.IttP, 3);
    }

    [Fact]
    public void ClosedCellAwayFromTheOriginEnclosesItsOwnArea()
    {
      // a 100 x 100 centre-line cell, 10 thick, whose corners all lie away from the origin
      ISectionCustom box = new CustomSections().CreateCustom("B", false, ESectionType.eClosedThinWalled);
      IPoint[] p = { box.AddPoint(100, 100), box.AddPoint(200, 100), box.AddPoint(200, 200), box.AddPoint(100, 200) };
      for (int i = 0; i < 4; i++)
        box.AddSegment(p[i], p[(i + 1) % 4], 10).Closed = true;
      box.CalculateProperties();
      // Bredt: 4 A^2 / sum(L / t)
      Assert.Equal(4 * 10000.0 * 10000 / (400 / 10.0), box.J, 3);
    }

    [Fact]
    public void TypeCastingFindsTheWrapperInterfaceOfALibrarySection()
    {
      ISection tee = new Sections().CreateT("T", 200, 150, 8, 12, 0, 0);
      var casting = new TypeCasting();
      Assert.True(casting.Is(tee, typeof(ISectionT).GUID));
      Assert.False(casting.Is(tee, typeof(ISectionL).GUID));
      Assert.IsAssignableFrom<ISectionT>(casting.As(tee, typeof(ISectionT).GUID));
    }
  }
}
