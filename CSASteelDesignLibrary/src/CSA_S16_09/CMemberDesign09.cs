/*
 * Designs one CSA S16-09 member against a set of forces. Its overrides give the base CMemberDesign
 * a results holder for a forces set and, for a single force, a list of designers. The
 * combined-forces designer takes the five single-action designers, and the seismic designer takes
 * the bending designer, so they draw on that shared work.
 */
using System.Collections.Generic;

using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.Designer;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;

namespace CSASteelDesignLibrary.CSA_S16_09
{
	/// <summary>
	/// Represents the CSA design of a steel member.
	/// </summary>
	internal class CMemberDesign09 : CMemberDesign<CMember09, IMemberDesignCriteria09, IForce, IForces, IMemberDesignResults09>, IMemberDesign09
	{
		#region Fields
		private readonly IDesignCode09 mDesignCode;
		private readonly IResultCalculator mResultCalculator;
		private readonly CMember09 mMember;
		/// <summary>
		/// Set only in the constructor; it decides whether the seismic designer joins the list.
		/// </summary>
		private bool mIncludeSeismicDesign;
		#endregion

		#region Protected Methods

		protected override IMemberDesignResults09 CreateResults(IForces Forces)
		{ return new CMemberDesignResults09(Forces); }

		protected override void CreateDesigners(List<CDesigner<CMember09, IForce, IMemberDesignResults09>> Designers, IForce Force)
		{
			// Every designer gets the same design code, result calculator, member and force, so
			// all checks for one force see the same inputs.
			CDesignerAxialCompression09 DesignerAxialCompression = new CDesignerAxialCompression09(mDesignCode, mResultCalculator, mMember, Force);
			CDesignerAxialTension09 DesignerAxialTension = new CDesignerAxialTension09(mDesignCode, mResultCalculator, mMember, Force);
			CDesignerBending09 DesignerBending = new CDesignerBending09(mDesignCode, mResultCalculator, mMember, Force);
			CDesignerShear09 DesignerShear = new CDesignerShear09(mDesignCode, mResultCalculator, mMember, Force);
			CDesignerStability09 DesignerStability = new CDesignerStability09(mDesignCode, mResultCalculator, mMember, Force);
			// Takes the tension, compression, bending, shear and stability designers made just
			// above, so those must be built before it.
			CDesignerCombinedForces09 DesignerCombinedForces = new CDesignerCombinedForces09(mDesignCode, mResultCalculator,
				mMember, Force, DesignerAxialTension, DesignerAxialCompression, DesignerBending, DesignerShear, DesignerStability);
			// Always constructed with the bending designer, even when seismic design is off; it is
			// only added to the list below when the flag is set.
			CDesignerSeismicDesign09 DesignerSeismicDesign = new CDesignerSeismicDesign09(mDesignCode, mResultCalculator,
				mMember, Force, DesignerBending);

			// The list order puts the combined-forces designer after all five designers it
			// references.
			Designers.Add(DesignerAxialCompression);
			Designers.Add(DesignerAxialTension);
			Designers.Add(DesignerBending);
			Designers.Add(DesignerShear);
			Designers.Add(DesignerStability);
			Designers.Add(DesignerCombinedForces);
			if (mIncludeSeismicDesign)
				Designers.Add(DesignerSeismicDesign);
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Creates an instance of CMemberDesign09
		/// </summary>
		/// <param name="DesignCode">The criteria for designing member</param>
		/// <param name="ResultCalculator">The calculator of the design results</param>
		/// <param name="Member">The member to be designed</param>
		/// <param name="IncludeSeismicDesign">Indicates if seismic requirements should be included in calculations</param>
		public CMemberDesign09(IDesignCode09 DesignCode, IResultCalculator ResultCalculator, CMember09 Member,
			bool IncludeSeismicDesign)
			: base(Member)
		{
			mDesignCode = DesignCode;
			mResultCalculator = ResultCalculator;
			mMember = Member;
			mIncludeSeismicDesign = IncludeSeismicDesign;
		}
		#endregion
	}
}
