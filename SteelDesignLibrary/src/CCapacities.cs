/*
 * Holds one capacity list per result, each indexed by force, and picks a critical list in two
 * ways. Critical compares every list at its own critical force, while the per-force indexer
 * compares every list at one given force. Both run the same scan, GetCriticalCapacity, and differ
 * only in the ratio delegate passed to it.
 */
using SteelDesignLibrary.Attributes;



namespace SteelDesignLibrary
{
    public class CCapacities : CResultSet<ICapacityList, ICapacity>, ICapacities, ICriticalCapacityPerForce
    {

        /// <summary>
        /// Ratio source for the scan; it returns null when a list has nothing to compare.
        /// </summary>
        private delegate double? DGetRatio(int CapacityIndex, int ForceIndex);



        private readonly int mResultCount;




        /// <summary>
        /// Reads the ratio at this list's own critical force and ignores ForceIndex; -1 means the
        /// list holds no capacity.
        /// </summary>
        private double? GetCriticalCapacityRatio(int CapacityIndex, int ForceIndex)
        {

            int index = this[CapacityIndex].CriticalForce;

            if (index == -1)
            {
                return null;

            }

            return this[CapacityIndex][index].Ratio;
        }



        private double? GetCriticalCapacityRatioPerForce(int CapacityIndex, int ForceIndex)
        {

            ICapacity Capacity = this[CapacityIndex][ForceIndex];

            if (Capacity == null) return null;

            return Capacity.Ratio;

        }


        /// <summary>
        /// Keeps the first non-null ratio, then only strictly larger ones, so ties stay with the
        /// lower index; e.g. ratios null, 0.8, 0.8, 1.2 give list 3. Returns null when every ratio
        /// is null.
        /// </summary>
        private ICapacityList GetCriticalCapacity(int ForceIndex, DGetRatio GetRatio)
        {
            int criticalCapacity = -1;
            double criticalCapacityRatio = 0;

            for (int i = 0; i < mResultCount; i++)
            {

                double? capacityRatio = GetRatio(i, ForceIndex);
                
                if (capacityRatio != null)
                {

                    if (criticalCapacity == -1 || capacityRatio > criticalCapacityRatio)
                    {

                        criticalCapacity = i;
                        criticalCapacityRatio = (double)capacityRatio;

                    }
                }
            }

            if (criticalCapacity != -1)
            {
                
                return this[criticalCapacity];
            }

            return null;
        }


        ICapacityList ICapacities.Critical
        {

            get
            {

                return GetCriticalCapacity(-1, GetCriticalCapacityRatio);
            }
        }


        ICapacityList ICriticalCapacityPerForce.this[int ForceIndex]
        {
            get
            {
                return GetCriticalCapacity(ForceIndex, GetCriticalCapacityRatioPerForce);
            }
        }


        protected override SteelDesignLibrary.ICapacityList CreateResultList(int ForceCount)
        {
            return new CCapacityList(ForceCount);
        }



        public CCapacities(int ForceCount, int ResultCount)
            : base(ForceCount, ResultCount)
        {

            mResultCount = ResultCount;
        }



        public ICriticalCapacityPerForce CriticalPerForce
        {

            get { return this; }
        }


    }
}
