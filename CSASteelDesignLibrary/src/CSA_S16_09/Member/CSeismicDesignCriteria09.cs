using UnitConversions;

namespace CSASteelDesignLibrary.CSA_S16_09.Member {

   /// <summary>
   /// Holds data related to the seismic design criteria applied to a member.
   /// </summary>
   internal class CSeismicDesignCriteria09 : ISeismicDesignCriteria09 {

      /// <summary>
      /// Null means no factor was set; the Rd getter then reports 1.0, so callers never see null
      /// even though the type allows it.
      /// </summary>
      private double? mRd;
      /// <summary>
      /// Plain double with no range check; it stays 0 until a caller assigns it.
      /// </summary>
      private double mShortPeriodSpectralAccelerationRatio;
      private double mOneSecondSpectralAccelerationRatio;
      private EMemberType mMemberType;

      #region Constructor

      /// <summary>
      /// Initializes an instance of the CSA_S16_09.Member.CSeismicDesignCriteria09 class
      /// </summary>
      public CSeismicDesignCriteria09() {
      }

      #endregion

      #region Properties

      /// <summary>
      /// The ductility-related force modification factor
      /// </summary>
      public double? Rd {
         get {
            // Falls back to 1.0 when unset, so a multiplication by Rd leaves values unchanged by
            // default.
            return mRd ?? 1.0;
         }
         set {
            // Assigning null restores the 1.0 default rather than storing a zero.
            mRd = value;
         }
      }

      /// <summary>
      /// The member type of the current member
      /// </summary>
      public EMemberType MemberType {
         get {
            return mMemberType;
         }
         set {
            mMemberType = value;
         }
      }

      /// <summary>
      /// The Short Period Spectral Acceleration Ratio for a specified location
      /// </summary>
      public double ShortPeriodSpectralAccelerationRatio {
         get {
            return mShortPeriodSpectralAccelerationRatio;
         }
         set {
            mShortPeriodSpectralAccelerationRatio = value;
         }
      }

      /// <summary>
      /// The One Second Spectral Acceleration Ratio for a specified location
      /// </summary>
      public double OneSecondSpectralAccelerationRatio {
         get {
            return mOneSecondSpectralAccelerationRatio;
         }
         set {
            mOneSecondSpectralAccelerationRatio = value;
         }
      }

      #endregion

   }

}
