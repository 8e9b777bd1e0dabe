/*
 * Extends the shared design criteria with the inputs the formulas here need. These are restraint
 * and load-position enums per flange, frame type and shape in r and t pairs, residual stress and
 * analysis type, plus lengths, areas and factors. Nullable doubles keep a not-given state apart
 * from zero, while the rest always carry a value.
 */
using ASSteelDesignLibrary;

namespace AS4100_98
{
    /// <summary>
    /// The base is fully qualified because within this namespace the plain name would mean this
    /// interface itself.
    /// </summary>
    public interface IMemberDesignCriteria : SteelDesignLibrary.IMemberDesignCriteria
    {
        /// <summary>
        /// Top and Bottom values are set independently; each holds one of the codes taken by kt, kl
        /// and kr.
        /// </summary>
        ERestraintArrangement RestraintArrangementTop { get; set; }                                             //Table 5.6.3(1) or 5.6.3(2) or 5.6.3(3)
        ERestraintArrangement RestraintArrangementBottom { get; set; }                                          //Table 5.6.3(1) or 5.6.3(2) or 5.6.3(3)
        ELoadLongitudinalPosition LoadLongitudinalPosition { get; set; }
        EEndsWithLateralRotationRestraints EndsWithLateralRotationRestraintsTop { get; set; }
        EEndsWithLateralRotationRestraints EndsWithLateralRotationRestraintsBottom { get; set; }
        ELoadHeightPosition LoadHeightPosition { get; set; }


        /// <summary>
        /// Matches the choices between the braced and sway amplified-moment methods and between the
        /// two Deltas methods in IDesignCode.
        /// </summary>
        EFrameType FrameTyper { get; set; }                                                                     // Segment 7.1.1 (1) 
        EFrameType FrameTypet { get; set; }                                                                     // Segment 7.1.1 (1)     
        EFrameShape FrameShaper { get; set; }                                                                   // Segment 7.1.1 (1) 
        EFrameShape FrameShapet { get; set; }                                                                   // Segment 7.1.1 (1)     
        ECompressionRestraintArrangement CompressionRestraintArrangement { get; set; }                          // Segment 7.1.2       
        EResidualStressCategory ResidualStressCategory { get; set; }                                              //7.2.2(2)
        EAnalysisType AnalysisType { get; set; }                                                                //Section 4
         
        double? SpacingBetweenStiffeners { get; set; }                                                          //Segment 6.3.3
        /// <summary>
        /// Not nullable, so a member without holes still supplies a number; it matches the
        /// HolesArea input of An.
        /// </summary>
        double BoltHolesArea { get; set; }                                                                      //5.2.2

        double? KtAxialTension { get; set; }                                                                    //Segment 5.2.3

        /// <summary>
        /// Matches the hs input of DeltasRectangularFrames.
        /// </summary>
        double hs { get; set; }                                                                                 //Segment 7.2.3

        double? Lz { get; set; }                                                                                //Segment 6.3.4

        //unbracedLengthBending
        double? UnbracedLengthBendingTop { get; set; }                                                          //Segment 5.6.1.1
        double? UnbracedLengthBendingBot { get; set; }                                                          //Segment 5.6.1.1

        double? UnbracedLengthCompressionr { get; set; }
        double? UnbracedLengthCompressiont { get; set; }
        
        /// <summary>
        /// Shares its name with IDesignCode.ke, which computes that factor from
        /// CompressionRestraintArrangement and a frame type; these are nullable per-side values.
        /// </summary>
        double? ker { get; set; }
        double? ket { get; set; }

        bool FullLateralRestraint { get; set; }                                                                 //Cl. 5.3.2.1 (2)

        double? ktBending { get; set; } 
    }
}
