/*
 * Defines two classification records. One is for axial compression and holds a single limit, a
 * ratio, the resulting class and a reduction area. The other is for flexural compression and holds
 * three limits, a ratio and the class. Each constructor sets every value once, and getters read
 * them back. Because the fields are readonly, a record cannot change after creation, so one
 * instance can sit in several per-force array entries without diverging.
 */
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;

namespace CSASteelDesignLibrary.CSA_S16_09.SectionClassifier
{
    class CAxialCompressionClass : IAxialCompressionClass
    {
        private readonly double mLimit;
        private readonly double mRatio;
        private readonly ESectionClass mSectionClass;
        private readonly double mReductionArea;

        /// <summary>
        /// Stores the arguments as given, with no range check and no comparison between them, so
        /// Ratio and Limit are whatever the caller computed.
        /// </summary>
        public CAxialCompressionClass(double Limit, double Ratio, ESectionClass SectionClass, double ReductionArea)
		{
            mLimit = Limit;
            mRatio = Ratio;
            mSectionClass = SectionClass;
            mReductionArea = ReductionArea;
		}

        public double Limit { get { return mLimit; } }
        public double Ratio { get { return mRatio; } }
        public ESectionClass SectionClass { get { return mSectionClass; } }
        public double ReductionArea { get { return mReductionArea; } }
    }

    class CFlexuralCompressionClass : IFlexuralCompressionClass
    {
        private readonly double mLimit1;
        private readonly double mLimit2;
        private readonly double mLimit3;
        private readonly double mRatio;
        private readonly ESectionClass mSectionClass;

        /// <summary>
        /// Limit1, Limit2 and Limit3 are taken in argument order, with no sorting and no check that
        /// they rise. SectionClass is stored as passed rather than derived from Ratio here.
        /// </summary>
        public CFlexuralCompressionClass(double Limit1, double Limit2, double Limit3, double Ratio, ESectionClass SectionClass)
		{
            mLimit1 = Limit1;
            mLimit2 = Limit2;
            mLimit3 = Limit3;
            mRatio = Ratio;
            mSectionClass = SectionClass;
		}

        public double Limit1 { get { return mLimit1; } }
        public double Limit2 { get { return mLimit2; } }
        public double Limit3 { get { return mLimit3; } }
        public double Ratio { get { return mRatio; } }
        public ESectionClass SectionClass { get { return mSectionClass; } }


    }


}
