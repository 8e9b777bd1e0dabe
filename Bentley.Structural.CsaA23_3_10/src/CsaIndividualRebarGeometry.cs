/*
 * CSA rebar geometry: a location, start and end ratios and a hook type at each end, all stored by
 * the core base class.
 */
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.CsaA23_3_10
{
	internal class CsaIndividualRebarGeometry :
		IndividualRebarGeometry<CsaIndividualRebarGeometry, HookType>, ICsaIndividualRebarGeometry
	{
		private CsaIndividualRebarGeometry()
		{
		}

		/// <summary>
		/// All values are forwarded unchanged to the base.
		/// </summary>
		public CsaIndividualRebarGeometry(IPoint2D location, double startRatio, double endRatio, HookType startHookType, HookType endHookType)
			: base(location, startRatio, endRatio, startHookType, endHookType)
		{
		}
	}
}
