using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using WrapperSystem;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface with parameters of the Criteria to design a Member of a specific Material.
    /// </summary>
    [Guid("0D73C081-4388-44BD-88DE-285EF88BC6C5")]
    public interface IMemberDesignCriteria09 : WrapperSteelDesign.IMemberDesignCriteria
    {
        /// <summary>
        /// Makes the code check service limits states.
        /// </summary>
        bool ConsiderSlendernessWarnings { get; set; }
        /// <summary>
        /// Frame Type r.
        /// </summary>
        EFrameType FrameTyper { get; set; }
        /// <summary>
        /// Frame Type t.
        /// </summary>
        EFrameType FrameTypet { get; set; }
        /// <summary>
        /// Specifies if there are Axial Forces acting on the member during Ae value obtention.
        /// </summary>
        EMemberAxialCondition MemberAxialCondition { get; set; }
        /// <summary>
        /// Frame System.
        /// </summary>
        EStructureType StructureType { get; set; }
        /// <summary>
        /// Net area.
        /// </summary>
        INullableDouble Ane { get; }

        // Stability parameters
        /// <summary>
        /// Defines the condition type in torsion caused by axial compression on the member for a member r.
        /// </summary>
        ECompressionEndConditions CompressionEndConditionsr { get; set; }
        /// <summary>
        /// Defines the condition type in torsion caused by axial compression on the member for a member t.
        /// </summary>
        ECompressionEndConditions CompressionEndConditionst { get; set; }
        /// <summary>
        /// Effective Length Factor value type.
        /// </summary>
        EEffectiveLengthFactorValueType EffectiveLengthFactorValueType { get; set; }
        /// <summary>
        /// Effective length factor with respect to flexural buckling about rߞr axis.
        /// </summary>
        INullableDouble Kr { get; }
        /// <summary>
        /// Effective length factor with respect to flexural buckling about tߞt axis.
        /// </summary>
        INullableDouble Kt { get; }
        /// <summary>
        /// For a 1st Order Analysis.
        /// Also for a member r.
        /// </summary>
        INullableDouble Ks { get; }
        /// <summary>
        /// Distance between laterally supported points for flexural buckling about rߞr axis.
        /// </summary>
        INullableDouble Lr { get; }
        /// <summary>
        /// Distance between laterally supported points for flexural buckling about tߞt axis.
        /// </summary>
        INullableDouble Lt { get; }
        /// <summary>
        /// For a 1st Order Analysis.
        /// Also for a member t.
        /// </summary>
        INullableDouble Ls { get; }
        /// <summary>
        /// Continuous axial torsional restraint state.
        /// </summary>
        bool ContinuousFlexuralTorsionalRestraint { get; set; }
        /// <summary>
        /// Design criteria per force that are specific to single angle members.
        /// </summary>
        ISingleAngleMemberDesignCriteria09 SingleAngleMemberDesignCriteria { get; }
        /// <summary>
        /// Design criteria per force that are specific to built up members.
        /// </summary>
        IBuiltUpMemberDesignCriteria09 BuiltUpMemberDesignCriteria { get; }
        /// <summary>
        /// The Manufacturing Category to determine the class of a section
        /// </summary>
        EManufacturingCategory ManufacturingCategory { get; set; }
        /// <summary>
        /// Specifies if a beam is laterally supported on top and bottom and along its entire length (both true) or laterally supported only intermittently along its length (both false).
        /// </summary>
        bool ContinuousLateralTorsionalRestraint { get; set; }
        /// <summary>
        /// If false on property ContinuousLateralTorsionalRestraint then this property specifies Unbraced length of the top flange or the compression side of the section
        /// </summary>
        INullableDouble LbTop { get; }
        /// <summary>
        /// If false on property ContinuousLateralTorsionalRestraint then this property specifies Unbraced length of the bottom flange or the tension side of the section
        /// </summary>
        INullableDouble LbBot { get; }
        /// <summary>
        /// Clear distance between stiffeners for the design of a member within a plate girder.
        /// </summary>
        INullableDouble ClearDistanceBetweenStiffeners { get; }
        /// <summary>
        /// Type of structural analysis on member, 1st or 2nd order.
        /// </summary>
        EAnalysisType AnalysisType { get; set; }
        /// <summary>
        /// Signals if first order analysis is done with the amplified force method.
        /// </summary>
        bool AmplifiedFirstOrderAnalysisMethod { get; set; }
        /// <summary>
        /// Story Height for Members under Second Order Analysis
        /// </summary>
        INullableDouble StoryHeight { get; }
        /// <summary>
        /// Type of structural analysis on member.
        /// </summary>
        ETorqueType TorqueType { get; set; }
        /// <summary>
        /// Position of the concentrated torque.
        /// </summary>
        double ConcentratedTorquePosition { get; set; }
        /// <summary>
        /// Position of the load through the section height, passed as an enumerated value.
        /// </summary>
        ELoadHeightPosition LoadHeightPosition { get; set; }
        /// <summary>
        /// Design criteria per force that are specific to seismic designed members.
        /// </summary>
        ISeismicDesignCriteria09 SeismicDesignCriteria { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        new CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 GetInterface();
    }
    #endregion
}
