/*
 * Adapts a library axial-compression intermediate-results object to the wrapper's
 * IAxialCompressionIntermediateResults09 interface. Every property except SectionClassification
 * returns a library intermediate-result list wrapped in a new CIIntermediateResultList, and
 * SectionClassification returns the library's classification array inside a
 * CIAxialCompressionClass_Array that shares that array. No value is cached, so each read reflects
 * the wrapped object's current state and builds a fresh wrapper; a null from the library is passed
 * back as null instead of being wrapped. All properties are explicit interface implementations, so
 * callers must hold the interface type to reach them.
 */
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    [ComVisible(false)]
    public class CIAxialCompressionIntermediateResults09 : ITypeCast, IAxialCompressionIntermediateResults09
    {
        /// <summary>
        /// The only state: the library results object every property reads from; it is assigned
        /// once in the constructor and not replaced afterwards.
        /// </summary>
        private CSASteelDesignLibrary.CSA_S16_09.Results.IAxialCompressionIntermediateResults09 mIAxialCompressionIntermediateResults09;

        public CIAxialCompressionIntermediateResults09(CSASteelDesignLibrary.CSA_S16_09.Results.IAxialCompressionIntermediateResults09 IAxialCompressionIntermediateResults09)
        {
            mIAxialCompressionIntermediateResults09 = IAxialCompressionIntermediateResults09;
        }

        /// <summary>
        /// Returns the array the library handed out inside the wrapper, not a copy, so element
        /// writes through the returned collection land in that array; elements are wrapped one at a
        /// time only when indexed.
        /// </summary>
        IAxialCompressionClass_Array IAxialCompressionIntermediateResults09.SectionClassification
        {
            get
            {
                CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IAxialCompressionClass[] SectionClassification = mIAxialCompressionIntermediateResults09.SectionClassification;
                if (SectionClassification == null)
                    return null;
                else
                    return new CIAxialCompressionClass_Array(SectionClassification);
            }
        }
        /// <summary>
        /// Pattern shared by every list property below: read the library list once into a local,
        /// return null if it is missing, otherwise wrap it.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.lambdaFlexuralBucklingr
        {
            get
            {
                // Reading into a local first means the library property is evaluated once, so the
                // null check and the wrapped value come from the same read.
                SteelDesignLibrary.IIntermediateResultList lambdaFlexuralBucklingr = mIAxialCompressionIntermediateResults09.lambdaFlexuralBucklingr;
                if (lambdaFlexuralBucklingr == null)
                    return null;
                else
                    return new CIIntermediateResultList(lambdaFlexuralBucklingr);
            }
        }

        /// <summary>
        /// Read independently of lambdaFlexuralBucklingr, so either of the pair may be null while
        /// the other is wrapped.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.lambdaFlexuralBucklingt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList lambdaFlexuralBucklingt = mIAxialCompressionIntermediateResults09.lambdaFlexuralBucklingt;
                if (lambdaFlexuralBucklingt == null)
                    return null;
                else
                    return new CIIntermediateResultList(lambdaFlexuralBucklingt);
            }
        }
        /// <summary>
        /// Fer and Fet are separate lists; each wrapper is built on demand and not kept, so
        /// comparing two reads by reference returns false.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.Fer
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList Fer = mIAxialCompressionIntermediateResults09.Fer;
                if (Fer == null)
                    return null;
                else
                    return new CIIntermediateResultList(Fer);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.Fet
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList Fet = mIAxialCompressionIntermediateResults09.Fet;
                if (Fet == null)
                    return null;
                else
                    return new CIIntermediateResultList(Fet);
            }
        }
        /// <summary>
        /// Unlike the r and t pairs around it, this is a single list.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.nFlexuralBuckling
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList nFlexuralBuckling = mIAxialCompressionIntermediateResults09.nFlexuralBuckling;
                if (nFlexuralBuckling == null)
                    return null;
                else
                    return new CIIntermediateResultList(nFlexuralBuckling);
            }
        }

        /// <summary>
        /// Kr, Kt, Lr and Lt below follow the same steps; a list the library object does not supply
        /// is reported as null, not as an empty wrapper.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.Kr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList Kr = mIAxialCompressionIntermediateResults09.Kr;
                if (Kr == null)
                    return null;
                else
                    return new CIIntermediateResultList(Kr);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.Kt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList Kt = mIAxialCompressionIntermediateResults09.Kt;
                if (Kt == null)
                    return null;
                else
                    return new CIIntermediateResultList(Kt);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.Lr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList Lr = mIAxialCompressionIntermediateResults09.Lr;
                if (Lr == null)
                    return null;
                else
                    return new CIIntermediateResultList(Lr);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.Lt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList Lt = mIAxialCompressionIntermediateResults09.Lt;
                if (Lt == null)
                    return null;
                else
                    return new CIIntermediateResultList(Lt);
            }
        }

        /// <summary>
        /// SlendernessRatior and SlendernessRatiot come straight from the wrapped object; the
        /// wrapper computes nothing from the K and L lists above.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.SlendernessRatior
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList SlendernessRatior = mIAxialCompressionIntermediateResults09.SlendernessRatior;
                if (SlendernessRatior == null)
                    return null;
                else
                    return new CIIntermediateResultList(SlendernessRatior);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.SlendernessRatiot
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList SlendernessRatiot = mIAxialCompressionIntermediateResults09.SlendernessRatiot;
                if (SlendernessRatiot == null)
                    return null;
                else
                    return new CIIntermediateResultList(SlendernessRatiot);
            }
        }

        /// <summary>
        /// Ae is returned as a list wrapper like the others; the list type comes from the shared
        /// SteelDesignLibrary namespace rather than the CSASteelDesignLibrary one, so
        /// CIIntermediateResultList serves every property.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.Ae
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList Ae = mIAxialCompressionIntermediateResults09.Ae;
                if (Ae == null)
                    return null;
                else
                    return new CIIntermediateResultList(Ae);
            }
        }
        /// <summary>
        /// Fez, FeFlexuralTorsionalBuckling, lambdaFlexuralTorsionalBuckling and
        /// nFlexuralTorsionalBuckling form the group that follows; each is fetched separately, so
        /// lists read at different moments can disagree if the wrapped object changes between
        /// reads.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.Fez
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList Fez = mIAxialCompressionIntermediateResults09.Fez;
                if (Fez == null)
                    return null;
                else
                    return new CIIntermediateResultList(Fez);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.FeFlexuralTorsionalBuckling
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList FeFlexuralTorsionalBuckling = mIAxialCompressionIntermediateResults09.FeFlexuralTorsionalBuckling;
                if (FeFlexuralTorsionalBuckling == null)
                    return null;
                else
                    return new CIIntermediateResultList(FeFlexuralTorsionalBuckling);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.lambdaFlexuralTorsionalBuckling
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList lambdaFlexuralTorsionalBuckling = mIAxialCompressionIntermediateResults09.lambdaFlexuralTorsionalBuckling;
                if (lambdaFlexuralTorsionalBuckling == null)
                    return null;
                else
                    return new CIIntermediateResultList(lambdaFlexuralTorsionalBuckling);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.nFlexuralTorsionalBuckling
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList nFlexuralTorsionalBuckling = mIAxialCompressionIntermediateResults09.nFlexuralTorsionalBuckling;
                if (nFlexuralTorsionalBuckling == null)
                    return null;
                else
                    return new CIIntermediateResultList(nFlexuralTorsionalBuckling);
            }
        }

        /// <summary>
        /// Ks and Ls close the set of lists; like the others they can be read in any order and any
        /// number of times without side effects in this wrapper.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.Ks
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList Ks = mIAxialCompressionIntermediateResults09.Ks;
                if (Ks == null)
                    return null;
                else
                    return new CIIntermediateResultList(Ks);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IAxialCompressionIntermediateResults09.Ls
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList Ls = mIAxialCompressionIntermediateResults09.Ls;
                if (Ls == null)
                    return null;
                else
                    return new CIIntermediateResultList(Ls);
            }
        }
        /// <summary>
        /// Returns the wrapped object with its library type, for code that needs the unwrapped
        /// results.
        /// </summary>
        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.IAxialCompressionIntermediateResults09 GetInterface()
        {
            return mIAxialCompressionIntermediateResults09;
        }
        /// <summary>
        /// ITypeCast member: the same object as GetInterface, typed as object.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIAxialCompressionIntermediateResults09;
        }
    }
}
