/*
 * Supplies the seismic design rules as overridable methods that return fixed limits, section
 * classes or values computed from their arguments. Most methods first add a numbered reference
 * with a priority to the reference list given at construction, so each call also records the
 * clause it used; MaterialRy adds none, and the braced frame class methods add one only for
 * braces. Stress constants are multiplied by UnitConversions.Stress.MPa, so stress inputs and
 * outputs are in the library's current stress units.
 */
using System;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using SteelDesignLibrary.References;
using UnitConversions;

namespace CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode {

   /// <summary>
   /// Defines functions & properties for CSA_S16_09 code based seismic design calculations for steel compression and tension members
   /// All overridable functions & properties have CSA_S16_09 specific default implementation
   /// </summary>
   public class CSeismicDesignCodeCSA_S16_09 : ISeismicDesignCode09 {

      /// <summary>
      /// Appended to on most calls and never cleared here, so it collects every reference touched
      /// by this object.
      /// </summary>
      private readonly IReferenceList mReferenceList;
      private readonly CFactors mFactors;

      /// <summary>
      /// Initializes an instance of the CSA_S16_09.SeismicDesignCode.CSeismicDesignCodeCSA_S16_09 class
      /// </summary>
      /// <param name="Factors">Design factors</param>
      /// <param name="ReferenceList">Design code references</param>
      public CSeismicDesignCodeCSA_S16_09( CFactors Factors, IReferenceList ReferenceList ) {
         mFactors = Factors;
         mReferenceList = ReferenceList;
      }

      #region Virtual Functions

      ///<returns>1 + Sum Cf Rd Delta / Sum Vf h</returns>
      public virtual double U2( double SumCf, double SumVf, double Deltaf, double h, double Rd ) {
         mReferenceList.AddReference( 1001, EPriority.Background );
         // Example: SumCf 1000, Rd 2, Deltaf 0.01, SumVf 200 and h 4 give 1 + 20 / 800 = 1.025;
         // SumVf or h of zero divides by zero.
         return 1 + SumCf * Rd * Deltaf / ( SumVf * h );
      }

      ///<returns>Fy * Ry</returns>
      public virtual double ProbableYieldStress( double Fy, double Ry ) {
         mReferenceList.AddReference( 1000, EPriority.Minor );
         // With MaterialRy of 1.1, Fy of 350 MPa gives 385 MPa.
         return Fy * Ry;
      }

      ///<returns>Ry: Ratio of the probable yield stress to the specified yield stress</returns>
      public virtual double MaterialRy() {
         return 1.1;
      }

      /// <returns>Minimum probable yield stress - 385 MPa</returns>
      public virtual double MinimumProbableYieldStress() {
         mReferenceList.AddReference( 1000, EPriority.Standard );
         // Scaling by the MPa factor returns 385 MPa in the current stress units rather than a
         // bare number.
         return 385 * UnitConversions.Stress.MPa;
      }
      
      /// <returns>Maximum probable yield stress for HSS - 460 MPa</returns>
      public virtual double MaximumProbableYieldStressForHSS() {
         mReferenceList.AddReference( 1000, EPriority.Standard );
         return 460 * UnitConversions.Stress.MPa;
      }

      public virtual ESectionClass SeismicDesignSectionClassForDuctileMomentFrameBeam() {
         mReferenceList.AddReference( 1002, EPriority.Standard );
         return ESectionClass.Class1;
      }

      public virtual ESectionClass SeismicDesignSectionClassForDuctileMomentFrameColumn() {
         mReferenceList.AddReference( 1003, EPriority.Standard );
         return ESectionClass.Class2;
      }

      public virtual ESectionClass SeismicDesignSectionClassForModeratelyDuctileMomentFrameBeam() {
         mReferenceList.AddReference( 1002, EPriority.Standard );
         return ESectionClass.Class2;
      }

      public virtual ESectionClass SeismicDesignSectionClassForLimitedDuctilityMomentFrameBeam() {
         mReferenceList.AddReference( 1007, EPriority.Standard );
         return ESectionClass.Class2;
      }

      public virtual ESectionClass SeismicDesignSectionClassForLimitedDuctilityMomentFrameColumn() {
         mReferenceList.AddReference( 1007, EPriority.Standard );
         return ESectionClass.Class1;
      }

      /// <summary>
      /// Example: k of 1 and Fy of 350 MPa give (17250 + 15500) / 350, about 93.6, times ry.
      /// </summary>
      public virtual double LcrForDuctileFrame( double Fy, double ry, double k ) {
         mReferenceList.AddReference( 513, EPriority.Minor );
         // (17250 + 15500 k) MPa / Fy times ry: Fy must be passed in the current stress units,
         // and Fy of zero gives infinity.
         return ( 17250 * UnitConversions.Stress.MPa + 15500 * UnitConversions.Stress.MPa * k ) / Fy * ry;
      }

      public virtual double LcrForModeratelyDuctileFrame( double Fy, double ry, double k ) {
         mReferenceList.AddReference( 513, EPriority.Minor );
         // Example: k of 1 and Fy of 350 MPa give 40000 / 350, about 114.3, times ry, a longer
         // length than the ductile frame formula gives.
         return ( 25000 * UnitConversions.Stress.MPa + 15000 * UnitConversions.Stress.MPa * k ) / Fy * ry;
      }

