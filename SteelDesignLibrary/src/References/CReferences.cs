/*
 * Abstract reference collector: references are recorded only between Enable and Disable,
 * duplicates are dropped unless allowed, and References hands out a snapshot. Subclasses supply
 * ToString to turn an ID into text.
 */
using System.Collections.Generic;

using SteelDesignLibrary.Attributes;



namespace SteelDesignLibrary.References
{

    public abstract class CReferences: IReferenceList, IReferenceRetriever, IReferenceConversor
    {

        private readonly List<SReference> mList= new List<SReference>();
        private bool mEnabled;
        private bool mAllowDuplicateReferences;
	

	    public abstract string ToString(int ReferenceID);
	

	    private void Clear()
        {

            mList.Clear();
	    }

	
	    private bool ReferenceExist(SReference Reference)
        {
		
		    int i= mList.IndexOf(Reference);
		    if (i == -1) return false;
		
		    return true;
	    }
	

	    /// <summary>
	    /// Returns to the initial state: empty, disabled, duplicates rejected.
	    /// </summary>
	    public virtual void Reset()
        {

		    Clear();
		    mEnabled= false;
		    mAllowDuplicateReferences= false;
	    }

	
	    public virtual IReferences References
        {

            get
            {
                // ToArray copies, so a later Reset or AddReference does not change lists already
                // handed out.
                return new CReferenceList(this, mList.ToArray()); 
            }
	    }

	
	    public virtual void AddReference(int Reference, EPriority Priority)
        {

            AddReference(new CReference(Reference), Priority);
	    }


        public void AddReference(IReference Reference, EPriority Priority)
        {

            if (mEnabled == false) return;

		    SReference nr= new SReference(Priority, Reference);
		    // Duplicates are matched by reference Value alone, so the first priority wins: adding
		    // 5 as Low and then 5 as High keeps only the Low entry.
		    if (mAllowDuplicateReferences == false && ReferenceExist(nr)) return;
		    mList.Add(nr);

	    }


        public virtual void Enable()
        {

		    mEnabled= true;
	    }

	
	    public virtual void Disable()
        {

		    mEnabled = false;
	    }


        public void AllowDuplicateReferences()
        {

		    mAllowDuplicateReferences= true;
	    }
    }
}
