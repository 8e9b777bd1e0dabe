/*
 * Adapts an AS4100_98.ITaperedMemberDesignCriteria object to three wrapper-side criteria
 * interfaces at once: ITaperedMemberDesignCriteria, this namespace's IMemberDesignCriteria and
 * WrapperSteelDesign.IMemberDesignCriteria. Plain double and bool properties read and write
 * straight through to the held object. Enum properties convert between this namespace's enums and
 * the AS4100_98 ones by numeric value. The optional numeric inputs are exposed as INullableDouble
 * helper objects built once in the constructor. All criteria values are stored in the held library
 * object, and the GetInterface variants return that one object under different static types.
 */
using System.Runtime.InteropServices;
using WrapperSteelDesign;
using WrapperSystem;

namespace WrapperASSteelDesign
{
    //Cast as for interface ITaperedMemberDesignCriteria
    [ComVisible(false)]
    public class CITaperedMemberDesignCriteria : ITypeCast, ITaperedMemberDesignCriteria, IMemberDesignCriteria, WrapperSteelDesign.IMemberDesignCriteria
    {
        /// <summary>
        /// The single library object that every plain and enum property reads and writes. Each
        /// helper built in the constructor is given this same object.
        /// </summary>
        AS4100_98.ITaperedMemberDesignCriteria mITaperedMemberDesignCriteria;

        /// <summary>
        /// The ten INullableDouble helpers are created here, once, and never reassigned. Each such
        /// property therefore returns the same helper instance on every read, unlike the per-read
        /// wrapper that CITaperedMemberDesign.Criteria returns.
        /// </summary>
        public CITaperedMemberDesignCriteria(AS4100_98.ITaperedMemberDesignCriteria ITaperedMemberDesignCriteria)
        {
            // The argument is not checked for null; with a null argument, the plain properties
            // would throw NullReferenceException when used.
            mITaperedMemberDesignCriteria = ITaperedMemberDesignCriteria;
            mSpacingBetweenStiffeners = new CITaperedMemberDesignCriteria_SpacingBetweenStiffeners(ITaperedMemberDesignCriteria);
            mKtAxialTension = new CITaperedMemberDesignCriteria_KtAxialTension(ITaperedMemberDesignCriteria);
            mLz = new CITaperedMemberDesignCriteria_Lz(ITaperedMemberDesignCriteria);
            mUnbracedLengthBendingTop = new CITaperedMemberDesignCriteria_UnbracedLengthBendingTop(ITaperedMemberDesignCriteria);
            mUnbracedLengthBendingBot = new CITaperedMemberDesignCriteria_UnbracedLengthBendingBot(ITaperedMemberDesignCriteria); 
            mUnbracedLengthCompressionr = new CITaperedMemberDesignCriteria_UnbracedLengthCompressionr(ITaperedMemberDesignCriteria);
            mUnbracedLengthCompressiont = new CITaperedMemberDesignCriteria_UnbracedLengthCompressiont(ITaperedMemberDesignCriteria);
            mker = new CITaperedMemberDesignCriteria_ker(ITaperedMemberDesignCriteria);
            mket = new CITaperedMemberDesignCriteria_ket(ITaperedMemberDesignCriteria);
            mktBending = new CITaperedMemberDesignCriteria_ktBending(ITaperedMemberDesignCriteria);
        }

        //interface override
        public double dmTopFlange
        {
            get { return mITaperedMemberDesignCriteria.dmTopFlange;}
            set { mITaperedMemberDesignCriteria.dmTopFlange = value;}
        }

        //interface override
        public double dmBotFlange
        {
            get { return mITaperedMemberDesignCriteria.dmBotFlange; }
            set { mITaperedMemberDesignCriteria.dmBotFlange = value; }
        }

        //interface override
        public double TanAlpha
        {
            get { return mITaperedMemberDesignCriteria.TanAlpha; }
            set { mITaperedMemberDesignCriteria.TanAlpha = value; }
        }

        //interface override
        public double Theta
        {
            get { return mITaperedMemberDesignCriteria.Theta; }
            set { mITaperedMemberDesignCriteria.Theta = value; }
        }

        //interface override
        public double MinimumTaperedSectionArea
        {
            get { return mITaperedMemberDesignCriteria.MinimumTaperedSectionArea; }
            set { mITaperedMemberDesignCriteria.MinimumTaperedSectionArea = value; }
        }

