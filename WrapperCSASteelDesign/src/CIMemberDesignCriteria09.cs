/*
 * Presents a library member-design criteria object through both the CSA criteria wrapper and the
 * general steel-design criteria wrapper. Scalar and flag properties forward each get and set to
 * the held object. Enum properties cast between wrapper enums and library enums by value. Nested
 * criteria objects are wrapped anew on every read. Optional numeric inputs are exposed as
 * INullableDouble wrappers. These are built once in the constructor from the same library object,
 * and the same instances are returned for the life of this wrapper.
 */
namespace WrapperCSASteelDesign
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIMemberDesignCriteria09 : WrapperCSASteelDesign.ITypeCast, WrapperCSASteelDesign.IMemberDesignCriteria09, WrapperSteelDesign.IMemberDesignCriteria
	{
		/// <summary>
		/// Each nullable-value wrapper is built here and only here, from the library criteria
		/// object itself. So every later read of Ane, Kr, Kt, Ks, Lr, Lt, Ls, LbTop, LbBot,
		/// ClearDistanceBetweenStiffeners or StoryHeight returns one stable instance. The nested
		/// criteria getters further down differ: they wrap anew on each read. A null argument is
		/// stored and handed to these constructors without any check here.
		/// </summary>
		public CIMemberDesignCriteria09(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 IMemberDesignCriteria09)
		{
			this.mIMemberDesignCriteria09 = IMemberDesignCriteria09;
			this.mAne = new WrapperCSASteelDesign.CIMemberDesignCriteria09_Ane(IMemberDesignCriteria09);
			this.mKr = new WrapperCSASteelDesign.CIMemberDesignCriteria09_Kr(IMemberDesignCriteria09);
			this.mKt = new WrapperCSASteelDesign.CIMemberDesignCriteria09_Kt(IMemberDesignCriteria09);
			this.mKs = new WrapperCSASteelDesign.CIMemberDesignCriteria09_Ks(IMemberDesignCriteria09);
			this.mLr = new WrapperCSASteelDesign.CIMemberDesignCriteria09_Lr(IMemberDesignCriteria09);
			this.mLt = new WrapperCSASteelDesign.CIMemberDesignCriteria09_Lt(IMemberDesignCriteria09);
			this.mLs = new WrapperCSASteelDesign.CIMemberDesignCriteria09_Ls(IMemberDesignCriteria09);
			this.mLbTop = new WrapperCSASteelDesign.CIMemberDesignCriteria09_LbTop(IMemberDesignCriteria09);
			this.mLbBot = new WrapperCSASteelDesign.CIMemberDesignCriteria09_LbBot(IMemberDesignCriteria09);
			this.mClearDistanceBetweenStiffeners = new WrapperCSASteelDesign.CIMemberDesignCriteria09_ClearDistanceBetweenStiffeners(IMemberDesignCriteria09);
			this.mStoryHeight = new WrapperCSASteelDesign.CIMemberDesignCriteria09_StoryHeight(IMemberDesignCriteria09);
		}

		public bool ConsiderSlendernessWarnings
		{
			get
			{
				return this.mIMemberDesignCriteria09.ConsiderSlendernessWarnings;
			}
			set
			{
				this.mIMemberDesignCriteria09.ConsiderSlendernessWarnings = value;
			}
		}

		/// <summary>
		/// Every enum cast in this class converts by underlying integer value in both directions.
		/// The wrapper and library enums must therefore keep matching numeric values, and a value
		/// with no named member passes through unchecked rather than failing.
		/// </summary>
		WrapperCSASteelDesign.EFrameType WrapperCSASteelDesign.IMemberDesignCriteria09.FrameTyper
		{
			get
			{
				return (WrapperCSASteelDesign.EFrameType)this.mIMemberDesignCriteria09.FrameTyper;
			}
			set
			{
				this.mIMemberDesignCriteria09.FrameTyper = (CSASteelDesignLibrary.CSA_S16_09.Member.EFrameType)value;
			}
		}

		/// <summary>
		/// FrameTypet forwards to its own library property, separate from FrameTyper, so the two
		/// are read and set independently.
		/// </summary>
		WrapperCSASteelDesign.EFrameType WrapperCSASteelDesign.IMemberDesignCriteria09.FrameTypet
		{
			get
			{
				return (WrapperCSASteelDesign.EFrameType)this.mIMemberDesignCriteria09.FrameTypet;
			}
			set
			{
				this.mIMemberDesignCriteria09.FrameTypet = (CSASteelDesignLibrary.CSA_S16_09.Member.EFrameType)value;
			}
		}

		/// <summary>
		/// Cast by integer value, like the other enum properties.
		/// </summary>
		WrapperCSASteelDesign.EMemberAxialCondition WrapperCSASteelDesign.IMemberDesignCriteria09.MemberAxialCondition
		{
			get
			{
				return (WrapperCSASteelDesign.EMemberAxialCondition)this.mIMemberDesignCriteria09.MemberAxialCondition;
			}
			set
			{
				this.mIMemberDesignCriteria09.MemberAxialCondition = (CSASteelDesignLibrary.CSA_S16_09.Member.EMemberAxialCondition)value;
			}
		}

		WrapperCSASteelDesign.EStructureType WrapperCSASteelDesign.IMemberDesignCriteria09.StructureType
		{
			get
			{
				return (WrapperCSASteelDesign.EStructureType)this.mIMemberDesignCriteria09.StructureType;
			}
			set
			{
				this.mIMemberDesignCriteria09.StructureType = (CSASteelDesignLibrary.CSA_S16_09.Member.EStructureType)value;
			}
		}

		/// <summary>
		/// Returns the instance built in the constructor. There is no setter, so callers cannot
		/// swap in a different INullableDouble object.
		/// </summary>
		public WrapperSystem.INullableDouble Ane
		{
			get
			{
				return this.mAne;
			}
		}

		WrapperCSASteelDesign.ECompressionEndConditions WrapperCSASteelDesign.IMemberDesignCriteria09.CompressionEndConditionsr
		{
			get
			{
				return (WrapperCSASteelDesign.ECompressionEndConditions)this.mIMemberDesignCriteria09.CompressionEndConditionsr;
			}
			set
			{
				this.mIMemberDesignCriteria09.CompressionEndConditionsr = (CSASteelDesignLibrary.CSA_S16_09.Member.ECompressionEndConditions)value;
			}
		}

		/// <summary>
		/// CompressionEndConditionst forwards to its own library property, apart from
		/// CompressionEndConditionsr, so setting one leaves the other unchanged here.
		/// </summary>
		WrapperCSASteelDesign.ECompressionEndConditions WrapperCSASteelDesign.IMemberDesignCriteria09.CompressionEndConditionst
		{
			get
			{
				return (WrapperCSASteelDesign.ECompressionEndConditions)this.mIMemberDesignCriteria09.CompressionEndConditionst;
			}
			set
			{
				this.mIMemberDesignCriteria09.CompressionEndConditionst = (CSASteelDesignLibrary.CSA_S16_09.Member.ECompressionEndConditions)value;
			}
		}

		WrapperCSASteelDesign.EEffectiveLengthFactorValueType WrapperCSASteelDesign.IMemberDesignCriteria09.EffectiveLengthFactorValueType
		{
			get
			{
				return (WrapperCSASteelDesign.EEffectiveLengthFactorValueType)this.mIMemberDesignCriteria09.EffectiveLengthFactorValueType;
			}
			set
			{
				this.mIMemberDesignCriteria09.EffectiveLengthFactorValueType = (CSASteelDesignLibrary.CSA_S16_09.Member.EEffectiveLengthFactorValueType)value;
			}
		}

		/// <summary>
		/// Kr, Kt and Ks, like Lr, Lt and Ls below, follow the same pattern: a fixed instance from
		/// the constructor and no setter.
		/// </summary>
		public WrapperSystem.INullableDouble Kr
		{
			get
			{
				return this.mKr;
			}
		}

		public WrapperSystem.INullableDouble Kt
		{
			get
			{
				return this.mKt;
			}
		}

		public WrapperSystem.INullableDouble Ks
		{
			get
			{
				return this.mKs;
			}
		}

		public WrapperSystem.INullableDouble Lr
		{
			get
			{
				return this.mLr;
			}
		}

		public WrapperSystem.INullableDouble Lt
		{
			get
			{
				return this.mLt;
			}
		}

		public WrapperSystem.INullableDouble Ls
		{
			get
			{
				return this.mLs;
			}
		}

		public bool ContinuousFlexuralTorsionalRestraint
		{
			get
			{
				return this.mIMemberDesignCriteria09.ContinuousFlexuralTorsionalRestraint;
			}
			set
			{
				this.mIMemberDesignCriteria09.ContinuousFlexuralTorsionalRestraint = value;
			}
		}

		/// <summary>
		/// A new CISingleAngleMemberDesignCriteria09 is made on each read. Reference comparisons
		/// between two reads are therefore false even though both wrap the same library object. A
		/// null library value gives null.
		/// </summary>
		WrapperCSASteelDesign.ISingleAngleMemberDesignCriteria09 WrapperCSASteelDesign.IMemberDesignCriteria09.SingleAngleMemberDesignCriteria
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Member.ISingleAngleMemberDesignCriteria09 singleAngleMemberDesignCriteria = this.mIMemberDesignCriteria09.SingleAngleMemberDesignCriteria;
				bool flag = singleAngleMemberDesignCriteria == null;
				WrapperCSASteelDesign.ISingleAngleMemberDesignCriteria09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CISingleAngleMemberDesignCriteria09(singleAngleMemberDesignCriteria);
				}
				return result;
			}
		}

		/// <summary>
		/// Uses the same per-read wrapping and null pass-through as
		/// SingleAngleMemberDesignCriteria.
		/// </summary>
		WrapperCSASteelDesign.IBuiltUpMemberDesignCriteria09 WrapperCSASteelDesign.IMemberDesignCriteria09.BuiltUpMemberDesignCriteria
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Member.IBuiltUpMemberDesignCriteria09 builtUpMemberDesignCriteria = this.mIMemberDesignCriteria09.BuiltUpMemberDesignCriteria;
				bool flag = builtUpMemberDesignCriteria == null;
				WrapperCSASteelDesign.IBuiltUpMemberDesignCriteria09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIBuiltUpMemberDesignCriteria09(builtUpMemberDesignCriteria);
				}
				return result;
			}
		}

		/// <summary>
		/// Cast by integer value in both directions. An out-of-range number set here reaches the
		/// library unchanged.
		/// </summary>
		WrapperCSASteelDesign.EManufacturingCategory WrapperCSASteelDesign.IMemberDesignCriteria09.ManufacturingCategory
		{
			get
			{
				return (WrapperCSASteelDesign.EManufacturingCategory)this.mIMemberDesignCriteria09.ManufacturingCategory;
			}
			set
			{
				this.mIMemberDesignCriteria09.ManufacturingCategory = (CSASteelDesignLibrary.CSA_S16_09.Member.EManufacturingCategory)value;
			}
		}

		public bool ContinuousLateralTorsionalRestraint
		{
			get
			{
				return this.mIMemberDesignCriteria09.ContinuousLateralTorsionalRestraint;
			}
			set
			{
				this.mIMemberDesignCriteria09.ContinuousLateralTorsionalRestraint = value;
			}
		}

		/// <summary>
		/// LbTop and LbBot are two distinct instances, each built in the constructor and neither
		/// shared with the other.
		/// </summary>
		public WrapperSystem.INullableDouble LbTop
		{
			get
			{
				return this.mLbTop;
			}
		}

		public WrapperSystem.INullableDouble LbBot
		{
			get
			{
				return this.mLbBot;
			}
		}

		public WrapperSystem.INullableDouble ClearDistanceBetweenStiffeners
		{
			get
			{
				return this.mClearDistanceBetweenStiffeners;
			}
		}

		/// <summary>
		/// Cast by integer value. The wrapper does not check which analysis types go with
		/// AmplifiedFirstOrderAnalysisMethod; both are forwarded independently.
		/// </summary>
		WrapperCSASteelDesign.EAnalysisType WrapperCSASteelDesign.IMemberDesignCriteria09.AnalysisType
		{
			get
			{
				return (WrapperCSASteelDesign.EAnalysisType)this.mIMemberDesignCriteria09.AnalysisType;
			}
			set
			{
				this.mIMemberDesignCriteria09.AnalysisType = (CSASteelDesignLibrary.CSA_S16_09.Member.EAnalysisType)value;
			}
		}

		public bool AmplifiedFirstOrderAnalysisMethod
		{
			get
			{
				return this.mIMemberDesignCriteria09.AmplifiedFirstOrderAnalysisMethod;
			}
			set
			{
				this.mIMemberDesignCriteria09.AmplifiedFirstOrderAnalysisMethod = value;
			}
		}

		public WrapperSystem.INullableDouble StoryHeight
		{
			get
			{
				return this.mStoryHeight;
			}
		}

		WrapperCSASteelDesign.ETorqueType WrapperCSASteelDesign.IMemberDesignCriteria09.TorqueType
		{
			get
			{
				return (WrapperCSASteelDesign.ETorqueType)this.mIMemberDesignCriteria09.TorqueType;
			}
			set
			{
				this.mIMemberDesignCriteria09.TorqueType = (CSASteelDesignLibrary.CSA_S16_09.Member.ETorqueType)value;
			}
		}

		/// <summary>
		/// A plain double forwarded both ways. No range check is made here, so any value is passed
		/// on to the library as given.
		/// </summary>
		public double ConcentratedTorquePosition
		{
			get
			{
				return this.mIMemberDesignCriteria09.ConcentratedTorquePosition;
			}
			set
			{
				this.mIMemberDesignCriteria09.ConcentratedTorquePosition = value;
			}
		}

		WrapperCSASteelDesign.ELoadHeightPosition WrapperCSASteelDesign.IMemberDesignCriteria09.LoadHeightPosition
		{
			get
			{
				return (WrapperCSASteelDesign.ELoadHeightPosition)this.mIMemberDesignCriteria09.LoadHeightPosition;
			}
			set
			{
				this.mIMemberDesignCriteria09.LoadHeightPosition = (CSASteelDesignLibrary.CSA_S16_09.Member.ELoadHeightPosition)value;
			}
		}

		/// <summary>
		/// Wrapped anew on each read, and null when the library returns null.
		/// </summary>
		WrapperCSASteelDesign.ISeismicDesignCriteria09 WrapperCSASteelDesign.IMemberDesignCriteria09.SeismicDesignCriteria
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Member.ISeismicDesignCriteria09 seismicDesignCriteria = this.mIMemberDesignCriteria09.SeismicDesignCriteria;
				bool flag = seismicDesignCriteria == null;
				WrapperCSASteelDesign.ISeismicDesignCriteria09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CISeismicDesignCriteria09(seismicDesignCriteria);
				}
				return result;
			}
		}

		/// <summary>
		/// Read-only here: the wrapper exposes no setter for Length, unlike the other scalar
		/// criteria.
		/// </summary>
		public double Length
		{
			get
			{
				return this.mIMemberDesignCriteria09.Length;
			}
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 GetInterface()
		{
			return this.mIMemberDesignCriteria09;
		}

		/// <summary>
		/// Returns the same library object, typed as the general steel-design criteria, which the
		/// CSA criteria converts to implicitly. Both GetInterface methods and GetOriginalObject
		/// therefore yield one object.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		SteelDesignLibrary.IMemberDesignCriteria WrapperSteelDesign.IMemberDesignCriteria.GetInterface()
		{
			return this.mIMemberDesignCriteria09;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public object GetOriginalObject()
		{
			return this.mIMemberDesignCriteria09;
		}

		/// <summary>
		/// The library object that every forwarding member reads and writes. It is set once in the
		/// constructor and never replaced.
		/// </summary>
		private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mIMemberDesignCriteria09;

		/// <summary>
		/// All eleven nullable-value wrapper fields are assigned only in the constructor and read
		/// only by their matching getters.
		/// </summary>
		private WrapperCSASteelDesign.CIMemberDesignCriteria09_Ane mAne;

		private WrapperCSASteelDesign.CIMemberDesignCriteria09_Kr mKr;

		private WrapperCSASteelDesign.CIMemberDesignCriteria09_Kt mKt;

		private WrapperCSASteelDesign.CIMemberDesignCriteria09_Ks mKs;

		private WrapperCSASteelDesign.CIMemberDesignCriteria09_Lr mLr;

		private WrapperCSASteelDesign.CIMemberDesignCriteria09_Lt mLt;

		private WrapperCSASteelDesign.CIMemberDesignCriteria09_Ls mLs;

		private WrapperCSASteelDesign.CIMemberDesignCriteria09_LbTop mLbTop;

		private WrapperCSASteelDesign.CIMemberDesignCriteria09_LbBot mLbBot;

		private WrapperCSASteelDesign.CIMemberDesignCriteria09_ClearDistanceBetweenStiffeners mClearDistanceBetweenStiffeners;

		private WrapperCSASteelDesign.CIMemberDesignCriteria09_StoryHeight mStoryHeight;
	}
}
