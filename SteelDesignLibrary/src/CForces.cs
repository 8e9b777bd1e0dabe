/*
 * Growable list of forces that builds each entry as the concrete type CF and hands it out as the
 * interface F. Add creates a force with the given UID, stores it and returns it for the caller to
 * fill in.
 */
using System;
using System.Collections.Generic;


namespace SteelDesignLibrary
{

    public class CForces <CF, F, FS>: IForces<F, FS> 

        where CF: CForceBase, F, new()

        where F: IForceBase

        where FS: class, IForces<F,FS>

    {

        private List<CF> mForces = new List<CF>();
	

	    public void Clear()
        {

            mForces.Clear();
        }


        public F Add(int UID)
        {

            CF nf = new CF();
            nf.UID = UID;
            mForces.Add(nf);
		    return nf;
	    }

	
	    public int Count
        {
            
            get
            {
                return mForces.Count;
            }
	    }
	
	
	    public F this[int Index]
        {

            get 
            { 
                return mForces[Index]; 
            }
	    }

        public FS Clone()
        {

            // MemberwiseClone copies fields only, so the clone is given its own copy of the
            // mForces list.
            CForces<CF, F, FS> c = (CForces<CF, F, FS>)this.MemberwiseClone();
            // Both lists hold the same force objects, so changing a force's values shows in the
            // clone too.
            c.mForces = new List<CF>(mForces);
            return c as FS;

        }

    }
}
