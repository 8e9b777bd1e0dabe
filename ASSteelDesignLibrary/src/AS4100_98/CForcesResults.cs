using ASSteelDesignLibrary;
using SteelDesignLibrary;

namespace AS4100_98
{
	//**************************************
	// NOTE: THIS CLASS IMPLEMENTS THE IForcesResult INTERFACE
	//**************************************
	internal class CForcesResults : SteelDesignLibrary.CIntermediateResults, IForcesResult
	{
		#region Constants (4)

		/// <summary>
		/// Slot indices into the base result table. They must run from 0 to FORCE_COUNT - 1 with no
		/// gaps.
		/// </summary>
		private const int FORCE_BETAM_FOR_MOMENT_AMPLIFICATION_R = 0;
		private const int FORCE_BETAM_FOR_MOMENT_AMPLIFICATION_T = 1;
		private const int FORCE_ALPHAM = 2;
		/// <summary>
		/// Passed to the base constructor as the number of slots. Raise it whenever a new slot
		/// constant is added.
		/// </summary>
		private const int FORCE_COUNT = 3;
		#endregion Constants
		//**************************************
		// NOTE: THIS IS THE CONSTRUCTOR. IT INVOKES THE BASE CONSTRUCTOR TO INITIALISE THE BETAM AND ALPHAM
		//**************************************
		public CForcesResults(int ForcesCount) : base(ForcesCount,FORCE_COUNT) { }

		#region Properties (3)

		/// <summary>
		/// Each property returns the per-force list stored in its slot; the base class holds the
		/// storage.
		/// </summary>
		public IIntermediateResultList BetamForMomentAmplificationr
		{
			get { return this[FORCE_BETAM_FOR_MOMENT_AMPLIFICATION_R]; }
		}

		public IIntermediateResultList BetamForMomentAmplificationt
		{
			get { return this[FORCE_BETAM_FOR_MOMENT_AMPLIFICATION_T]; }
		}

		public IIntermediateResultList Alpham
		{
			get { return this[FORCE_ALPHAM]; }
		}

		#endregion Properties
	}
}
