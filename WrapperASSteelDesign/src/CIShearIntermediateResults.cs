/*
 * Adapts an AS4100_98.IShearIntermediateResults object to the wrapper-side
 * IShearIntermediateResults interface. Every property follows one pattern: it fetches one
 * intermediate-result list from the held object, then returns null when the library gave none, or
 * a new CIIntermediateResultList around it. Nothing is cached, so each read creates a fresh
 * wrapper and reflects the current state of the underlying object. All properties are explicit
 * interface implementations, so callers need an IShearIntermediateResults reference to see them.
 * GetInterface and GetOriginalObject return the held object for code that needs the library type.
 */
using System.Runtime.InteropServices;
using WrapperSteelDesign;

namespace WrapperASSteelDesign
{
    //Cast to regular interface
    [ComVisible(false)]
    public class CIShearIntermediateResults : ITypeCast, IShearIntermediateResults
    {
        /// <summary>
        /// The held library object, assigned only in the constructor. A null here is not checked
        /// and would make any property read throw NullReferenceException.
        /// </summary>
        AS4100_98.IShearIntermediateResults mIShearIntermediateResults;

        /// <summary>
        /// Stores the caller's object by reference, so values later produced through the library
        /// are visible through this wrapper.
        /// </summary>
        public CIShearIntermediateResults(AS4100_98.IShearIntermediateResults IShearIntermediateResults)
        {
            mIShearIntermediateResults = IShearIntermediateResults;
        }

        /// <summary>
        /// Each getter forwards to the library member of the same name. Exposing a further library
        /// result takes both a matching getter here and a member in IShearIntermediateResults.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.WebFyShear
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.WebFyShear;
                // Null is passed through rather than wrapped, so callers test for a missing result
                // with a plain null check instead of inspecting an empty wrapper.
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.FlangeFyShear
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.FlangeFyShear;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.AlphaV
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.AlphaV;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.AlphaD
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.AlphaD;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.AlphaF
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.AlphaF;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        /// <summary>
        /// The r and t suffixed pairs, such as LambdaWpr/LambdaWpt and Vbr/Vbt, are forwarded
        /// independently; neither getter reads the other.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.LambdaWpr
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.LambdaWpr;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.LambdaWpt
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.LambdaWpt;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.Vbr
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.Vbr;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.Vbt
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.Vbt;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.Vwr
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.Vwr;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.Vwt
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.Vwt;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.Vur
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.Vur;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.Vut
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.Vut;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.Vvr
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.Vvr;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.Vvt
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.Vvt;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        /// <summary>
        /// The name ReductionFactorr must stay exactly as the library and interface spell it.
        /// Renaming it here alone breaks both the forwarding call and the interface implementation.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.ReductionFactorr
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.ReductionFactorr;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.ReductionFactort
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.ReductionFactort;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.Vvmr
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.Vvmr;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults.Vvmt
        {
            get 
            {
                SteelDesignLibrary.IIntermediateResultList IntermediateResultList = mIShearIntermediateResults.Vvmt;
                if (IntermediateResultList == null) return null;
                else return new CIIntermediateResultList(IntermediateResultList);
            }
        }

        /// <summary>
        /// Public, typed accessor for the wrapped object. Unlike the properties, it wraps nothing
        /// and returns the same reference on every call.
        /// </summary>
        [ComVisible(false)]
        public AS4100_98.IShearIntermediateResults GetInterface()
        {
            return mIShearIntermediateResults;
        }

        /// <summary>
        /// Returns the same reference as GetInterface, but typed as object, for code that reaches
        /// this wrapper only through ITypeCast.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIShearIntermediateResults;
        }
    }
}
