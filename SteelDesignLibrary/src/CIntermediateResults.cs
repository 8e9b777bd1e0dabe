/*
 * Result set whose lists hold plain intermediate results per force; the base constructor calls
 * CreateResultList once per result to fill its array.
 */
using SteelDesignLibrary.Attributes;



namespace SteelDesignLibrary
{
    internal class CIntermediateResultList : CResultList<IIntermediateResult>, IIntermediateResultList
{

    /// <summary>
    /// Every force slot starts empty until a result is assigned.
    /// </summary>
    public CIntermediateResultList(int ForceCount): base(ForceCount)
    {
    }
}
    
    
    public class CIntermediateResults: CResultSet<IIntermediateResultList, IIntermediateResult>
    {

        protected override SteelDesignLibrary.IIntermediateResultList CreateResultList(int ForceCount)
        {
            return new CIntermediateResultList(ForceCount);
        }



        public CIntermediateResults(int ForceCount, int ResultCount)
            : base(ForceCount, ResultCount)
        {

        }
    }
}
