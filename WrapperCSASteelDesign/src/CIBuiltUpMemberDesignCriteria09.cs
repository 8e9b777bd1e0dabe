/*
 * Lets callers read and set the bolts-and-welds distribution of a CSA S16-09 built-up member's
 * design criteria through the wrapper enum, writing changes straight into the wrapped library
 * object.
 */
namespace WrapperCSASteelDesign {
    using CSASteelDesignLibrary.CSA_S16_09.Member;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class CIBuiltUpMemberDesignCriteria09 : ITypeCast, IBuiltUpMemberDesignCriteria09 {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IBuiltUpMemberDesignCriteria09 mIBuiltUpMemberDesignCriteria09;

        public CIBuiltUpMemberDesignCriteria09(CSASteelDesignLibrary.CSA_S16_09.Member.IBuiltUpMemberDesignCriteria09 IBuiltUpMemberDesignCriteria09) {
            mIBuiltUpMemberDesignCriteria09 = IBuiltUpMemberDesignCriteria09;
        }
        EBoltsAndWeldsDistribution IBuiltUpMemberDesignCriteria09.BoltsAndWeldsDistribution {
            // Converts between the wrapper and library enums by underlying integer value, not by
            // name, so the two enums must keep matching values. An integer with no named member in
            // the target enum passes through unchecked in both directions.
            get { return (WrapperCSASteelDesign.EBoltsAndWeldsDistribution)mIBuiltUpMemberDesignCriteria09.BoltsAndWeldsDistribution; }
            set { mIBuiltUpMemberDesignCriteria09.BoltsAndWeldsDistribution = (CSASteelDesignLibrary.CSA_S16_09.Member.EBoltsAndWeldsDistribution)value; }
        }

        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Member.IBuiltUpMemberDesignCriteria09 GetInterface() {
            return mIBuiltUpMemberDesignCriteria09;
        }

        [ComVisible(false)]
        public object GetOriginalObject() {
            return mIBuiltUpMemberDesignCriteria09;
        }
    }
}
