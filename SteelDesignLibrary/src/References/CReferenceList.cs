/*
 * Read-only view over a snapshot of prioritized references, turning IDs into text through the
 * conversor it is given. It can format every reference, or pick one by priority: the last High
 * one, failing that the last Medium, then the last Low.
 */
using SteelDesignLibrary.Attributes;



namespace SteelDesignLibrary.References
{
    
    internal class CReferenceList: IReferences
	{
		private readonly SReference[] mReferences;
		private readonly IReferenceConversor mReferenceConversor;
		
		
		public CReferenceList(IReferenceConversor ReferenceConversor, SReference[] References)
		{
			
			mReferenceConversor= ReferenceConversor;
			mReferences= References;
		}
		
		
		public string ToText(int Index)
		{
			
			// Without a conversor every entry formats as an empty string.
			if (mReferenceConversor == null) return "";
			
			return mReferenceConversor.ToString(mReferences[Index].Reference.Value);
		}
		
		
		/// <summary>
		/// E.g. three references give "a, b, c"; an empty list gives "".
		/// </summary>
		public string ToTextSeparatedByComma()
		{
			
			if (Count == 0)
            {
				return "";
			}
			
			string Text= ToText(0);
			
			for (int i= 1; i < Count; i++)
            {
				Text+= ", "+ ToText(i);
			}

		    return Text;
		}
		
		
		public IReference this[int Index]
		{
			get {return mReferences[Index].Reference;}
		}
		
		
		public int Count
		{
			get {return mReferences.Length;}
		}
		
		
		/// <summary>
		/// Scans the whole array so the last match wins; null when no reference has that priority.
		/// </summary>
		private IReference LastEqualPriorityReference(EPriority Priority)
		{
			
			IReference HigherReference= null;
			foreach (SReference Reference in mReferences)
			{
				if (Reference.Priority == Priority)
				{
					HigherReference= Reference.Reference;
				}
			}
			
			return HigherReference;
		}
		
		
		public string HigherReferenceToText()
		{
			
			IReference HigherReference= HigherReferenceItem(); 
			
			if (HigherReference == null) return "";
			
			return mReferenceConversor.ToString(HigherReference.Value);
		}
		
		
		/// <summary>
		/// E.g. [A Low, B High, C High] gives C; an empty list gives null.
		/// </summary>
		public IReference HigherReferenceItem()
		{
			
			IReference HigherReference= LastEqualPriorityReference(EPriority.High);
			if (HigherReference == null)
			{
				HigherReference= LastEqualPriorityReference(EPriority.Medium);
			}
			
			
			if (HigherReference == null)
			{
				HigherReference= LastEqualPriorityReference(EPriority.Low);
			}

		    return HigherReference;
		}
	}
}
