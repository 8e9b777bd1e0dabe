/*
 * Exposes a seismic intermediate-results object of CSASteelDesignLibrary.CSA_S16_09 through the
 * wrapper interface ISeismicDesignIntermediateResults09. The constructor stores the library
 * object. Each getter reads the library property of the same name and wraps a non-null result in a
 * new wrapper object: a CIIntermediateResultList for the thirteen list properties, and a
 * CESectionClass_Array for the section-class array. A null result is passed through as null. No
 * value is cached, so each read builds a fresh wrapper around whatever the library returns at that
 * moment. GetInterface and GetOriginalObject hand back the stored library object, so code holding
 * only the wrapper can reach it.
 */
using System.Runtime.InteropServices;
using WrapperSteelDesign;
namespace WrapperCSASteelDesign
{
    [ComVisible(false)]
    public class CISeismicDesignIntermediateResults09 : ITypeCast, ISeismicDesignIntermediateResults09
    {
        /// <summary>
        /// This is the only state. Every member reads it; it is set once in the constructor and
        /// never reassigned, so each property read sees the library's current values rather than a
        /// snapshot.
        /// </summary>
        private CSASteelDesignLibrary.CSA_S16_09.Results.ISeismicDesignIntermediateResults09
            mISeismicDesignIntermediateResults09;
        /// <summary>
        /// Stores the library object without checking it. A null argument is accepted here, and
        /// every property getter then throws NullReferenceException on first use.
        /// </summary>
        public CISeismicDesignIntermediateResults09(
            CSASteelDesignLibrary.CSA_S16_09.Results.ISeismicDesignIntermediateResults09
                ISeismicDesignIntermediateResults09)
        {
            mISeismicDesignIntermediateResults09 = ISeismicDesignIntermediateResults09;
        }
        #region ISeismicDesignIntermediateResults09 Members
        /// <summary>
        /// This is an explicit interface implementation, as are all getters in this region. They
        /// can be reached only through an ISeismicDesignIntermediateResults09 reference, not
        /// through a CISeismicDesignIntermediateResults09 variable.
        /// </summary>
        ESectionClass_Array
            ISeismicDesignIntermediateResults09.MaximumSectionClassForMomentFrame
        {
            get
            {
                // The library returns an array of its own ESectionClass type. It is not converted
                // element by element here but handed whole to CESectionClass_Array, which presents
                // it as the wrapper's ESectionClass_Array.
                CSASteelDesignLibrary.CSA_S16_09.DesignCode.ESectionClass[] eSection =
                    mISeismicDesignIntermediateResults09.
                        MaximumSectionClassForMomentFrame;
                if (eSection != null) return new CESectionClass_Array(
                    eSection);
                // Null stays null, so a caller can tell a missing array from an empty one; an
                // empty but non-null array is still wrapped.
                return null;
            }
        }
        /// <summary>
        /// Every list getter below follows this pattern: read the library list, wrap a non-null one
        /// in a new CIIntermediateResultList, and return null otherwise. Because a new wrapper is
        /// built on each read, comparing two reads of the same property by reference gives false.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList
            ISeismicDesignIntermediateResults09.ProbableYieldStress
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.ProbableYieldStress;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList
            ISeismicDesignIntermediateResults09.MinimumProbableYieldStress
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.
                        MinimumProbableYieldStress;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList
            ISeismicDesignIntermediateResults09.MaximumFactoredAxialLoad
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.
                        MaximumFactoredAxialLoad;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        /// <summary>
        /// Reads the library member k directly; the wrapper adds no conversion or check beyond the
        /// null test.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList ISeismicDesignIntermediateResults09.k
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.k;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList ISeismicDesignIntermediateResults09.Lcr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.Lcr;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList
            ISeismicDesignIntermediateResults09.MaximumSlendernessRatio
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.
                        MaximumSlendernessRatio;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList
            ISeismicDesignIntermediateResults09.MaximumSlendernessRatioOfIndividualPart
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.
                        MaximumSlendernessRatioOfIndividualPart;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList
            ISeismicDesignIntermediateResults09.SlendernessRatioOfIndividualPart
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.
                        SlendernessRatioOfIndividualPart;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList
            ISeismicDesignIntermediateResults09.MaximumWidthToThicknessRatio
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.
                        MaximumWidthToThicknessRatio;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList
            ISeismicDesignIntermediateResults09.ProbableTensileResistance
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.
                        ProbableTensileResistance;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList ISeismicDesignIntermediateResults09.Cr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.Cr;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList
            ISeismicDesignIntermediateResults09.ProbableCompressiveResistance
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.
                        ProbableCompressiveResistance;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList
            ISeismicDesignIntermediateResults09.ProbablePostBucklingCompressiveResistance
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mISeismicDesignIntermediateResults09.
                        ProbablePostBucklingCompressiveResistance;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        #endregion
        #region ITypeCast Members
        /// <summary>
        /// Gives typed access to the stored library object and is hidden from COM. Unlike the
        /// getters, it does not wrap, so callers get the very reference passed to the constructor,
        /// or null if null was passed.
        /// </summary>
        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.ISeismicDesignIntermediateResults09
            GetInterface()
        {
            return mISeismicDesignIntermediateResults09;
        }
        /// <summary>
        /// Returns the same reference as GetInterface but typed as object, so code that knows only
        /// the ITypeCast side can unwrap any wrapper. TypeCasting's Is and As call a method of this
        /// name to get the library object's runtime type, or to pass that object on to another
        /// wrapper's constructor.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISeismicDesignIntermediateResults09;
        }
        #endregion
    }
}
