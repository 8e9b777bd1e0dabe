/*
 * This is the abstract base for design codes: it implements IDesignCode but leaves the compression
 * cap, the reduction factor and the nomenclature entirely to subclasses.
 */
namespace BiaxialInteraction.DesignCode
{
	internal abstract class CDesignCode
		: IDesignCode
	{
		#region Public Members

		#region IDesignCode Members

        public abstract BiaxialInteraction.Surface.IInteractionSurface EnforceCompressionLimit(BiaxialInteraction.Surface.IInteractionSurface InteractionSurface);
        public abstract BiaxialInteraction.Surface.IInteractionSurface EnforceReductionFactor(BiaxialInteraction.Surface.IInteractionSurface InteractionSurface);
		
		public abstract INomenclature Nomenclature { get; }
		#endregion

		#endregion
	}
}
