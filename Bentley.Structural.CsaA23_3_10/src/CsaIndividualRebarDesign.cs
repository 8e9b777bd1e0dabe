/*
 * CSA-specific rebar design holding the individual rebar groups and transverse zones, which it
 * passes straight to the core base class.
 */
using Bentley.Structural.ConcreteDesignCore;
using System.Collections.Generic;

namespace Bentley.Structural.CsaA23_3_10
{
	internal class CsaIndividualRebarDesign :
		IndividualRebarDesign<CsaIndividualRebarDesign, CsaIndividualRebarGroup, CsaTransverseRebarZone, CsaIndividualRebarSection>, ICsaIndividualRebarDesign
	{
		private CsaIndividualRebarDesign()
		{
		}

		public CsaIndividualRebarDesign(IEnumerable<CsaIndividualRebarGroup> rebarGroups, IEnumerable<CsaTransverseRebarZone> transverseZones)
			: base(rebarGroups, transverseZones)
		{
		}

		#region Fluent APIs

		/// <summary>
		/// Hides the base member so that callers see the groups as ICsaIndividualRebarGroup.
		/// </summary>
		public new IReadOnlyList<ICsaIndividualRebarGroup> RebarGroups
		{
			get { return base.RebarGroups; }
		}

		/// <summary>
		/// Re-exposes the base transverse zones, typed as the CSA zone interface.
		/// </summary>
		public new IReadOnlyList<ICsaTransverseRebarZone> TransverseRebarZones
		{
			get { return base.TransverseRebarZones; }
		}

		#endregion
	}
}
