/*
 * Groups four bending capacity lists, each holding values per force, which the base class keeps by
 * slot number. Each property returns the list at its fixed slot, and COUNT (4) is passed to the
 * base as the slot total.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
    class CBendingCapacities09 : CCapacities, IBendingCapacities09
    {
        private const int MR_LATERALLY_SUPPORTED_R = 0;
        private const int MR_LATERALLY_SUPPORTED_T = 1;
        private const int MR_LATERALLY_UNSUPPORTED = 2;
        /// <summary>
        /// MrCorrected uses the last slot, 3. A new capacity would take slot 4, and COUNT would
        /// have to grow to 5.
        /// </summary>
        private const int MR_CORRECTED = 3;
        private const int COUNT = 4;

        public CBendingCapacities09(int ForceCount)
            : base(ForceCount, COUNT)
		{
		}

        public ICapacityList MrLaterallySupportedr
        {
            get
            {
                return this[MR_LATERALLY_SUPPORTED_R];
            }
        }

        public ICapacityList MrLaterallySupportedt
        {
            get
            {
                return this[MR_LATERALLY_SUPPORTED_T];
            }
        }

        public ICapacityList MrLaterallyUnsupported
        {
            get
            {
                return this[MR_LATERALLY_UNSUPPORTED];
            }
        }

        public ICapacityList MrCorrected
        {
            get
            {
                return this[MR_CORRECTED];
            }
        }

    }
}
