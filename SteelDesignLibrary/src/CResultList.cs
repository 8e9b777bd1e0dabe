/*
 * Fixed-size array of results indexed by force, where null means no result for that force.
 * CCapacityList adds CriticalForce, recomputed on every read.
 */
using SteelDesignLibrary.Attributes;



namespace SteelDesignLibrary
{
    public class CResultList<IR>: IResultList<IR> where IR: IIntermediateResult
    {

        private readonly IR[] mResultList;
	

	    public CResultList(int ForceCount)
        {

		    mResultList= new IR[ForceCount];
	    }
	
	
	    public IR this[int ForceIndex]
        {

		    get {return mResultList[ForceIndex];}
		    set {mResultList[ForceIndex]= value;}
	    }
    }
    internal class CCapacityList : CResultList<ICapacity>, ICapacityList
{

    private readonly int mForceCount;

    public CCapacityList(int ForceCount): base(ForceCount)
    {

        mForceCount= ForceCount;
    }


    /// <summary>
    /// The first non-null capacity seeds the comparator and later ones are offered in force order;
    /// e.g. ratios 0.5, null, 0.8 with differing values give force 2. Zero forces or all-null
    /// entries give -1.
    /// </summary>
    public int CriticalForce
    {

        get
        {

            if (mForceCount == 0)
            {
                return -1;
            }

            CCriticalCapacityComparator ccCriticalCapacityComparator = null;

            for (int e = 0; e < mForceCount; e++)
            {

                if (this[e] != null)
                {

                    if (ccCriticalCapacityComparator == null)
                    {

                        ccCriticalCapacityComparator = new CCriticalCapacityComparator(e, this[e].Demand, this[e].Value, this[e].Ratio);

                    }

                    else
                    {

                        // Capacity is passed before demand, matching CompareCapacities rather than
                        // the constructor.
                        ccCriticalCapacityComparator.CompareCapacities(e, this[e].Value, this[e].Demand, this[e].Ratio);
                    }
                }
            }

            if (ccCriticalCapacityComparator == null)
            {
                return -1;
            }
            
            return ccCriticalCapacityComparator.CriticalForce;
        }
    }
}


}
