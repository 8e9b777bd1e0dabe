/*
 * Wraps an AS4100_98 member design criteria result so its values can be read and replaced through
 * the wrapper IMemberDesignCriteriaResults interface. The five length values are plain doubles
 * forwarded both ways. The five intermediate results are wrapped in a new
 * WrapperSteelDesign.CIIntermediateResult on each read, with null returned as null. On write the
 * wrapper is unwrapped with GetInterface, so the inner object stores the underlying
 * SteelDesignLibrary result rather than the wrapper.
 */
using AS4100_98;
using WrapperSteelDesign;
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    [ComVisibleAttribute(false)]
    public class CIMemberDesignCriteriaResults : ITypeCast, IMemberDesignCriteriaResults
    {
        /// <summary>
        /// All values live in this inner result and the wrapper keeps no copies, so writes through
        /// it are visible to any other holder of the inner object.
        /// </summary>
        private AS4100_98.IMemberDesignCriteriaResults mIMemberDesignCriteriaResults;

        public CIMemberDesignCriteriaResults(AS4100_98.IMemberDesignCriteriaResults IMemberDesignCriteriaResults)
        {
            this.mIMemberDesignCriteriaResults = IMemberDesignCriteriaResults;
        }

        [ComVisibleAttribute(false)]
        public AS4100_98.IMemberDesignCriteriaResults GetInterface()
        {
            return this.mIMemberDesignCriteriaResults;
        }

        /// <summary>
        /// Unlike the criteria input, where Lz is an INullableDouble adapter, the result holds a
        /// plain double that can also be overwritten here.
        /// </summary>
        public double Lz
        {
            get
            {
                return this.mIMemberDesignCriteriaResults.Lz;
            }
            set
            {
                this.mIMemberDesignCriteriaResults.Lz = value;
            }
        }

        public double UnbracedLengthBendingTop
        {
            get
            {
                return this.mIMemberDesignCriteriaResults.UnbracedLengthBendingTop;
            }
            set
            {
                this.mIMemberDesignCriteriaResults.UnbracedLengthBendingTop = value;
            }
        }

        public double UnbracedLengthBendingBot
        {
            get
            {
                return this.mIMemberDesignCriteriaResults.UnbracedLengthBendingBot;
            }
            set
            {
                this.mIMemberDesignCriteriaResults.UnbracedLengthBendingBot = value;
            }
        }

        public double UnbracedLengthCompressionr
        {
            get
            {
                return this.mIMemberDesignCriteriaResults.UnbracedLengthCompressionr;
            }
            set
            {
                this.mIMemberDesignCriteriaResults.UnbracedLengthCompressionr = value;
            }
        }

        public double UnbracedLengthCompressiont
        {
            get
            {
                return this.mIMemberDesignCriteriaResults.UnbracedLengthCompressiont;
            }
            set
            {
                this.mIMemberDesignCriteriaResults.UnbracedLengthCompressiont = value;
            }
        }

        /// <summary>
        /// Each read builds a fresh wrapper, so two reads return different objects over the same
        /// inner result and are not equal by reference.
        /// </summary>
        WrapperSteelDesign.IIntermediateResult IMemberDesignCriteriaResults.KtAxialTension
        {
            get
            {
                SteelDesignLibrary.IIntermediateResult t = this.mIMemberDesignCriteriaResults.KtAxialTension;

                if (t == null)
                    return null;

                return new WrapperSteelDesign.CIIntermediateResult(t);
            }
            // The setter unwraps value with GetInterface, so it needs a non-null wrapper; the
            // unwrapped SteelDesignLibrary result is what the inner object keeps.
            set
            {
                this.mIMemberDesignCriteriaResults.KtAxialTension = value.GetInterface();
            }
        }

        WrapperSteelDesign.IIntermediateResult IMemberDesignCriteriaResults.ker
        {
            get
            {
                SteelDesignLibrary.IIntermediateResult t = this.mIMemberDesignCriteriaResults.ker;

                if (t == null)
                    return null;

                return new WrapperSteelDesign.CIIntermediateResult(t);
            }
            // Reading back after a set yields a new wrapper around the stored inner result, not
            // the object that was passed in.
            set
            {
                this.mIMemberDesignCriteriaResults.ker = value.GetInterface();
            }
        }

        WrapperSteelDesign.IIntermediateResult IMemberDesignCriteriaResults.ket
        {
            get
            {
                SteelDesignLibrary.IIntermediateResult t = this.mIMemberDesignCriteriaResults.ket;

                if (t == null)
                    return null;

                return new WrapperSteelDesign.CIIntermediateResult(t);
            }
            set
            {
                this.mIMemberDesignCriteriaResults.ket = value.GetInterface();
            }
        }

        /// <summary>
        /// ktBendingTop and ktBendingBot are separate inner results, whereas the criteria input
        /// exposes a single ktBending value.
        /// </summary>
        WrapperSteelDesign.IIntermediateResult IMemberDesignCriteriaResults.ktBendingTop
        {
            get
            {
                SteelDesignLibrary.IIntermediateResult t = this.mIMemberDesignCriteriaResults.ktBendingTop;

                if (t == null)
                    return null;

                return new WrapperSteelDesign.CIIntermediateResult(t);
            }
            set
            {
                this.mIMemberDesignCriteriaResults.ktBendingTop = value.GetInterface();
            }
        }

        WrapperSteelDesign.IIntermediateResult IMemberDesignCriteriaResults.ktBendingBot
        {
            get
            {
                SteelDesignLibrary.IIntermediateResult t = this.mIMemberDesignCriteriaResults.ktBendingBot;

                if (t == null)
                    return null;

                return new WrapperSteelDesign.CIIntermediateResult(t);
            }
            set
            {
                this.mIMemberDesignCriteriaResults.ktBendingBot = value.GetInterface();
            }
        }

        /// <summary>
        /// Returns the same inner result as GetInterface, typed as object.
        /// </summary>
        [ComVisibleAttribute(false)]
        public object GetOriginalObject()
        {
            return mIMemberDesignCriteriaResults;
        }
    }
}
