/*
 * Exposes the moment amplification intermediate results of an AS4100_98 design through the wrapper
 * interface. Each of the ten explicit properties reads one SteelDesignLibrary intermediate result
 * list from the inner object and returns it in a new CIIntermediateResultList, or null when the
 * inner list is null. The properties come in r and t pairs with the same shape. All are read-only,
 * so this wrapper never changes the inner results.
 */
using AS4100_98;
using WrapperSteelDesign;
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    [ComVisibleAttribute(false)]
    public class CIMomentAmplificationIntermediateResults : ITypeCast,  IMomentAmplificationIntermediateResults
    {  
        /// <summary>
        /// The only field; every property reads it at call time and nothing is cached.
        /// </summary>
        private AS4100_98.IMomentAmplificationIntermediateResults mIMomentAmplificationIntermediateResults;

        public CIMomentAmplificationIntermediateResults(AS4100_98.IMomentAmplificationIntermediateResults IMomentAmplificationIntermediateResults)
        {
            this.mIMomentAmplificationIntermediateResults = IMomentAmplificationIntermediateResults;
        }

        /// <summary>
        /// A fresh CIIntermediateResultList is built on each read, so repeated reads give different
        /// wrapper objects around the same inner list.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IMomentAmplificationIntermediateResults.Deltabr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIMomentAmplificationIntermediateResults.Deltabr;

                // Null is returned as null rather than wrapped, so a caller can tell an absent
                // list from an empty one.
                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        /// <summary>
        /// Deltabt is the t counterpart of Deltabr and reads a separate inner list.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IMomentAmplificationIntermediateResults.Deltabt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIMomentAmplificationIntermediateResults.Deltabt;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        /// <summary>
        /// Deltasr and Deltast mirror the Deltab pair and share no data with it.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IMomentAmplificationIntermediateResults.Deltasr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIMomentAmplificationIntermediateResults.Deltasr;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IMomentAmplificationIntermediateResults.Deltast
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIMomentAmplificationIntermediateResults.Deltast;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        /// <summary>
        /// cmr and cmt follow the same null test and wrapping as the Delta pairs above.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IMomentAmplificationIntermediateResults.cmr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIMomentAmplificationIntermediateResults.cmr;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IMomentAmplificationIntermediateResults.cmt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIMomentAmplificationIntermediateResults.cmt;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        /// <summary>
        /// Nombr and Nombt are handled the same way, each reading its own inner list independently
        /// of the others.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IMomentAmplificationIntermediateResults.Nombr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIMomentAmplificationIntermediateResults.Nombr;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IMomentAmplificationIntermediateResults.Nombt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIMomentAmplificationIntermediateResults.Nombt;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        /// <summary>
        /// Mampr and Mampt end the set; like every property here they have no setter.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IMomentAmplificationIntermediateResults.Mampr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIMomentAmplificationIntermediateResults.Mampr;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IMomentAmplificationIntermediateResults.Mampt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIMomentAmplificationIntermediateResults.Mampt;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        /// <summary>
        /// Returns the wrapped AS4100_98 object with its declared type, unlike GetOriginalObject,
        /// which returns the same instance as object.
        /// </summary>
        [ComVisibleAttribute(false)]
        public AS4100_98.IMomentAmplificationIntermediateResults GetInterface()
        {
            return this.mIMomentAmplificationIntermediateResults;
        }

        [ComVisibleAttribute(false)]
        public object GetOriginalObject()
        {
            return mIMomentAmplificationIntermediateResults;
        }
    }
}