        //interface override
        public double MinimumTaperedSectionMomentOfInertia
        {
            get { return mITaperedMemberDesignCriteria.MinimumTaperedSectionMomentOfInertia; }
            set { mITaperedMemberDesignCriteria.MinimumTaperedSectionMomentOfInertia = value; }
        }

        //interface override
        ERestraintArrangement IMemberDesignCriteria.RestraintArrangementTop
        {
            // The cast to AS4100_98.IMemberDesignCriteria cannot fail, because the tapered
            // interface converts to it implicitly (see the explicit GetInterface below). Enum
            // conversion is a plain numeric cast both ways, so the wrapper and library enums must
            // keep equal underlying values member for member. An out-of-range number is passed on
            // unchanged, not rejected.
            get { return (WrapperASSteelDesign.ERestraintArrangement)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).RestraintArrangementTop; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).RestraintArrangementTop = (AS4100_98.ERestraintArrangement)value; }
        }

        //interface override
        ERestraintArrangement IMemberDesignCriteria.RestraintArrangementBottom
        {
            get { return (WrapperASSteelDesign.ERestraintArrangement)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).RestraintArrangementBottom; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).RestraintArrangementBottom = (AS4100_98.ERestraintArrangement)value; }
        }

        //interface override
        ELoadLongitudinalPosition IMemberDesignCriteria.LoadLongitudinalPosition
        {
            get { return (WrapperASSteelDesign.ELoadLongitudinalPosition)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).LoadLongitudinalPosition; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).LoadLongitudinalPosition = (AS4100_98.ELoadLongitudinalPosition)value; }
        }

        //interface override
        EEndsWithLateralRotationRestraints IMemberDesignCriteria.EndsWithLateralRotationRestraintsTop
        {
            get { return (WrapperASSteelDesign.EEndsWithLateralRotationRestraints)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).EndsWithLateralRotationRestraintsTop; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).EndsWithLateralRotationRestraintsTop = (AS4100_98.EEndsWithLateralRotationRestraints)value; }
        }

        //interface override
        EEndsWithLateralRotationRestraints IMemberDesignCriteria.EndsWithLateralRotationRestraintsBottom
        {
            get { return (WrapperASSteelDesign.EEndsWithLateralRotationRestraints)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).EndsWithLateralRotationRestraintsBottom; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).EndsWithLateralRotationRestraintsBottom = (AS4100_98.EEndsWithLateralRotationRestraints)value; }
        }

        //interface override
        ELoadHeightPosition IMemberDesignCriteria.LoadHeightPosition
        {
            get { return (WrapperASSteelDesign.ELoadHeightPosition)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).LoadHeightPosition; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).LoadHeightPosition = (AS4100_98.ELoadHeightPosition)value; }
        }

        //interface override
        EFrameType IMemberDesignCriteria.FrameTyper
        {
            // FrameTyper and FrameTypet are separate settings on the library object, so setting
            // one leaves the other untouched.
            get { return (WrapperASSteelDesign.EFrameType)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).FrameTyper; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).FrameTyper = (AS4100_98.EFrameType)value; }
        }

        //interface override
        EFrameType IMemberDesignCriteria.FrameTypet
        {
            get { return (WrapperASSteelDesign.EFrameType)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).FrameTypet; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).FrameTypet = (AS4100_98.EFrameType)value; }
        }

        //interface override
        EFrameShape IMemberDesignCriteria.FrameShaper
        {
            get { return (WrapperASSteelDesign.EFrameShape)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).FrameShaper; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).FrameShaper = (AS4100_98.EFrameShape)value; }
        }

        //interface override
        EFrameShape IMemberDesignCriteria.FrameShapet
        {
            get { return (WrapperASSteelDesign.EFrameShape)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).FrameShapet; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).FrameShapet = (AS4100_98.EFrameShape)value; }
        }

        //interface override
        ECompressionRestraintArrangement IMemberDesignCriteria.CompressionRestraintArrangement
        {
            // For example, ECompressionRestraintArrangement.Pin_Pin has value 2 and is handed to
            // the library as whichever AS4100_98 member has value 2, whatever that member is
            // named.
            get { return (WrapperASSteelDesign.ECompressionRestraintArrangement)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).CompressionRestraintArrangement; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).CompressionRestraintArrangement = (AS4100_98.ECompressionRestraintArrangement)value; }
        }

        //interface override
        EResidualStressCategory IMemberDesignCriteria.ResidualStressCategory
        {
            get { return (WrapperASSteelDesign.EResidualStressCategory)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).ResidualStressCategory; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).ResidualStressCategory = (AS4100_98.EResidualStressCategory)value; }
        }

        //interface override
        EAnalysisType IMemberDesignCriteria.AnalysisType
        {
            // Likewise, SecondOrderElastic, with value 1, reaches the library as its member with
            // value 1.
            get { return (WrapperASSteelDesign.EAnalysisType)((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).AnalysisType; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).AnalysisType = (AS4100_98.EAnalysisType)value; }
        }

        /// <summary>
        /// Optional values are not plain double properties. Callers get the helper object and set
        /// or clear the value through INullableDouble, which is why these members have no setter
        /// here.
        /// </summary>
        CITaperedMemberDesignCriteria_SpacingBetweenStiffeners mSpacingBetweenStiffeners;
        public INullableDouble SpacingBetweenStiffeners
        {
            get { return mSpacingBetweenStiffeners; }
        }

        //interface override
        public double BoltHolesArea
        {
            // BoltHolesArea, hs and FullLateralRestraint are plain pass-throughs. Unlike the
            // INullableDouble members, they cannot hold an absent value.
            get { return ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).BoltHolesArea; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).BoltHolesArea = value; }
        }

        CITaperedMemberDesignCriteria_KtAxialTension mKtAxialTension; 
        public INullableDouble KtAxialTension
        {
            get { return mKtAxialTension; }
        }

        //interface override
        public double hs
        {
            get { return ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).hs; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).hs = value; }
        }

        CITaperedMemberDesignCriteria_Lz mLz;
        public INullableDouble Lz
        {
            get { return mLz; }
        }

        CITaperedMemberDesignCriteria_UnbracedLengthBendingTop mUnbracedLengthBendingTop;
        public INullableDouble UnbracedLengthBendingTop
        {
            get { return mUnbracedLengthBendingTop; }
        }

        CITaperedMemberDesignCriteria_UnbracedLengthBendingBot mUnbracedLengthBendingBot; 
        public INullableDouble UnbracedLengthBendingBot
        {
            get { return mUnbracedLengthBendingBot; }
        }

        CITaperedMemberDesignCriteria_UnbracedLengthCompressionr mUnbracedLengthCompressionr; 
        public INullableDouble UnbracedLengthCompressionr
        {
            get { return mUnbracedLengthCompressionr; }
        }

        CITaperedMemberDesignCriteria_UnbracedLengthCompressiont mUnbracedLengthCompressiont;
        public INullableDouble UnbracedLengthCompressiont
        {
            get { return mUnbracedLengthCompressiont; }
        }

        CITaperedMemberDesignCriteria_ker mker;
        public INullableDouble ker
        {
            get { return mker; }
        }

        CITaperedMemberDesignCriteria_ket mket;
        public INullableDouble ket
        {
            get { return mket; }
        }

        //interface override
        public bool FullLateralRestraint
        {
            get { return ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).FullLateralRestraint; }
            set { ((AS4100_98.IMemberDesignCriteria)mITaperedMemberDesignCriteria).FullLateralRestraint = value; }
        }

        CITaperedMemberDesignCriteria_ktBending mktBending; 
        public INullableDouble ktBending
        {
            get { return mktBending; }
        }

        //interface override
        public double Length
        {
            get { return ((SteelDesignLibrary.IMemberDesignCriteria)mITaperedMemberDesignCriteria).Length; }
        }

        /// <summary>
        /// Three GetInterface methods return the same reference: this public one as the tapered
        /// type, and two explicit ones as the AS4100_98 and SteelDesignLibrary member-criteria
        /// types. Which one a caller reaches depends on the wrapper interface it holds.
        /// </summary>
        [ComVisible(false)]
        public AS4100_98.ITaperedMemberDesignCriteria GetInterface()
        {
            return mITaperedMemberDesignCriteria;
        }

        [ComVisible(false)]
        AS4100_98.IMemberDesignCriteria IMemberDesignCriteria.GetInterface()
        {
            return mITaperedMemberDesignCriteria;
        }

        [ComVisible(false)]
        SteelDesignLibrary.IMemberDesignCriteria WrapperSteelDesign.IMemberDesignCriteria.GetInterface()
        {
            return mITaperedMemberDesignCriteria;
        }


        /// <summary>
        /// Untyped form of the same reference, for code that knows this wrapper only through
        /// ITypeCast.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mITaperedMemberDesignCriteria;
        }
    }
}
