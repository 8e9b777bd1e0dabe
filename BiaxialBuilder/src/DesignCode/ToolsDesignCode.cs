/*
 * Builds the standard rebar catalogues. Each method fills a new CBars with an integer index, a
 * label, a diameter and an area for every size. The nominal inch or millimetre figures are
 * multiplied by the UnitConversions factors, so the lists hold internal units. Every call returns
 * a fresh list, so changing one list leaves the others as they were.
 */
using BiaxialInteraction.Section;

namespace BiaxialInteraction.DesignCode
{
  /// <summary>
  /// Rebar catalogues of the design codes.
  /// </summary>
  internal static class ToolsDesignCode
  {
    /// <summary>
    /// Eleven US sizes indexed 1 to 11, with diameters in inches and areas in square inches. The
    /// areas are rounded circle areas: #9 with 1.128 in gives π·1.128²/4 ≈ 0.999, stored as 1.0.
    /// </summary>
    public static IBars CreateBarsUSImperial()
    {
      CBars bars = new CBars();
      // Each Add takes the index, the label, the length-scaled diameter and the area-scaled
      // section. Up to #8 the #N label equals the diameter in eighths of an inch, so #5 is 0.625
      // in.
      bars.Add(1, "#3", 0.375 * UnitConversions.Length.In, 0.11 * UnitConversions.Length.In2);
      bars.Add(2, "#4", 0.5 * UnitConversions.Length.In, 0.2 * UnitConversions.Length.In2);
      bars.Add(3, "#5", 0.625 * UnitConversions.Length.In, 0.31 * UnitConversions.Length.In2);
      bars.Add(4, "#6", 0.75 * UnitConversions.Length.In, 0.44 * UnitConversions.Length.In2);
      bars.Add(5, "#7", 0.875 * UnitConversions.Length.In, 0.6 * UnitConversions.Length.In2);
      bars.Add(6, "#8", 1.0 * UnitConversions.Length.In, 0.79 * UnitConversions.Length.In2);
      bars.Add(7, "#9", 1.128 * UnitConversions.Length.In, 1.0 * UnitConversions.Length.In2);
      bars.Add(8, "#10", 1.27 * UnitConversions.Length.In, 1.27 * UnitConversions.Length.In2);
      bars.Add(9, "#11", 1.41 * UnitConversions.Length.In, 1.56 * UnitConversions.Length.In2);
      bars.Add(10, "#14", 1.693 * UnitConversions.Length.In, 2.25 * UnitConversions.Length.In2);
      bars.Add(11, "#18", 2.257 * UnitConversions.Length.In, 4.0 * UnitConversions.Length.In2);
      return bars;
    }

    /// <summary>
    /// Twelve metric sizes indexed from 0, with diameters in mm and areas in mm². A 12 mm bar gives
    /// π·144/4 ≈ 113.1, stored as 113.0.
    /// </summary>
    public static IBars CreateBarsEuropean()
    {
      CBars bars = new CBars();
      bars.Add(0, "6", 6.0 * UnitConversions.Length.mm, 28.3 * UnitConversions.Length.mm2);
      bars.Add(1, "8", 8.0 * UnitConversions.Length.mm, 50.3 * UnitConversions.Length.mm2);
      bars.Add(2, "10", 10.0 * UnitConversions.Length.mm, 78.5 * UnitConversions.Length.mm2);
      bars.Add(3, "12", 12.0 * UnitConversions.Length.mm, 113.0 * UnitConversions.Length.mm2);
      bars.Add(4, "14", 14.0 * UnitConversions.Length.mm, 154.0 * UnitConversions.Length.mm2);
      bars.Add(5, "16", 16.0 * UnitConversions.Length.mm, 201.0 * UnitConversions.Length.mm2);
      bars.Add(6, "20", 20.0 * UnitConversions.Length.mm, 314.0 * UnitConversions.Length.mm2);
      bars.Add(7, "25", 25.0 * UnitConversions.Length.mm, 491.0 * UnitConversions.Length.mm2);
      bars.Add(8, "28", 28.0 * UnitConversions.Length.mm, 616.0 * UnitConversions.Length.mm2);
      bars.Add(9, "32", 32.0 * UnitConversions.Length.mm, 804.0 * UnitConversions.Length.mm2);
      bars.Add(10, "40", 40.0 * UnitConversions.Length.mm, 1257.0 * UnitConversions.Length.mm2);
      bars.Add(11, "50", 50.0 * UnitConversions.Length.mm, 1963.0 * UnitConversions.Length.mm2);
      return bars;
    }

    /// <summary>
    /// The same twelve sizes and areas as CreateBarsEuropean, but indexed from 1. One index
    /// therefore names different bars in the two lists: index 1 is 6 mm here and 8 mm there.
    /// </summary>
    public static IBars CreateBarsAustralian()
    {
      CBars bars = new CBars();
      bars.Add(1, "6", 6.0 * UnitConversions.Length.mm, 28.3 * UnitConversions.Length.mm2);
      bars.Add(2, "8", 8.0 * UnitConversions.Length.mm, 50.3 * UnitConversions.Length.mm2);
      bars.Add(3, "10", 10.0 * UnitConversions.Length.mm, 78.5 * UnitConversions.Length.mm2);
      bars.Add(4, "12", 12.0 * UnitConversions.Length.mm, 113.0 * UnitConversions.Length.mm2);
      bars.Add(5, "14", 14.0 * UnitConversions.Length.mm, 154.0 * UnitConversions.Length.mm2);
      bars.Add(6, "16", 16.0 * UnitConversions.Length.mm, 201.0 * UnitConversions.Length.mm2);
      bars.Add(7, "20", 20.0 * UnitConversions.Length.mm, 314.0 * UnitConversions.Length.mm2);
      bars.Add(8, "25", 25.0 * UnitConversions.Length.mm, 491.0 * UnitConversions.Length.mm2);
      bars.Add(9, "28", 28.0 * UnitConversions.Length.mm, 616.0 * UnitConversions.Length.mm2);
      bars.Add(10, "32", 32.0 * UnitConversions.Length.mm, 804.0 * UnitConversions.Length.mm2);
      bars.Add(11, "40", 40.0 * UnitConversions.Length.mm, 1257.0 * UnitConversions.Length.mm2);
      bars.Add(12, "50", 50.0 * UnitConversions.Length.mm, 1963.0 * UnitConversions.Length.mm2);
      return bars;
    }
  }
}
