/*
 * CSA transverse rebar zone over a start-to-end ratio range, holding X and Y steel density values,
 * type codes, maximum spacing and a bar section, all kept in the core base class.
 */
using Bentley.Structural.ConcreteDesignCore;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.CsaA23_3_10
{
	internal class CsaTransverseRebarZone :
		TransverseRebarZone<CsaTransverseRebarZone, CsaIndividualRebarSection>, ICsaTransverseRebarZone
	{
		private CsaTransverseRebarZone()
		{
		}

		public CsaTransverseRebarZone(double startRatio, double endRatio, IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY,
									  IEnumerable<int> transverseType, double maxSpacing, CsaIndividualRebarSection rebarMaterial)
			: base(startRatio, endRatio, AsvDensityX, AsvDensityY, transverseType, maxSpacing, rebarMaterial)
		{
		}

		#region Fluent APIs

		public new IReadOnlyList<TransverseRebarType> TransverseType
		{
			// The stored integer codes are cast to TransverseRebarType, and a new list is built on
			// every access, so changes to it do not reach the zone.
			get { return base.TransverseType.Cast<TransverseRebarType>().ToList(); }
		}

		public new ICsaIndividualRebarSection IndividualRebarSection
		{
			// Returns the stored bar section, typed as the CSA section interface.
			get { return base.Rebar; }
		}

		#endregion
	}
}