      public virtual double MaximumFactoredAxialLoadForDuctileMomentFrames( double A, double Fy ) {
         mReferenceList.AddReference( 1004, EPriority.Standard );
         // Example: A of 1000 and Fy of 350 give 105000 in the same force units as A times Fy.
         return 0.3 * A * Fy;
      }

      public virtual double MaximumFactoredAxialLoadForModeratelyDuctileMomentFrames( double A, double Fy ) {
         mReferenceList.AddReference( 1006, EPriority.Standard );
         return 0.5 * A * Fy;
      }

      public virtual ESectionClass SeismicDesignSectionClassForModeratelyDuctileBracedFrameBeam( Member.EMemberType MemberType ) {
         // Beam, column, brace and any other member type all return Class2; only a brace adds
         // reference 1009.
         switch( MemberType ) {
            case Member.EMemberType.Beam:
               return ESectionClass.Class2;
            case Member.EMemberType.Column:
               return ESectionClass.Class2;
            case Member.EMemberType.Brace:
               mReferenceList.AddReference( 1009, EPriority.Standard );
               return ESectionClass.Class2;
         }
         return ESectionClass.Class2;
      }

      public virtual ESectionClass SeismicDesignSectionClassForModeratelyDuctileBracedFrameForHSS( Member.EMemberType MemberType ) {
         // Only a brace gets Class1 here; beams, columns and other member types get Class2.
         switch( MemberType ) {
            case Member.EMemberType.Beam:
               return ESectionClass.Class2;
            case Member.EMemberType.Column:
               return ESectionClass.Class2;
            case Member.EMemberType.Brace:
               mReferenceList.AddReference( 1009, EPriority.Standard );
               return ESectionClass.Class1;
         }
         return ESectionClass.Class2;
      }

      public virtual double MaximumSlendernessRatio() {
         mReferenceList.AddReference( 1008, EPriority.Standard );
         return 200;
      }

      /// <returns>Maximum slenderness ratio for HSS - 70</returns>
      public virtual double MaximumSlendernessRatioForHSS() {
         mReferenceList.AddReference( 1008, EPriority.Standard );
         return 70;
      }

      public virtual double MaximumSlendernessRatioOfIndividualPart( double MemberSlendernessRatio ) {
         mReferenceList.AddReference( 1013, EPriority.Standard );
         // Example: a member slenderness ratio of 200 limits each individual part to 100.
         return 0.5 * MemberSlendernessRatio;
      }

      public virtual double MaxWidthToThicknessRatioForRectangularHSS( double Fy ) {
         mReferenceList.AddReference( 1010, EPriority.Standard );
         // Dividing Fy by the MPa factor turns it into a plain MPa number before the square root;
         // Fy of 350 MPa gives 333 / 18.71, about 17.8.
         return 333 / Math.Sqrt( Fy / UnitConversions.Stress.MPa );
      }

      public virtual double MaxWidthToThicknessRatioForCircularHSS( double Fy ) {
         mReferenceList.AddReference( 1010, EPriority.Standard );
         // Fy of 350 MPa gives about 28.6; Fy of zero gives infinity.
         return 10000 * UnitConversions.Stress.MPa / Fy;
      }

      public virtual double MaxWidthToThicknessRatioForAngles( double Fy ) {
         mReferenceList.AddReference( 1011, EPriority.Standard );
         // Fy of 350 MPa gives 170 / 18.71, about 9.1.
         return 170 / Math.Sqrt( Fy / UnitConversions.Stress.MPa );
      }

      public virtual double MaxWidthToThicknessRatioForIntermediateRange( double kL_r, double MaxRatio1, double MaxRatio2 ) {
         mReferenceList.AddReference( 1012, EPriority.Standard );
         // MaxRatio1 is paired with a kL_r of 100 and MaxRatio2 with a kL_r of 200.
         return MathExtensions.MathEx.Interpolate( kL_r, 100, 200, MaxRatio1, MaxRatio2 );
      }

      public virtual double MaxWidthToThicknessRatioForT2LInMinorAxis( double Fy ) {
         mReferenceList.AddReference( 1009, EPriority.Standard );
         // Fy of 350 MPa gives 200 / 18.71, about 10.7.
         return 200 / Math.Sqrt( Fy / UnitConversions.Stress.MPa );
      }

      public virtual double ProbableTensileResistance( double A, double Ry, double Fy ) {
         mReferenceList.AddReference( 1013, EPriority.Standard );
         return A * Ry * Fy;
      }

      public virtual double ProbableCompressiveResistance( double A, double Ry, double Fy, double Cr ) {
         mReferenceList.AddReference( 1013, EPriority.Standard );
         // Example: A Ry Fy of 385 and Cr of 250 give min(385, 300) = 300, so 1.2 Cr governs.
         return Math.Min( A * Ry * Fy, 1.2 * Cr );
      }

      public virtual double ProbablePostBucklingCompressiveResistance( double A, double Ry, double Fy, double Cr ) {
         mReferenceList.AddReference( 1013, EPriority.Standard );
         // Example: with the same A Ry Fy of 385 and Cr of 250, min(77, 250) = 77, so the 0.2 term
         // governs.
         return Math.Min( 0.2 * A * Ry * Fy, Cr );
      }

      #endregion

   }

}
