/*
 * Groups CSA bar geometries that share one bar section, bar position and design spec, with storage
 * in the core base class.
 */
using Bentley.Structural.ConcreteDesignCore;
using System.Collections.Generic;

namespace Bentley.Structural.CsaA23_3_10
{
	internal class CsaIndividualRebarGroup :
		IndividualRebarGroup<CsaIndividualRebarGroup, CsaIndividualRebarGeometry, CsaTransverseRebarZone, CsaIndividualRebarSection, IInternalCsaRebarDesignSpec, HookType>,
		ICsaIndividualRebarGroup
	{
		private CsaIndividualRebarGroup()
		{
		}

		/// <summary>
		/// The bar position is converted to the core type with SC.Cast before it is stored.
		/// </summary>
		public CsaIndividualRebarGroup(IEnumerable<CsaIndividualRebarGeometry> rebarGeometry, CsaIndividualRebarSection rebarType, BarPosition barPosition, IInternalCsaRebarDesignSpec rebarDesignSpec)
			: base(rebarGeometry, rebarType, SC.Cast(barPosition), rebarDesignSpec)
		{
		}

		#region Fluent APIs

		/// <summary>
		/// Hides the base member so that callers see the bars as ICsaIndividualRebarGeometry.
		/// </summary>
		public new IReadOnlyList<ICsaIndividualRebarGeometry> BarGeometry
		{
			get { return base.BarGeometry; }
		}

		public ICsaIndividualRebarSection IndividualRebarSection
		{
			// Converts the stored bar type back to the CSA section interface.
			get { return SC.Cast(base.RebarType); }
		}

		public BarPosition Position
		{
			// Converts the stored core position back to the CSA BarPosition.
			get { return SC.Cast(base.Position); }
		}

		public ICsaRebarDesignSpec RebarDesignSpec
		{
			get { return base.DesignSpec; }
		}

		#endregion
	}
}
