/*
 * BS 8110 applies neither a compression cap nor a reduction factor: both methods return the very
 * surface object they receive, so callers get the same reference back. Only the nomenclature is
 * specific to this code, using a CNomenclatureBS_8110 created in the constructor.
 */
namespace BiaxialInteraction.DesignCode
{
	internal class CDesignCodeBS_8110
		: CDesignCode
	{
		#region Private Fields

		INomenclature mNomenclature;

		#endregion

		#region Internal Members

		#region Constructors

		public CDesignCodeBS_8110()
		{
			mNomenclature = new CNomenclatureBS_8110();
		}

		#endregion

		#region Methods

		/// <summary>
		/// The input is returned unchanged and uncopied, so any later change to it also affects the
		/// "capped" result.
		/// </summary>
		public override BiaxialInteraction.Surface.IInteractionSurface EnforceCompressionLimit(BiaxialInteraction.Surface.IInteractionSurface InteractionSurface)
		{
			return InteractionSurface;
		}
        public override BiaxialInteraction.Surface.IInteractionSurface EnforceReductionFactor(BiaxialInteraction.Surface.IInteractionSurface InteractionSurface)
		{
			return InteractionSurface;
		}

		#endregion

		#region Properties
		#region Overrides

		public override INomenclature Nomenclature
		{
			get { return (mNomenclature); }
		}
		
		#endregion
		#endregion

		#endregion
	}
}
