using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results {

   /// <summary>
   /// Saves the intermediate results related to Seismic Design per CSA S16-09.
   /// </summary>
   internal class CSeismicDesignIntermediateResults09 : CIntermediateResults, ISeismicDesignIntermediateResults09 {

      #region Constants

      /// <summary>
      /// Each constant is a slot index into the base result table; the slots run from 0 up to
      /// SEISMIC_DESIGN_COUNT - 1.
      /// </summary>
      private const int SEISMIC_DESIGN_PROBABABLE_YIELD_STRESS = 0;
      private const int SEISMIC_DESIGN_MINIMUM_PROBABABLE_YIELD_STRESS = 1;
      private const int SEISMIC_DESIGN_K = 2;
      private const int SEISMIC_DESIGN_LCR = 3;
      private const int SEISMIC_DESIGN_MAXIMUM_FACTORED_AXIAL_LOAD = 4;
      private const int SEISMIC_DESIGN_MAXIMUM_SLENDERNESS_RATIO = 5;
      private const int SEISMIC_DESIGN_MAXIMUM_SLENDERNESS_RATIO_INDIVIDUAL_PART = 6;
      private const int SEISMIC_DESIGN_SLENDERNESS_RATIO_INDIVIDUAL_PART = 7;
      private const int SEISMIC_DESIGN_PROBABLE_TENSILE_RESISTANCE = 8;
      private const int SEISMIC_DESIGN_CR = 9;
      private const int SEISMIC_DESIGN_PROBABLE_COMPRESSIVE_RESISTANCE = 10;
      private const int SEISMIC_DESIGN_PROBABLE_POSTBUCKLING_COMPRESSIVE_RESISTANCE = 11;
      private const int SEISMIC_DESIGN_MAXIMUM_WIDTH_TO_THICKNESS_RATIO = 12;
      /// <summary>
      /// Passed to the base constructor as the number of result lists.
      /// </summary>
      private const int SEISMIC_DESIGN_COUNT = 13;

      /// <summary>
      /// Section classes are stored here rather than in the base table, one entry per applied
      /// force.
      /// </summary>
      private ESectionClass[] mMaximumSectionClassForMomentFrame;
      private ESectionClass[] mMaximumSectionClassForBracedFrame;

      #endregion

      #region Constructor

      /// <summary>
      /// Initializes an instance of the CSA_S16_09.Results.CSeismicDesignIntermediateResults09 class
      /// </summary>
      /// <param name="ForceCount">The number of force arrays to calculate the intermediate result list</param>
      public CSeismicDesignIntermediateResults09( int ForceCount ) : base( ForceCount, SEISMIC_DESIGN_COUNT ) {
         // Sized to ForceCount so that index i lines up with force i in every base result list.
         mMaximumSectionClassForMomentFrame = new ESectionClass[ ForceCount ];
         mMaximumSectionClassForBracedFrame = new ESectionClass[ ForceCount ];
      }

      #endregion

      #region Properties

      /// <summary>
      /// The maximum section class for moment frame applicable to force at a specified index
      /// </summary>
      public ESectionClass[] MaximumSectionClassForMomentFrame {
         get {
            // Returns the live array, so callers fill it in place; with ForceCount of 0 it is
            // empty.
            return mMaximumSectionClassForMomentFrame;
         }
      }

      /// <summary>
      /// The maximum section class for braced frame applicable to force at a specified index
      /// </summary>
      public ESectionClass[] MaximumSectionClassForBracedFrame {
         get {
            return mMaximumSectionClassForBracedFrame;
         }
      }

      /// <summary>
      /// List of the probable yield stress calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList ProbableYieldStress {
         get {
            return base[ SEISMIC_DESIGN_PROBABABLE_YIELD_STRESS ];
         }
      }

      /// <summary>
      /// List of the minimum probable yield stress calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList MinimumProbableYieldStress {
         get {
            return base[ SEISMIC_DESIGN_MINIMUM_PROBABABLE_YIELD_STRESS ];
         }
      }

      /// <summary>
      /// List of the k factor calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList k {
         get {
            return base[ SEISMIC_DESIGN_K ];
         }
      }

      /// <summary>
      /// List of the Lcr factor calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList Lcr {
         get {
            return base[ SEISMIC_DESIGN_LCR ];
         }
      }

      /// <summary>
      /// List of the maximum factored axial load for moment frame calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList MaximumFactoredAxialLoad {
         get {
            return base[ SEISMIC_DESIGN_MAXIMUM_FACTORED_AXIAL_LOAD ];
         }
      }

      /// <summary>
      /// List of the maximum width to thickness ratio calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList MaximumWidthToThicknessRatio {
         get {
            return base[ SEISMIC_DESIGN_MAXIMUM_WIDTH_TO_THICKNESS_RATIO ];
         }
      }

      /// <summary>
      /// List of the maximum slenderness ratio calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList MaximumSlendernessRatio {
         get {
            return base[ SEISMIC_DESIGN_MAXIMUM_SLENDERNESS_RATIO ];
         }
      }

      /// <summary>
      /// List of the maximum slenderness ratio of an individual part calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList MaximumSlendernessRatioOfIndividualPart {
         get {
            return base[ SEISMIC_DESIGN_MAXIMUM_SLENDERNESS_RATIO_INDIVIDUAL_PART ];
         }
      }

      /// <summary>
      /// List of the slenderness ratio of an individual part calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList SlendernessRatioOfIndividualPart {
         get {
            return base[ SEISMIC_DESIGN_SLENDERNESS_RATIO_INDIVIDUAL_PART ];
         }
      }

      /// <summary>
      /// List of the probable tensile resistance calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList ProbableTensileResistance {
         get {
            return base[ SEISMIC_DESIGN_PROBABLE_TENSILE_RESISTANCE ];
         }
      }

      /// <summary>
      /// List of the factored compressive resistance calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList Cr {
         get {
            return base[ SEISMIC_DESIGN_CR ];
         }
      }

      /// <summary>
      /// List of the probable compressive resistance calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList ProbableCompressiveResistance {
         get {
            return base[ SEISMIC_DESIGN_PROBABLE_COMPRESSIVE_RESISTANCE ];
         }
      }

      /// <summary>
      /// List of the probable post-buckling compressive resistance calculated for each applied factored force
      /// </summary>
      public SteelDesignLibrary.IIntermediateResultList ProbablePostBucklingCompressiveResistance {
         get {
            return base[ SEISMIC_DESIGN_PROBABLE_POSTBUCKLING_COMPRESSIVE_RESISTANCE ];
         }
      }

      #endregion

   }

}
