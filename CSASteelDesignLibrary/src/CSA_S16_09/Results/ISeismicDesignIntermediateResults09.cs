/*
 * Read-only view of the values recorded during seismic design checks. It holds a section class
 * array for moment frames and lists for yield stress, axial load, slenderness, width-to-thickness
 * and probable resistances.
 */
using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Seismic design intermediate results
   /// </summary>
   public interface ISeismicDesignIntermediateResults09
   {
      /// <summary>
      /// Holds bare ESectionClass values, unlike the classification arrays elsewhere that also
      /// carry ratios and limits.
      /// </summary>
      ESectionClass[] MaximumSectionClassForMomentFrame { get; }
      IIntermediateResultList ProbableYieldStress { get; }
      IIntermediateResultList MinimumProbableYieldStress { get; }
      IIntermediateResultList MaximumFactoredAxialLoad { get; }
      IIntermediateResultList k { get; }
      IIntermediateResultList Lcr { get; }
      IIntermediateResultList MaximumSlendernessRatio { get; }
      IIntermediateResultList MaximumSlendernessRatioOfIndividualPart { get; }
      IIntermediateResultList SlendernessRatioOfIndividualPart { get; }
      IIntermediateResultList MaximumWidthToThicknessRatio { get; }
      IIntermediateResultList ProbableTensileResistance { get; }
      IIntermediateResultList Cr { get; }
      IIntermediateResultList ProbableCompressiveResistance { get; }
      IIntermediateResultList ProbablePostBucklingCompressiveResistance { get; }
   }
}
