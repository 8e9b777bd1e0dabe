/*
 * ACI 318-05 inherits the compression cap and nomenclature from the ACI base and delegates the
 * reduction factor to its own CReductionFactorACI_318_05, which is created once per instance.
 */
namespace BiaxialInteraction.DesignCode
{
	internal class CDesignCodeACI_318_05
		: CDesignCodeACI
	{
		#region Private Fields

		CReductionFactorACI_318_05 mReductionFactor;

		#endregion

		#region Internal Members

		#region Constructors

		public CDesignCodeACI_318_05()
		{
			mReductionFactor = new CReductionFactorACI_318_05();
		}

		#endregion

		#region Methods

        public override BiaxialInteraction.Surface.IInteractionSurface EnforceReductionFactor(BiaxialInteraction.Surface.IInteractionSurface InteractionSurface)
		{
			return mReductionFactor.EnforceReductionFactor(InteractionSurface);
		}
		
		#endregion

		#endregion
	}
}
