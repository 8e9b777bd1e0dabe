/*
 * This is the base concrete model: it stores a limit strain and fc, both given as positive values,
 * and subclasses define the stress-strain curve in GetStress. EpsilonLimit defaults to the stored
 * strain, but subclasses may override it, whereas Epsilon always returns the stored value.
 */
namespace BiaxialInteraction.Materials
{
	internal abstract class CConcreteMaterial
		: IConcreteMaterial
	{
		#region Private Fields

		double mEpsilon;
		double mfc;

		#endregion

		#region Internal Members

		#region Constructors

		/// <param name="Epsilon">As a positive value</param>
		/// <param name="fc">As a positive value</param>
		public CConcreteMaterial(double Epsilon, double fc)
		{
			mEpsilon = Epsilon;
			mfc = fc;
		}

		#endregion

		#region Methods

		public abstract double GetStress(double Strain);

		#endregion

		#region Properties
		#region Virtual

		public virtual double EpsilonLimit
		{
			get { return (mEpsilon); }
		}

		#endregion

		public double Epsilon
		{
			get { return (mEpsilon); }
		}
		public double fc
		{
			get { return (mfc); }
		}

		#endregion

		#endregion
	}
}
