/*
 * Presents an AS4100_98 member design criteria object through two wrapper interfaces at once, the
 * AS-specific IMemberDesignCriteria and the general WrapperSteelDesign.IMemberDesignCriteria. Enum
 * settings are converted by cast between the wrapper and AS4100_98 enum types in both directions,
 * plain numbers and the FullLateralRestraint flag are forwarded unchanged, and Length is
 * read-only. Ten optional numeric settings are exposed as INullableDouble adapter objects, each
 * built once in the constructor around the same inner criteria and returned as that same instance
 * on every read. Apart from these references no state is kept, so reads and writes act directly on
 * the inner object.
 */
using WrapperSteelDesign;
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    [ComVisibleAttribute(false)]
    public class CIMemberDesignCriteria : ITypeCast, IMemberDesignCriteria, WrapperSteelDesign.IMemberDesignCriteria
    {
        /// <summary>
        /// The single inner criteria object that every forwarding property here and every adapter
        /// below is given.
        /// </summary>
        private AS4100_98.IMemberDesignCriteria mIMemberDesignCriteria;

        /// <summary>
        /// Adapters for the optional values; each is created in the constructor and lives as long
        /// as this wrapper, so callers receive the same object for a given property on every read
        /// and can hold on to it.
        /// </summary>
        private WrapperASSteelDesign.CIMemberDesignCriteria_SpacingBetweenStiffeners mSpacingBetweenStiffeners;
        private WrapperASSteelDesign.CIMemberDesignCriteria_KtAxialTension mKtAxialTension;
        private WrapperASSteelDesign.CIMemberDesignCriteria_Lz mLz;
        private WrapperASSteelDesign.CIMemberDesignCriteria_UnbracedLengthBendingTop mUnbracedLengthBendingTop;
        private WrapperASSteelDesign.CIMemberDesignCriteria_UnbracedLengthBendingBot mUnbracedLengthBendingBot;
        private WrapperASSteelDesign.CIMemberDesignCriteria_UnbracedLengthCompressionr mUnbracedLengthCompressionr;
        private WrapperASSteelDesign.CIMemberDesignCriteria_UnbracedLengthCompressiont mUnbracedLengthCompressiont;
        private WrapperASSteelDesign.CIMemberDesignCriteria_ker mker;
        private WrapperASSteelDesign.CIMemberDesignCriteria_ket mket;
        private WrapperASSteelDesign.CIMemberDesignCriteria_ktBending mktBending;


        /// <summary>
        /// Each adapter receives the inner criteria itself, not this wrapper; the constructor
        /// performs no null check of its own before building them.
        /// </summary>
        public CIMemberDesignCriteria(AS4100_98.IMemberDesignCriteria IMemberDesignCriteria)
        {
            this.mIMemberDesignCriteria = IMemberDesignCriteria;

            this.mSpacingBetweenStiffeners = new WrapperASSteelDesign.CIMemberDesignCriteria_SpacingBetweenStiffeners(IMemberDesignCriteria);
            this.mKtAxialTension = new WrapperASSteelDesign.CIMemberDesignCriteria_KtAxialTension(IMemberDesignCriteria);
            this.mLz = new WrapperASSteelDesign.CIMemberDesignCriteria_Lz(IMemberDesignCriteria);
            this.mUnbracedLengthBendingTop = new WrapperASSteelDesign.CIMemberDesignCriteria_UnbracedLengthBendingTop(IMemberDesignCriteria);
            this.mUnbracedLengthBendingBot = new WrapperASSteelDesign.CIMemberDesignCriteria_UnbracedLengthBendingBot(IMemberDesignCriteria);
            this.mUnbracedLengthCompressionr = new WrapperASSteelDesign.CIMemberDesignCriteria_UnbracedLengthCompressionr(IMemberDesignCriteria);
            this.mUnbracedLengthCompressiont = new WrapperASSteelDesign.CIMemberDesignCriteria_UnbracedLengthCompressiont(IMemberDesignCriteria);
            this.mker = new WrapperASSteelDesign.CIMemberDesignCriteria_ker(IMemberDesignCriteria);
            this.mket = new WrapperASSteelDesign.CIMemberDesignCriteria_ket(IMemberDesignCriteria);
            this.mktBending = new WrapperASSteelDesign.CIMemberDesignCriteria_ktBending(IMemberDesignCriteria);


        }

        [ComVisibleAttribute(false)]
        public AS4100_98.IMemberDesignCriteria GetInterface()
        {
            return this.mIMemberDesignCriteria;
        }

        /// <summary>
        /// Explicit implementation for the general interface, returning the same inner object as
        /// the public GetInterface but typed as SteelDesignLibrary.IMemberDesignCriteria.
        /// </summary>
        [ComVisibleAttribute(false)]
        SteelDesignLibrary.IMemberDesignCriteria WrapperSteelDesign.IMemberDesignCriteria.GetInterface()
        {
            return this.mIMemberDesignCriteria;
        }
        #region IMemberDesignCriteria Members

       /// <summary>
       /// The enum casts keep the underlying integer, so each wrapper enum member maps onto the
       /// AS4100_98 member with the same number; an integer with no named member passes through in
       /// both directions unchanged, since C# enum casts do not check range.
       /// </summary>
       ERestraintArrangement IMemberDesignCriteria.RestraintArrangementTop
        {
            get
            {
                return (WrapperASSteelDesign.ERestraintArrangement)this.mIMemberDesignCriteria.RestraintArrangementTop;

            }

            set
            {
                this.mIMemberDesignCriteria.RestraintArrangementTop = (AS4100_98.ERestraintArrangement)value;

            }
        }

        /// <summary>
        /// Top and bottom settings live in separate inner properties; setting one leaves the other
        /// untouched.
        /// </summary>
        ERestraintArrangement IMemberDesignCriteria.RestraintArrangementBottom
        {
            get
            {
                return (WrapperASSteelDesign.ERestraintArrangement)this.mIMemberDesignCriteria.RestraintArrangementBottom;

            }
            set
            {
                this.mIMemberDesignCriteria.RestraintArrangementBottom = (AS4100_98.ERestraintArrangement)value;

            }
        }

        /// <summary>
        /// As with the other enum properties, the getter casts the inner value to the wrapper enum
        /// and the setter casts back, so a set followed by a get returns the same integer.
        /// </summary>
        ELoadLongitudinalPosition IMemberDesignCriteria.LoadLongitudinalPosition
        {
            get
            {
                return (WrapperASSteelDesign.ELoadLongitudinalPosition)this.mIMemberDesignCriteria.LoadLongitudinalPosition ;

            }
            set
            {
                this.mIMemberDesignCriteria.LoadLongitudinalPosition = (AS4100_98.ELoadLongitudinalPosition)value;
            }
        }

        EEndsWithLateralRotationRestraints IMemberDesignCriteria.EndsWithLateralRotationRestraintsTop
        {
            get
            {
                return (WrapperASSteelDesign.EEndsWithLateralRotationRestraints)this.mIMemberDesignCriteria.EndsWithLateralRotationRestraintsTop;
            }
            set
            {
                this.mIMemberDesignCriteria.EndsWithLateralRotationRestraintsTop = (AS4100_98.EEndsWithLateralRotationRestraints)value;

            }
        }

        EEndsWithLateralRotationRestraints IMemberDesignCriteria.EndsWithLateralRotationRestraintsBottom
        {
            get
            {
                return (WrapperASSteelDesign.EEndsWithLateralRotationRestraints)this.mIMemberDesignCriteria.EndsWithLateralRotationRestraintsBottom ;

            }
            set
            {
                this.mIMemberDesignCriteria.EndsWithLateralRotationRestraintsBottom = (AS4100_98.EEndsWithLateralRotationRestraints)value;

            }
        }


        ELoadHeightPosition IMemberDesignCriteria.LoadHeightPosition
        {
            get
            {
                return (WrapperASSteelDesign.ELoadHeightPosition)this.mIMemberDesignCriteria.LoadHeightPosition ;

            }
            set
            {
                this.mIMemberDesignCriteria.LoadHeightPosition = (AS4100_98.ELoadHeightPosition)value;

            }
        }

        /// <summary>
        /// The r and t pairs, FrameTyper with FrameTypet and FrameShaper with FrameShapet, forward
        /// to separate inner properties and share only their enum type.
        /// </summary>
        EFrameType IMemberDesignCriteria.FrameTyper
        {
            get
            {
                return (WrapperASSteelDesign.EFrameType)this.mIMemberDesignCriteria.FrameTyper;

            }
            set
            {
                this.mIMemberDesignCriteria.FrameTyper = (AS4100_98.EFrameType)value;

            }
        }

        EFrameType IMemberDesignCriteria.FrameTypet
        {
            get
            {
                return (WrapperASSteelDesign.EFrameType)this.mIMemberDesignCriteria.FrameTypet;

            }
            set
            {
                this.mIMemberDesignCriteria.FrameTypet = (AS4100_98.EFrameType)value;

            }
        }

        EFrameShape IMemberDesignCriteria.FrameShaper
        {
            get
            {
                return (WrapperASSteelDesign.EFrameShape)this.mIMemberDesignCriteria.FrameShaper;

            }
            set
            {
                this.mIMemberDesignCriteria.FrameShaper = (AS4100_98.EFrameShape)value;

            }
        }

        EFrameShape IMemberDesignCriteria.FrameShapet
        {
            get
            {
                return (WrapperASSteelDesign.EFrameShape)this.mIMemberDesignCriteria.FrameShapet;

            }
            set
            {
                this.mIMemberDesignCriteria.FrameShapet= (AS4100_98.EFrameShape)value;

            }
        }

        /// <summary>
        /// A single setting with no top or bottom split, converted by the same integer cast.
        /// </summary>
        ECompressionRestraintArrangement IMemberDesignCriteria.CompressionRestraintArrangement
        {
            get
            {
                return (WrapperASSteelDesign.ECompressionRestraintArrangement)this.mIMemberDesignCriteria.CompressionRestraintArrangement ;

            }
            set
            {
                this.mIMemberDesignCriteria.CompressionRestraintArrangement = (AS4100_98.ECompressionRestraintArrangement)value;

            }
        }

        /// <summary>
        /// ResidualStressCategory and AnalysisType follow the same cast rule; neither property
        /// checks the value before passing it on.
        /// </summary>
        EResidualStressCategory IMemberDesignCriteria.ResidualStressCategory
        {
            get
            {
                return (WrapperASSteelDesign.EResidualStressCategory)this.mIMemberDesignCriteria.ResidualStressCategory;

            }
            set
            {
                this.mIMemberDesignCriteria.ResidualStressCategory = (AS4100_98.EResidualStressCategory)value;

            }
        }

        EAnalysisType IMemberDesignCriteria.AnalysisType
        {
            get
            {
                return (WrapperASSteelDesign.EAnalysisType)this.mIMemberDesignCriteria.AnalysisType;
            }
            set
            {
                this.mIMemberDesignCriteria.AnalysisType = (AS4100_98.EAnalysisType)value;
            }
        }

        /// <summary>
        /// Returns the adapter built in the constructor rather than a number; the property has no
        /// setter, so callers cannot replace the adapter, only use the object it returns.
        /// </summary>
        public WrapperSystem.INullableDouble SpacingBetweenStiffeners
        {
            get
            {
                return this.mSpacingBetweenStiffeners;
            }
        }

        /// <summary>
        /// BoltHolesArea and hs are plain doubles with no null state, forwarded to the inner
        /// criteria on each get and set.
        /// </summary>
        public double BoltHolesArea
        {
            get
            {
                return this.mIMemberDesignCriteria.BoltHolesArea;

            }
            set
            {
                this.mIMemberDesignCriteria.BoltHolesArea = value;

            }
        }

        public WrapperSystem.INullableDouble KtAxialTension
        {
            get
            {
                return this.mKtAxialTension;
            }
        }

        public double hs
        {
            get
            {
                return this.mIMemberDesignCriteria.hs;

            }
            set
            {
                this.mIMemberDesignCriteria.hs = value;

            }
        }

        public WrapperSystem.INullableDouble Lz
        {
            get
            {
                return this.mLz;
            }
        }

        public WrapperSystem.INullableDouble UnbracedLengthBendingTop
        {
            get
            {
                return this.mUnbracedLengthBendingTop;
            }
        }

        public WrapperSystem.INullableDouble UnbracedLengthBendingBot
        {
            get
            {
                return this.mUnbracedLengthBendingBot;
            }
        }

        public WrapperSystem.INullableDouble UnbracedLengthCompressionr
        {
            get
            {
                return this.mUnbracedLengthCompressionr;
            }

        }

        public WrapperSystem.INullableDouble UnbracedLengthCompressiont
        {
            get
            {
                return this.mUnbracedLengthCompressiont;
            }
        }

        /// <summary>
        /// ker, ket and ktBending, like the other optional settings, return the constructor-built
        /// adapter, so two reads of ket give the same object.
        /// </summary>
        public WrapperSystem.INullableDouble ker
        {
            get
            {
                return this.mker;
            }
        }

        public WrapperSystem.INullableDouble ket
        {
            get
            {
                return this.mket;
            }
        }

        /// <summary>
        /// A plain bool forwarded both ways; the wrapper keeps no copy, so a read shows the current
        /// inner value.
        /// </summary>
        public bool FullLateralRestraint
        {
            get
            {
                return this.mIMemberDesignCriteria.FullLateralRestraint;

            }
            set
            {
                this.mIMemberDesignCriteria.FullLateralRestraint = value;

            }
        }

        public WrapperSystem.INullableDouble ktBending
        {
            get
            {
                return this.mktBending;
            }
        }

        /// <summary>
        /// Length has only a getter here, so it cannot be set through this wrapper.
        /// </summary>
        public double Length
        {
            get
            {
                return this.mIMemberDesignCriteria.Length;

            }
        }

        #endregion

        /// <summary>
        /// Returns the inner criteria typed as object, the same instance both GetInterface methods
        /// give.
        /// </summary>
        [ComVisibleAttribute(false)]
        public object GetOriginalObject()
        {
            return mIMemberDesignCriteria;
        }
    }
}
