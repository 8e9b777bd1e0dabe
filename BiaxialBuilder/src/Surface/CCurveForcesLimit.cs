/*
 * This is a read-only view over an array of force limits that exposes only Count and an indexer.
 * It keeps the array reference it was given, so later changes to that array show through.
 */
using System;

namespace BiaxialInteraction.Surface
{
	internal class CCurveForcesLimit
		: ICurveForcesLimit
	{
		#region Private Fields

		readonly IForceLimit[] mCurve;

		#endregion

		#region Internal Members

		#region Constructors

		public CCurveForcesLimit(IForceLimit[] Curve)
		{
			mCurve = Curve;
		}

		#endregion

		#region Properties

		public int Count
		{
			get { return (mCurve.Length); }
		}
		public IForceLimit this[int Index]
		{
			get { return (mCurve[Index]); }
		}

		#endregion

		#endregion
	}
}
