/*
 * Adapts an AS4100_98.ITaperedMemberDesign object to the wrapper ITaperedMemberDesign interface.
 * Criteria wraps the library's criteria in a new CITaperedMemberDesignCriteria on each read.
 * Design unwraps the wrapper forces with GetInterface, runs the library design, and wraps any
 * non-null result in CIMemberDesignResults.
 */
using System.Runtime.InteropServices;
using WrapperSteelDesign;

namespace WrapperASSteelDesign
{
    //Cast as for interface ITaperedMemberDesign
    [ComVisible(false)]
    public class CITaperedMemberDesign : ITypeCast, ITaperedMemberDesign
    {
        AS4100_98.ITaperedMemberDesign mITaperedMemberDesign;

        public CITaperedMemberDesign(AS4100_98.ITaperedMemberDesign ITaperedMemberDesign)
        {
            mITaperedMemberDesign = ITaperedMemberDesign;
        }
        //interface override
        ITaperedMemberDesignCriteria ITaperedMemberDesign.Criteria
        {
            get 
            {
                AS4100_98.ITaperedMemberDesignCriteria TaperedMemberDesignCriteria = mITaperedMemberDesign.Criteria;
                if (TaperedMemberDesignCriteria == null) return null;
                else return new CITaperedMemberDesignCriteria(TaperedMemberDesignCriteria);
            }
        }

        [ComVisible(false)]
        public AS4100_98.ITaperedMemberDesign GetInterface()
        {
            return mITaperedMemberDesign;
        }

        //interface override
        IMemberDesignResults ITaperedMemberDesign.Design(IForces Forces)
        {
            // Forces must not be null: its GetInterface is called before the library runs, so a
            // null argument throws NullReferenceException here.
            AS4100_98.IMemberDesignResults MemberDesignResults = mITaperedMemberDesign.Design(Forces.GetInterface());
            if (MemberDesignResults == null) return null;
            else return new CIMemberDesignResults(MemberDesignResults);
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mITaperedMemberDesign;
        }
    }
}
