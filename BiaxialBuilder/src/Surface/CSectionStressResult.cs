/*
 * Describes a section's strain state for one neutral axis, given by its depth and angle, together
 * with the force, section and materials it belongs to. StressedCurves cuts the outline on first
 * read. It turns the shared section object so the axis lies horizontal, clips it, then turns both
 * the clip and the section back. GetPointStrain gives the strain at any point as a linear function
 * of its distance across the neutral axis.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Section;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Surface
{
  /// <summary>
  /// Stress state of a section for a given neutral axis.
  /// </summary>
  internal class CSectionStressResult : IStressedSection
  {
    private readonly double mEpsilon;
    private readonly double mNeutralAxisDepth;
    private readonly double mNeutralAxisAngle;
    private readonly double mMaxY;
    private readonly IForceData mForceData;
    private readonly IBiaxialSection mSection;
    private readonly ISteelMaterial mSteelMaterial;
    private readonly IConcreteMaterial mConcreteMaterial;
    private ICurves mStressedCurves;

    public CSectionStressResult(double Epsilon, double NeutralAxisDepth, double NeutralAxisAngle, double MaxY, IForceData ForceData, IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial)
    {
      mEpsilon = Epsilon;
      mNeutralAxisDepth = NeutralAxisDepth;
      mNeutralAxisAngle = NeutralAxisAngle;
      mMaxY = MaxY;
      mForceData = ForceData;
      mSection = Section;
      mSteelMaterial = SteelMaterial;
      mConcreteMaterial = ConcreteMaterial;
    }

    /// <summary>
    /// The clipped curves are built once and cached. If building throws, the field stays null and
    /// the next read tries again.
    /// </summary>
    private void CalculateStressedCurves()
    {
      if (mStressedCurves != null)
      {
        return;
      }
      mSection.Rotate(mNeutralAxisAngle);
      try
      {
        // Keeps the part within the neutral-axis depth of the top in the rotated frame; MaxY 300
        // and depth 120 cut at 180.
        mStressedCurves = mSection.Curves.CalculateTop(mSection.Curves.MaxY - mNeutralAxisDepth);
        mStressedCurves.Rotate(-mNeutralAxisAngle);
      }
      finally
      {
        // Runs even when clipping throws, so the shared section is turned back in every case.
        mSection.Rotate(-mNeutralAxisAngle);
      }
    }

    public double Epsilon
    {
      get { return mEpsilon; }
    }

    public double NeutralAxisDepth
    {
      get { return mNeutralAxisDepth; }
    }

    public double NeutralAxisAngle
    {
      get { return mNeutralAxisAngle; }
    }

    public IForceData ForceData
    {
      get { return mForceData; }
    }

    public IBiaxialSection Section
    {
      get { return mSection; }
    }

    public ISteelMaterial SteelMaterial
    {
      get { return mSteelMaterial; }
    }

    public IConcreteMaterial ConcreteMaterial
    {
      get { return mConcreteMaterial; }
    }

    public ICurves StressedCurves
    {
      get
      {
        CalculateStressedCurves();
        return mStressedCurves;
      }
    }

    /// <summary>
    /// Gets the strain at a point of the section.
    /// </summary>
    public double GetPointStrain(double X, double Y)
    {
      xyz point = new xyz(X, Y).RotatedAboutZ(mNeutralAxisAngle);
      // Strain equals Epsilon at the top and zero on the axis. Epsilon 0.003, MaxY 250 and depth
      // 100 give 0.003 at y 250, 0 at y 150 and −0.003 at y 50. MaxY is the constructor's value,
      // and a zero depth divides by zero.
      return mEpsilon * (point.y - mMaxY + mNeutralAxisDepth) / mNeutralAxisDepth;
    }
  }
}
