using System;
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Member Criteria for CSA S16 2009
   /// </summary>
   public interface IMemberDesignCriteria09 : IMemberDesignCriteria
   {
      /// <summary>
      /// True if warnings are given when the slenderness ratio limits of the member are not satisfied.
      /// </summary>
      bool ConsiderSlendernessWarnings { get; set; }
      /// <summary>
      /// Frame Type about weak axis.
      /// </summary>
      EFrameType FrameTyper { get; set; }
      /// <summary>
      /// Frame Type about strong axis.
      /// </summary>
      EFrameType FrameTypet { get; set; }
      /// <summary>
      /// Axial Condition of the Member.
      /// </summary>
      EMemberAxialCondition MemberAxialCondition { get; set; }
      /// <summary>
      /// Type of Structure used to use moment gradient factor.
      /// </summary>
      EStructureType StructureType { get; set; }
      /// <summary>
      /// Effective net area. The unit is square millimetre.
      /// </summary>
      Nullable<double> Ane { get; set; }
      /// <summary>
      /// End Condition of the member about weak axis in compression.
      /// </summary>
      ECompressionEndConditions CompressionEndConditionsr { get; set; }
      /// <summary>
      /// End Condition of the member about strong axis in compression.
      /// </summary>
      ECompressionEndConditions CompressionEndConditionst { get; set; }
      /// <summary>
      /// Effective Length Factor Type
      /// </summary>
      EEffectiveLengthFactorValueType EffectiveLengthFactorValueType { get; set; }
      /// <summary>
      /// Weak axis effective length factor of the member.
      /// </summary>
      Nullable<double> Kr { get; set; }
      /// <summary>
      /// Strong axis effective length factor of the member.
      /// </summary>
      Nullable<double> Kt { get; set; }
      /// <summary>
      /// The effective length factor of the member in flexural torsional buckling.
      /// </summary>
      Nullable<double> Ks { get; set; }
      /// <summary>
      /// Weak axis effective length of the member required by equations. The unit is millimetre.
      /// </summary>
      Nullable<double> Lr { get; set; }
      /// <summary>
      /// Strong axis effective length of the member required by equations. The unit is millimetre. 
      /// </summary>
      Nullable<double> Lt { get; set; }
      /// <summary>
      /// The effective length of the member in flexural torsional buckling.  The unit is millimetre.
      /// </summary>
      Nullable<double> Ls { get; set; }
      /// <summary>
      /// True if flexural lateral torsional restrained.
      /// </summary>
      bool ContinuousFlexuralTorsionalRestraint { get; set; }
      /// <summary>
      /// Single Angle Member Design Criteria.
      /// </summary>
      ISingleAngleMemberDesignCriteria09 SingleAngleMemberDesignCriteria { get; }
      /// <summary>
      /// Built-Up Member Design Criteria.
      /// </summary>
      IBuiltUpMemberDesignCriteria09 BuiltUpMemberDesignCriteria { get; }
      /// <summary>
      /// Manufacturing category used to use limiting width-to-thickness ratio table.
      /// </summary>
      EManufacturingCategory ManufacturingCategory { get; set; }
      /// <summary>
      /// True if top and bottom flange lateral torsional restrained.
      /// </summary>
      bool ContinuousLateralTorsionalRestraint { get; set; }
      /// <summary>
      /// Laterally unbraced length of the top flange of a flexural member.
      /// </summary>
      Nullable<double> LbTop { get; set; }
      /// <summary>
      /// Laterally unbraced length of the bottom flange of a flexural member.
      /// </summary>
      Nullable<double> LbBot { get; set; }
      /// <summary>
      /// Clear distance between transverse stiffeners. The unit is millimetre.
      /// </summary>
      Nullable<double> ClearDistanceBetweenStiffeners { get; set; }
      /// <summary>
      /// Analysis type. It can be the linear elastic first order analysis and linear elastic second order analysis.
      /// </summary>
      EAnalysisType AnalysisType { get; set; }
      /// <summary>
      /// True if the amplified first order analysis method is used.
      /// </summary>
      bool AmplifiedFirstOrderAnalysisMethod { get; set; }
      /// <summary>
      /// Height of the story which the member belongs to.
      /// </summary>
      Nullable<double> StoryHeight { get; set; }
      /// <summary>
      /// The torque type on beam.
      /// </summary>
      ETorqueType TorqueType { get; set; }
      /// <summary>
      /// Position of the concentrated torque along the member.
      /// </summary>
      double ConcentratedTorquePosition { get; set; }
      /// <summary>
      /// The load height position relative to the shear center of member.
      /// </summary>
      ELoadHeightPosition LoadHeightPosition { get; set; }

      /// <summary>
      /// Seismic design criteria of the member. This has no setter, so callers change the seismic
      /// values through the setters of the object it returns.
      /// </summary>
      ISeismicDesignCriteria09 SeismicDesignCriteria { get; }
   }
}
