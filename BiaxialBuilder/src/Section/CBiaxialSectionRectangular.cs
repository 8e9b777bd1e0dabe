/*
 * Immutable description of a rectangular section: its height, width, free cover and the two counts
 * NH and NW, with Rectangular passed to the base as its shape. The constructor stores each value
 * exactly as given, with no range checks. Zero or negative inputs therefore reach whatever reads
 * these properties.
 */
namespace BiaxialInteraction.Section
{
  /// <summary>
  /// Rectangular section with bars along the height and the width.
  /// </summary>
  internal class CBiaxialSectionRectangular : CBiaxialSection, IBiaxialSectionRectangular, IBiaxialSection
  {
    private readonly double mHeight;
    private readonly double mWidth;
    private readonly double mFreeCover;
    private readonly int mNH;
    private readonly int mNW;

    public CBiaxialSectionRectangular(double Height, double Width, double FreeCover, int NH, int NW) : base(EShape.Rectangular)
    {
      mHeight = Height;
      mWidth = Width;
      mFreeCover = FreeCover;
      mNH = NH;
      mNW = NW;
    }

    public double Height
    {
      get { return mHeight; }
    }

    public double Width
    {
      get { return mWidth; }
    }

    public double FreeCover
    {
      get { return mFreeCover; }
    }

    public int NH
    {
      get { return mNH; }
    }

    public int NW
    {
      get { return mNW; }
    }
  }
}
