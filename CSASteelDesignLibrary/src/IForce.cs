/*
 * Carries one set of member actions for the design checks, tagged by LoadType as factored or
 * service. Many values come in pairs with r and t suffixes. The omega and Mser values are
 * nullable, so null marks a value that was never set.
 */
using MathExtensions;
using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.Member;

namespace CSASteelDesignLibrary
{
	public interface IForce : IForceBase
	{
		#region properties

		EForceType LoadType { get; set; }

		/// <summary>
		/// Ma, Mb, Mc and Mmax match the moment inputs of Omega2 in the design code.
		/// </summary>
		double Ma { get; set; }

		double Mb { get; set; }

		double Mc { get; set; }

		double Mmax { get; set; }

		double M1r { get; set; }

		double M2r { get; set; }

		double M1t { get; set; }

		double M2t { get; set; }

		ETransverseLoad TransverseLoadr { get; set; }

		ETransverseLoad TransverseLoadt { get; set; }

		double Mfgr { get; set; }

		double Mftr { get; set; }

		double Mfgt { get; set; }

		double Mftt { get; set; }

		/// <summary>
		/// SumCf, SumVfr/SumVft and Deltafr/Deltaft match the SumCf, SumVf and Deltaf inputs of U2
		/// in the design code.
		/// </summary>
		double SumCf { get; set; }

		double SumVfr { get; set; }

		double SumVft { get; set; }

		double Deltafr { get; set; }

		double Deltaft { get; set; }

		double? omega2 { get; set; }

		double? omega3 { get; set; }

		double? omega1r { get; set; }

		double? omega1t { get; set; }

		/// <summary>
		/// This member is read-only, so it is derived by the implementation rather than set by
		/// callers.
		/// </summary>
		bool IsSingleCurvature { get; }

		double? Mserr { get; set; }

		double? Msert { get; set; }

		#endregion
	}
}
