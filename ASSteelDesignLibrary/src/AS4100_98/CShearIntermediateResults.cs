/*
 * Gives named access to the 19 shear intermediate results stored by the base class, with one
 * result list per slot and one entry per force. The constants fix each result's slot, and the
 * properties return the list at that slot. X slots are exposed under names ending in r and Y slots
 * under names ending in t.
 */
using System.Linq;
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace AS4100_98
{
    // This class inherits from CIntermediateResults and exposes it's members using
    // their correct names from AS4100
    internal class CShearIntermediateResults : CIntermediateResults, IShearIntermediateResults
    {
        // define the numbers for the results
        private const int SHEAR_WEBFYSHEAR = 0;
        private const int SHEAR_FLANGEFYSHEAR = 1;
        private const int SHEAR_ALPHAV = 2;
        private const int SHEAR_ALPHAD = 3;
        private const int SHEAR_ALPHAF = 4;
        private const int SHEAR_LAMBDAWPX = 5;
        private const int SHEAR_LAMBDAWPY = 6;
        private const int SHEAR_VBX = 7;
        private const int SHEAR_VBY = 8;
        private const int SHEAR_VWX = 9;
        private const int SHEAR_VWY = 10;
        private const int SHEAR_VUX = 11;
        private const int SHEAR_VUY = 12;
        private const int SHEAR_VVX = 13;
        private const int SHEAR_VVY = 14;
        private const int SHEAR_REDUCTIONFACTORX = 15;
        private const int SHEAR_REDUCTIONFACTORY = 16;
        private const int SHEAR_VVMX = 17;
        private const int SHEAR_VVMY = 18;
        /// <summary>
        /// One more than the highest slot, 18. It sets how many lists the base creates, so a new
        /// result needs both a new index and a larger count.
        /// </summary>
        private const int SHEAR_COUNT = 19;
        
        // Initalise the list of results to only have the count for shear results.
        public CShearIntermediateResults(int ForceCount) : base(ForceCount, SHEAR_COUNT) { }

        // Expose the results with their correct names.
        public IIntermediateResultList WebFyShear { get { return this[SHEAR_WEBFYSHEAR]; } }
        public IIntermediateResultList FlangeFyShear { get { return this[SHEAR_FLANGEFYSHEAR]; } }
        public IIntermediateResultList AlphaV { get { return this[SHEAR_ALPHAV]; } }
        public IIntermediateResultList AlphaD { get { return this[SHEAR_ALPHAD]; } }
        public IIntermediateResultList AlphaF { get { return this[SHEAR_ALPHAF]; } }
        /// <summary>
        /// From here on the paired results alternate X then Y in the constants, so each r slot is
        /// one less than its t slot, for example Vbr at 7 and Vbt at 8.
        /// </summary>
        public IIntermediateResultList LambdaWpr { get { return this[SHEAR_LAMBDAWPX]; } }
        public IIntermediateResultList LambdaWpt { get { return this[SHEAR_LAMBDAWPY]; } }
        public IIntermediateResultList Vbr { get { return this[SHEAR_VBX]; } }
        public IIntermediateResultList Vbt { get { return this[SHEAR_VBY]; } }
        public IIntermediateResultList Vwr { get { return this[SHEAR_VWX]; } }
        public IIntermediateResultList Vwt { get { return this[SHEAR_VWY]; } }
        public IIntermediateResultList Vur { get { return this[SHEAR_VUX]; } }
        public IIntermediateResultList Vut { get { return this[SHEAR_VUY]; } }
        public IIntermediateResultList Vvr { get { return this[SHEAR_VVX]; } }
        public IIntermediateResultList Vvt { get { return this[SHEAR_VVY]; } }
        /// <summary>
        /// ReductionFactorr and ReductionFactort read slots 15 and 16, which sit between the Vv
        /// slots and the Vvm slots, matching the constant order.
        /// </summary>
        public IIntermediateResultList ReductionFactorr { get { return this[SHEAR_REDUCTIONFACTORX]; } }
        public IIntermediateResultList ReductionFactort { get { return this[SHEAR_REDUCTIONFACTORY]; } }
        public IIntermediateResultList Vvmr { get { return this[SHEAR_VVMX]; } }
        public IIntermediateResultList Vvmt { get { return this[SHEAR_VVMY]; } }
        
    }
}
