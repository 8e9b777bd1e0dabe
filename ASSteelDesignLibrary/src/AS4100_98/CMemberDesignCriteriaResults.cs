/*
 * Holds the member design criteria values behind IMemberDesignCriteriaResults: five lengths as
 * plain doubles and five intermediate results, each kept in a backing field with a get/set pair.
 * No property checks, converts or depends on another, and nothing is computed here, so the values
 * are whatever the caller last assigned.
 */
using System;
using ASSteelDesignLibrary;
using SteelDesignLibrary;

namespace AS4100_98
{
	//**************************************
	// NOTE: THIS CLASS IMPLEMENTS THE IMemberDesignCriteriaResults INTERFACE
	//**************************************
	internal class CMemberDesignCriteriaResults : IMemberDesignCriteriaResults
	{
		#region Attributes (10)

		/// <summary>
		/// Length values start at 0 until set, so an unset length reads the same as a zero one.
		/// </summary>
		private System.Double mLz;
		private System.Double mUnbracedLengthBendingTop;
		private System.Double mUnbracedLengthBendingBot;

		private System.Double mUnbracedLengthCompressionr;
		private System.Double mUnbracedLengthCompressiont;
		/// <summary>
		/// These intermediate-result fields start as null and the getters return them as they are,
		/// so callers must expect null before a setter has run.
		/// </summary>
		private SteelDesignLibrary.IIntermediateResult mKtAxialTension;
		private SteelDesignLibrary.IIntermediateResult mker;
		private SteelDesignLibrary.IIntermediateResult mket;
		private SteelDesignLibrary.IIntermediateResult mktBendingTop;
		private SteelDesignLibrary.IIntermediateResult mktBendingBot;

		#endregion Attributes

		#region Properties (10)

		public System.Double Lz
		{
			get { return mLz; }
			set { mLz = value; }
		}

		public System.Double UnbracedLengthBendingTop
		{
			get { return mUnbracedLengthBendingTop; }
			set 
			{ 
				// Stored as given; negative or NaN values are accepted.
				mUnbracedLengthBendingTop = value;
			}
		}

		public System.Double UnbracedLengthBendingBot
		{
			get { return mUnbracedLengthBendingBot; }
			set 
			{
				mUnbracedLengthBendingBot = value; 
			}
		}

		public System.Double UnbracedLengthCompressionr
		{
			get { return mUnbracedLengthCompressionr; }
			set 
			{
				mUnbracedLengthCompressionr = value; 
			}
		}

		public System.Double UnbracedLengthCompressiont
		{
			get { return mUnbracedLengthCompressiont; }
			set 
			{
				mUnbracedLengthCompressiont = value; 
			}
		}
        
		public SteelDesignLibrary.IIntermediateResult KtAxialTension
		{
			get { return mKtAxialTension; }
			set { mKtAxialTension = value; }
		}

		public SteelDesignLibrary.IIntermediateResult ker
		{
			get { return mker; }
			set 
			{ 
				mker = value; 
			}
		}

		public SteelDesignLibrary.IIntermediateResult ket
		{
			get { return mket; }
			set 
			{ 
				mket = value; 
			}
		}

		public SteelDesignLibrary.IIntermediateResult ktBendingTop
		{
			get { return mktBendingTop; }
			set 
			{ 
				mktBendingTop = value; 
			}
		}

		public SteelDesignLibrary.IIntermediateResult ktBendingBot
		{
			get { return mktBendingBot; }
			set 
			{ 
				mktBendingBot = value; 
			}
		}

		#endregion Properties
	}
}
