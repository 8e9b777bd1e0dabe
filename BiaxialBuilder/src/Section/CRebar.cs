/*
 * A rebar is one bar definition placed at a point. Its Area reads the bar's area live, and a
 * rotation replaces the point with a rotated copy about the origin.
 */
using MathExtensions;
using XYZ = MathExtensions.XYZ;

namespace BiaxialInteraction.Section
{
	internal class CRebar
		: IRebar
	{
		#region Private Fields

		IBar mBar;

		XYZ.xyz mPoint;

		#endregion

		#region Internal Members

		#region Constructors

		public CRebar(IBar Bar, double X, double Y)
		{
			mBar = Bar;
            mPoint = new XYZ.xyz(X, Y);
		}

		#endregion

		#region Methods

		public void Rotate(double CosA, double SinA)
		{
			mPoint = mPoint.RotatedAboutZ(CosA, SinA);
		}
		
		#endregion

		#region Properties

		public double Area
		{
			get { return (mBar.Area); }
		}
		public XYZ.xyz Point
		{
			get { return mPoint; }
			set { mPoint = value; }
		}
		public double X
		{
			get { return (mPoint.x); }
		}
		public double Y
		{
			get { return (mPoint.y); }
		}
		public IBar Bar
		{
			get { return mBar; }
			// Setting Bar or Point directly does not clear the cached area, centroid or limits of
			// any CRebars holding this rebar, because only CRebars' own methods reset those
			// caches.
			set { mBar = value; }
		}
		
		#endregion

		#endregion
	}
}
