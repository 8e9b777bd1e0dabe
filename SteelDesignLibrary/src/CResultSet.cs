/*
 * Fixed array of ResultQuantity result lists, each built for ForceCount forces by the subclass's
 * CreateResultList, which runs before any derived constructor body.
 */
namespace SteelDesignLibrary
{

    public abstract class CResultSet <T, IR> where T: IResultList<IR>
    {

	    private readonly T[] mResults;
	
	    protected abstract T CreateResultList(int ForceCount);
	
	
	    public CResultSet(int ForceCount, int ResultQuantity)
        {

		    mResults= new T[ResultQuantity];

            for (int i = 0; i < ResultQuantity; i++)
            {
                mResults[i] = CreateResultList(ForceCount);
            }
	    }

	
	    public T this[int Index]
        {
		    get {return mResults[Index];}
	    }

    }
}
