/*
 * CSA bar section: unit area, material and coating; the base stores the coating after converting
 * it with SC.Cast.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
	internal class CsaIndividualRebarSection : IndividualRebarSection<CsaRebarMaterial, StressStrainCurveType>, ICsaIndividualRebarSection
	{
		private CsaIndividualRebarSection()
		{
		}

		public CsaIndividualRebarSection(double unitAs, CsaRebarMaterial rebar, BarCoating barCoating) :
			base(unitAs, rebar, SC.Cast(barCoating))
		{
		}

		#region Fluent APIs

		public ICsaRebarMaterial RebarMaterial
		{
			// The stored material is converted back to the CSA material interface.
			get { return SC.Cast(base.Material); }
		}

		public BarCoating BarCoating
		{
			get
			{
				// The stored core coating is converted back to the CSA BarCoating.
				return SC.Cast(base.BarCoating);
			}
		}

		#endregion
	}
}
