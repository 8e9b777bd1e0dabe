/*
 * Holds the per-force results of one member design: capacity groups, intermediate values,
 * force-derived values and one criteria record. The constructor sizes each per-force collection
 * with Forces.Count and registers the five capacity groups in the base class's Capacities slots.
 * The same objects can therefore be reached generically through Capacities and through the typed
 * interface properties, and the designers fill them in place.
 */
using System;
using ASSteelDesignLibrary;
using SteelDesignLibrary;

namespace AS4100_98
{
    //-----------------------------------------------------------------------
    // Results stored for a Steel Member at the supplied Forces and also for Each Design Method
    //-----------------------------------------------------------------------
    internal class CMemberDesignResults : CMemberDesignResults<IForce, IForces>, IMemberDesignResults
    {
        /// <summary>
        /// Slot indices into the base Capacities store, which is created with CAPACITIES_COUNT
        /// slots; each group needs its own index below that count.
        /// </summary>
        private const Int32 SHEAR_CAPACITIES            = 0;
        private const Int32 BENDING_CAPACITIES          = 1;
        private const Int32 AXIALTENSION_CAPACITIES     = 2;
        private const Int32 AXIALCOMPRESSION_CAPACITIES = 3;
        private const Int32 COMBINEDACTION_CAPACITIES   = 4;

        /// <summary>
        /// Must equal the number of groups placed in Capacities; adding a capacity group means
        /// raising this and adding an index, or the new index exceeds the count passed to the base.
        /// </summary>
        private const Int32 CAPACITIES_COUNT = 5;
        
        private readonly CShearCapacities                 mShearCapacities;
        private readonly CBendingCapacities               mBendingCapacities;
        private readonly CAxialTensionCapacities          mAxialTensionCapacities;
        private readonly CAxialCompressionCapacities      mAxialCompressionCapacities;
        private readonly CCombinedActionCapacities        mCombinedActionCapacities;

        /// <summary>
        /// Intermediate results are kept only in typed fields and never enter Capacities; moment
        /// amplification has intermediate results but no capacity group.
        /// </summary>
        private readonly CShearIntermediateResults             mShearIntermediateResults;
        private readonly CBendingIntermediateResults           mBendingIntermediateResults;
        private readonly CMomentAmplificationIntermediateResults mMomentAmplificationIntermediateResults;
        private readonly CAxialTensionIntermediateResults      mAxialTensionIntermediateResults;
        private readonly CAxialCompressionIntermediateResults  mAxialCompressionIntermediateResults;
        private readonly CCombinedActionIntermediateResults    mCombinedActionIntermediateResults;

        /// <summary>
        /// Sized by force count like the others, while the criteria results take no count and so
        /// are not sized per force.
        /// </summary>
        private readonly CForcesResults                        mForcesResults;
        private readonly CMemberDesignCriteriaResults          mMemberDesignCriteriaResults;

        /// <summary>
        /// The base receives CAPACITIES_COUNT before the body runs, so Capacities exists when the
        /// slots are filled; every per-force collection is created with the same Forces.Count.
        /// </summary>
        public CMemberDesignResults(IForces Forces) : base(Forces, CAPACITIES_COUNT)
        {
            // Each capacity group is created and then placed in its slot, so the slot and the
            // typed field hold the same object.
            mShearCapacities = new CShearCapacities(Forces.Count);
            Capacities[SHEAR_CAPACITIES] = mShearCapacities;

            mShearIntermediateResults = new CShearIntermediateResults(Forces.Count);

            mBendingCapacities = new CBendingCapacities(Forces.Count);
            Capacities[BENDING_CAPACITIES] = mBendingCapacities;

            mBendingIntermediateResults           = new CBendingIntermediateResults(Forces.Count);
            mMomentAmplificationIntermediateResults = new CMomentAmplificationIntermediateResults(Forces.Count);
            
            mAxialTensionCapacities = new CAxialTensionCapacities(Forces.Count);
            Capacities[AXIALTENSION_CAPACITIES] = mAxialTensionCapacities;

            mAxialTensionIntermediateResults = new CAxialTensionIntermediateResults(Forces.Count);

            mAxialCompressionCapacities = new CAxialCompressionCapacities(Forces.Count);
            Capacities[AXIALCOMPRESSION_CAPACITIES] = mAxialCompressionCapacities;

            mAxialCompressionIntermediateResults = new CAxialCompressionIntermediateResults(Forces.Count);

            mCombinedActionCapacities = new CCombinedActionCapacities(Forces.Count);
            Capacities[COMBINEDACTION_CAPACITIES] = mCombinedActionCapacities;

            mCombinedActionIntermediateResults = new CCombinedActionIntermediateResults(Forces.Count);

            mForcesResults = new CForcesResults(Forces.Count);
            mMemberDesignCriteriaResults = new CMemberDesignCriteriaResults();
        }



        #region IMemberDesignResults Members

        /// <summary>
        /// Each getter returns the readonly field set in the constructor; nothing here creates or
        /// replaces a result object after construction.
        /// </summary>
        public IShearCapacities ShearCapacities
        {
            get { return mShearCapacities; }
        }

        public IShearIntermediateResults ShearIntermediateResults
        {
            get { return mShearIntermediateResults; }
        }

        public IBendingCapacities BendingCapacities
        {
            get { return mBendingCapacities; }
        }

        public IBendingIntermediateResults BendingIntermediateResults
        {
            get { return mBendingIntermediateResults; }
        }

        public IMomentAmplificationIntermediateResults MomentAmplificationIntermediateResults
        {
            get { return mMomentAmplificationIntermediateResults; }
        }

        public IAxialTensionCapacities AxialTensionCapacities
        {
            get {return mAxialTensionCapacities ;}
        }

        public IAxialTensionIntermediateResults AxialTensionIntermediateResults
        {
            get { return mAxialTensionIntermediateResults; }
        }

        public IAxialCompressionCapacities AxialCompressionCapacities
        {
            get {return mAxialCompressionCapacities ;}
        }

        public IAxialCompressionIntermediateResults AxialCompressionIntermediateResults
        {
            get { return mAxialCompressionIntermediateResults; }
        }

        public ICombinedActionCapacities CombinedActionCapacities
        {
            get { return mCombinedActionCapacities; }
        }

        public ICombinedActionIntermediateResults CombinedActionIntermediateResults
        {
            get { return mCombinedActionIntermediateResults; }
        }

        public IForcesResult ForcesResults
        {
            get { return mForcesResults; }
        }

        public IMemberDesignCriteriaResults MemberDesignCriteriaResults
        {
            get { return mMemberDesignCriteriaResults; }
        }

        #endregion
    }
}
