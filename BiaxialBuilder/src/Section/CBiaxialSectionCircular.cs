/*
 * Immutable description of a circular section: its diameter, free cover and bar count, with
 * Circular passed to the base as its shape. The constructor stores each value as given, without
 * range checks, and each property returns its field.
 */
namespace BiaxialInteraction.Section
{
  /// <summary>
  /// Circular section with bars around the perimeter.
  /// </summary>
  internal class CBiaxialSectionCircular : CBiaxialSection, IBiaxialSectionCircular, IBiaxialSection
  {
    private readonly double mDiameter;
    private readonly double mFreeCover;
    private readonly int mBarNumber;

    public CBiaxialSectionCircular(double Diameter, double FreeCover, int BarNumber) : base(EShape.Circular)
    {
      mDiameter = Diameter;
      mFreeCover = FreeCover;
      mBarNumber = BarNumber;
    }

    public double Diameter
    {
      get { return mDiameter; }
    }

    public double FreeCover
    {
      get { return mFreeCover; }
    }

    public int BarNumber
    {
      get { return mBarNumber; }
    }
  }
}
