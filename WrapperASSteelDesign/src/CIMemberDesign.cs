/*
 * Connects the wrapper member-design interface to an AS4100_98 member design. Criteria hands out a
 * new CIMemberDesignCriteria around the inner criteria on each read, and Design unwraps the
 * supplied forces, runs the inner design and wraps its results.
 */
using AS4100_98;
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    [ComVisibleAttribute(false)]
    public class CIMemberDesign : ITypeCast, IMemberDesign
    {
        private AS4100_98.IMemberDesign mIMemberDesign;

        public CIMemberDesign(AS4100_98.IMemberDesign IMemberDesign)
        {
            this.mIMemberDesign = IMemberDesign;
        }

        [ComVisibleAttribute(false)]
        public AS4100_98.IMemberDesign GetInterface()
        {
            return this.mIMemberDesign;
        }

        IMemberDesignCriteria IMemberDesign.Criteria
        {
            get
            {
                AS4100_98.IMemberDesignCriteria t = this.mIMemberDesign.Criteria;

                if (t == null)
                    return null;

                return new CIMemberDesignCriteria(t);
            }
        }

        /// <summary>
        /// Forces must not be null, because its GetInterface is called before the inner design
        /// runs; a null result from the inner design is returned as null.
        /// </summary>
        IMemberDesignResults IMemberDesign.Design(IForces Forces)
        {
            AS4100_98.IMemberDesignResults t = this.mIMemberDesign.Design(Forces.GetInterface());

            if (t == null)
                return null;

            return new CIMemberDesignResults(t);
        }

        [ComVisibleAttribute(false)]
        public object GetOriginalObject()
        {
            return mIMemberDesign;
        }
    }
}
