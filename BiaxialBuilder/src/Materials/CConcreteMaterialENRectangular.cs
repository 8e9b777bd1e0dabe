namespace BiaxialInteraction.Materials
{
  /// <summary>
  /// Concrete with the rectangular stress block of EN 1992.
  /// </summary>
  internal class CConcreteMaterialENRectangular : CConcreteMaterial
  {
    private readonly double mAlphaCC;
    private readonly double mGammaC;
    private readonly double mLambda;
    private readonly double mEta;
    private readonly double mFcd;

    public CConcreteMaterialENRectangular(double Ecu3, double fc, double alphacc, double gammac) : base(Ecu3, fc)
    {
      mAlphaCC = alphacc;
      mGammaC = gammac;
      double fcMPa = fc / UnitConversions.Stress.MPa;
      // Example: fc = 60 MPa gives lambda = 0.8 - 10/400 = 0.775 and eta = 1 - 10/200 = 0.95. Up
      // to 50 MPa the values are 0.8 and 1.0.
      mLambda = fcMPa <= 50.0 ? 0.8 : 0.8 - (fcMPa - 50.0) / 400.0;
      mEta = fcMPa <= 50.0 ? 1.0 : 1.0 - (fcMPa - 50.0) / 200.0;
      mFcd = mAlphaCC * fc / mGammaC;
    }

    /// <summary>
    /// Calculates the uniaxial stress for a given concrete strain.
    /// </summary>
    public override double GetStress(double Strain)
    {
      // Strain below (1 - lambda) times Epsilon carries no stress. With linear strain, this leaves
      // a block covering lambda of the compressed depth.
      if (Strain < (1.0 - mLambda) * Epsilon)
      {
        return 0.0;
      }
      return mEta * mFcd;
    }
  }
}
