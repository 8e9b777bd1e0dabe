/*
 * Holds a result function and its output: Value stays null until Calculate runs the function, and
 * the calculator sets References afterwards.
 */
using SteelDesignLibrary.References;


namespace SteelDesignLibrary
{
	public class CResult: IResult
	{

        private readonly DResultFunction mResultFunction;
		private IReferences mReferences;
		private double? mValue= null;
		
		
		public CResult(DResultFunction ResultFunction)
		{
			
			mResultFunction= ResultFunction;
		}
		
		
		public void Calculate()
		{
			
			// Each call reruns the function and overwrites Value.
			mValue= mResultFunction(); 
		}


        public double? Value
		{
			get {return mValue;}
		}
		
		
		public IReferences References
		{
			get {return mReferences;}
			set {mReferences= value;}
		}
	}
}
