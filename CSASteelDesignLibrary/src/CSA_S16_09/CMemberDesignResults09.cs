/*
 * Holds the results of a CSA S16-09 member design for one forces set. The constructor sizes every
 * capacities and intermediate-results object by Forces.Count. It puts the five capacities objects
 * into the base class's Capacities array at fixed indices. Stability and seismic design have
 * intermediate results only and get no Capacities slot. The properties expose the same objects
 * through their interfaces.
 */
using System;

using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.Results;

namespace CSASteelDesignLibrary.CSA_S16_09
{
	internal class CMemberDesignResults09 : CMemberDesignResults<IForce, IForces>, IMemberDesignResults09
	{
		#region Fields
		/// <summary>
		/// These constants index the base Capacities array; each names the slot of one capacities
		/// object.
		/// </summary>
		private const int AXIAL_TENSION_CAPACITIES = 0;
		private const int AXIAL_COMPRESSION_CAPACITIES = 1;
		private const int SHEAR_CAPACITIES = 2;
		private const int BENDING_CAPACITIES = 3;
		private const int COMBINED_FORCES_CAPACITIES = 4;
		/// <summary>
		/// Passed to the base constructor as the number of slots. It must stay one more than the
		/// highest index above, as in 5 for indices 0 to 4, or an added slot would fall outside the
		/// array.
		/// </summary>
		private const int CAPACITIES_COUNT = 5;


		private readonly CAxialTensionCapacities09 mAxialTensionCapacities;
		private readonly CAxialCompressionCapacities09 mAxialCompressionCapacities;
		private readonly CShearCapacities09 mShearCapacities;
		private readonly CBendingCapacities09 mBendingCapacities;
		private readonly CCombinedForcesCapacities09 mCombinedForcesCapacities;
		private readonly CStabilityIntermediateResults09 mStabilityIntermediateResults;
		private readonly CAxialTensionIntermediateResults09 mAxialTensionIntermediateResults;
		private readonly CAxialCompressionIntermediateResults09 mAxialCompressionIntermediateResults;
		private readonly CShearIntermediateResults09 mShearIntermediateResults;
		private readonly CBendingIntermediateResults09 mBendingIntermediateResults;
		private readonly CCombinedForcesIntermediateResults09 mCombinedForcesIntermediateResults;
		private readonly CSeismicDesignIntermediateResults09 mSeismicDesignIntermediateResults;
		#endregion

		/// <summary>
		/// Forces must not be null, since its Count sizes every results object built here.
		/// </summary>
		public CMemberDesignResults09(IForces Forces)
			: base(Forces, CAPACITIES_COUNT)
		{
			// Stability is built first and is stored only in its field, because it has no
			// capacities slot.
			mStabilityIntermediateResults = new CStabilityIntermediateResults09(Forces.Count);

			mAxialTensionCapacities = new CAxialTensionCapacities09(Forces.Count);
			// The field and the Capacities slot point to the same object, so results written
			// through one are seen through the other.
			Capacities[AXIAL_TENSION_CAPACITIES] = mAxialTensionCapacities;
			mAxialTensionIntermediateResults = new CAxialTensionIntermediateResults09( Forces.Count);

			mAxialCompressionCapacities = new CAxialCompressionCapacities09(Forces.Count);
			Capacities[AXIAL_COMPRESSION_CAPACITIES] = mAxialCompressionCapacities;
			mAxialCompressionIntermediateResults = new CAxialCompressionIntermediateResults09(Forces.Count);

			mShearCapacities = new CShearCapacities09( Forces.Count);
			Capacities[SHEAR_CAPACITIES] = mShearCapacities;
			mShearIntermediateResults = new CShearIntermediateResults09(Forces.Count);

			mBendingCapacities = new CBendingCapacities09(Forces.Count);
			Capacities[BENDING_CAPACITIES] = mBendingCapacities;
			mBendingIntermediateResults = new CBendingIntermediateResults09(Forces.Count);

			mCombinedForcesCapacities = new CCombinedForcesCapacities09(Forces.Count);
			Capacities[COMBINED_FORCES_CAPACITIES] = mCombinedForcesCapacities;
			mCombinedForcesIntermediateResults = new CCombinedForcesIntermediateResults09(Forces.Count);

			// Made whether or not seismic design is included, because this class is not told that
			// setting.
			mSeismicDesignIntermediateResults = new CSeismicDesignIntermediateResults09(Forces.Count);
		}

		#region Properties
		/// <summary>
		/// Returns the same instance stored in Capacities[AXIAL_TENSION_CAPACITIES], not a copy.
		/// </summary>
		public IAxialTensionCapacities09 AxialTensionCapacities
		{ get { return mAxialTensionCapacities; } }

		public IAxialTensionIntermediateResults09 AxialTensionIntermediateResults
		{ get { return mAxialTensionIntermediateResults; } }

		public IAxialCompressionCapacities09 AxialCompressionCapacities
		{ get { return mAxialCompressionCapacities; } }

		public IAxialCompressionIntermediateResults09 AxialCompressionIntermediateResults
		{ get { return mAxialCompressionIntermediateResults; } }

		public IShearCapacities09 ShearCapacities
		{ get { return mShearCapacities; } }

		public IShearIntermediateResults09 ShearIntermediateResults
		{ get { return mShearIntermediateResults; } }

		public IBendingCapacities09 BendingCapacities
		{ get { return mBendingCapacities; } }

		public IBendingIntermediateResults09 BendingIntermediateResults
		{ get { return mBendingIntermediateResults; } }

		public ICombinedForcesCapacities09 CombinedForcesCapacities
		{ get { return mCombinedForcesCapacities; } }

		public ICombinedForcesIntermediateResults09 CombinedForcesIntermediateResults
		{ get { return mCombinedForcesIntermediateResults; } }

		/// <summary>
		/// Stability results are reachable only through this property, since they are not placed in
		/// Capacities.
		/// </summary>
		public IStabilityIntermediateResults09 StabilityIntermediateResults
		{ get { return mStabilityIntermediateResults; } }

		/// <summary>
		/// The seismic results object always exists. It is filled only if a seismic designer runs
		/// for this design.
		/// </summary>
		public ISeismicDesignIntermediateResults09 SeismicDesignIntermediateResults
		{ get { return mSeismicDesignIntermediateResults; } }
		#endregion
	}
}
