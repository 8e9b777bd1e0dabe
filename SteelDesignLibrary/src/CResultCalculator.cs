/*
 * Runs a result function while the reference retriever records which references it touches, then
 * packs the value and those references into an intermediate result or a capacity. A function
 * returning null yields null instead of a result object.
 */
using SteelSectionsLibrary;

using SteelDesignLibrary.Attributes;
using SteelDesignLibrary.References;


namespace SteelDesignLibrary
{
	public class CResultCalculator: IResultCalculator
	{
		
		private readonly IReferenceRetriever mReferenceRetriever;
		
		
		public CResultCalculator(IReferenceRetriever ReferenceRetriever)
		{
			
			mReferenceRetriever= ReferenceRetriever;
		}
		
		
		/// <summary>
		/// Duplicate references are dropped in this overload.
		/// </summary>
		private CResult ExecuteCalculateFunction(DResultFunction ResultFunction)
		{
			
			return ExecuteCalculateFunction(ResultFunction, false);
		}
		
		
		private CResult ExecuteCalculateFunction(DResultFunction ResultFunction, bool AllowDuplicateReferences)
		{
			// Reset clears the previous calculation's references and flags, so it must come before
			// Enable and before AllowDuplicateReferences, which Reset would undo.
			mReferenceRetriever.Reset();
			CResult CalculatedResult= new CResult(ResultFunction);
			
			mReferenceRetriever.Enable();
			
			try
			{

                if (AllowDuplicateReferences)
                {

                    mReferenceRetriever.AllowDuplicateReferences();
                }

                CalculatedResult.Calculate();
			}
			
			finally
			{
				
				// Disabling in finally stops later AddReference calls from recording even when the
				// function throws; in that case the exception propagates and no result is
				// returned.
				mReferenceRetriever.Disable();
			}
			
			// Read after Disable; with CReferences this is a copy of the list, so the next Reset
			// does not change it.
			CalculatedResult.References= mReferenceRetriever.References;
			return CalculatedResult;
		}
		
		
		public IIntermediateResult CalculateIntermediateResult(DResultFunction ResultFunction)
		{
            IResult CalculatedResult= ExecuteCalculateFunction(ResultFunction);
            if (CalculatedResult.Value == null)
            {
                return null;
            }

            return new CIntermediateResult(CalculatedResult.Value.Value, CalculatedResult.References);
		}
        
        
        public IIntermediateResult CalculateIntermediateResult(DResultFunction ResultFunction, bool AllowDuplicateReferences)
		{
            IResult CalculatedResult = ExecuteCalculateFunction(ResultFunction, AllowDuplicateReferences);
            if (CalculatedResult.Value == null)
            {
                return null;
            }

            return new CIntermediateResult(CalculatedResult.Value.Value, CalculatedResult.References);
		}
		
		
		public ICapacity CalculateCapacity(DResultFunction ResultFunction, double Demand)
		{
            
            IResult CalculatedResult=  ExecuteCalculateFunction(ResultFunction);
            if (CalculatedResult.Value == null)
            {
                return null;
            }

            return new CCapacity(CalculatedResult.Value.Value, CalculatedResult.References, Demand);
		
		}


        public ICapacity CalculateInteractionCapacity(DResultFunction ResultFunction, double Limit)
		{
            
            IResult CalculatedResult=  ExecuteCalculateFunction(ResultFunction);
            if (CalculatedResult.Value == null)
            {
                return null;
            }

            // The limit becomes the capacity's demand, giving ratio = value / |limit|.
            return new CInteractionCapacity(CalculatedResult.Value.Value, CalculatedResult.References, Limit);

        }
	}
}
