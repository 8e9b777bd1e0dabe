/*
 * Read-only intermediate values produced while member capacities are computed, reached through
 * IAISC360MemberCapacities.IntermediateResults and inherited by the AISC 341 results interface and
 * by IAISC360MemberIntermediateResults2. Every member is a double except the two equation strings,
 * and there are no setters. Each DispId is the fixed number that late-bound COM clients dispatch
 * on, so existing numbers must stay unchanged when members are added.
 */
using System.Runtime.InteropServices;

namespace AISCSteelDesign.AISC360_05
{
    /// <summary>
    /// Intermediate values calculated during the calculation of member capacities
    /// </summary>
    [Guid("B4F177E0-4150-47A8-82B9-56F3873D4872")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360MemberIntermediateResults
    {
        [DispId(1)]
        double TensionSlenderness
        {
            get;
        }
        /// <summary>
        /// The _rr and _rt pair follows the eR and eT axis naming of DesignCode.EAxis, which
        /// GetMaxSlendernessRatio also uses for its KL_rrp and KL_rtp outputs.
        /// </summary>
        [DispId(2)]
        double KL_rr
        {
            get;
        }
        /// <summary>
        /// Each slenderness value is paired with a string for its equation, in the same style as
        /// the Eqn outputs of IAISC360MemberDesignResults.
        /// </summary>
        [DispId(3)]
        string KL_rrEqn
        {
            get;
        }

        [DispId(4)]
        double KL_rt
        {
            get;
        }
        [DispId(5)]
        string KL_rtEqn
        {
            get;
        }

        [DispId(6)]
        double LLB_Mn_L
        {
            get;
        }

        /// <summary>
        /// A sibling named LTB_Mn_Lt exists only on IAISC360MemberIntermediateResults2, so callers
        /// typed to this interface cannot read it.
        /// </summary>
        [DispId(7)]
        double LLB_Mn_Lt
        {
            get;
        }

        [DispId(8)]
        double Me_L
        {
            get;
        }

        [DispId(9)]
        double Mpr
        {
            get;
        }

        [DispId(10)]
        double Mpt
        {
            get;
        }

        [DispId(11)]
        double Lp_IC
        {
            get;
        }

        [DispId(12)]
        double Lr_IC
        {
            get;
        }

        [DispId(13)]
        double LTB_C_IC
        {
            get;
        }

        [DispId(14)]
        double LTB_rts_IC
        {
            get;
        }

        [DispId(15)]
        double LTB_FL_IC
        {
            get;
        }

        [DispId(16)]
        double LTB_rt_IC
        {
            get;
        }

        [DispId(17)]
        double LTB_aw_IC
        {
            get;
        }

        [DispId(18)]
        double LTB_Myc_IC
        {
            get;
        }

        [DispId(19)]
        double LTB_Rpc_IC
        {
            get;
        }

        [DispId(20)]
        double LTB_Rpg_IC
        {
            get;
        }

        [DispId(21)]
        double LTB_Fcr
        {
            get;
        }

        [DispId(22)]
        double LTB_Lambdaw
        {
            get;
        }

        [DispId(23)]
        double LTB_Lambdapw
        {
            get;
        }

        [DispId(24)]
        double LTB_Lambdarw
        {
            get;
        }

        [DispId(25)]
        double LTB_FactorForTeesAnd2L
        {
            get;
        }

        [DispId(26)]
        double LTB_Mn
        {
            get;
        }

        [DispId(27)]
        double FLB_Lambdaf
        {
            get;
        }

        [DispId(28)]
        double FLB_Lambdapf
        {
            get;
        }

        [DispId(29)]
        double FLB_Lambdarf
        {
            get;
        }

        [DispId(30)]
        double FLB_kc
        {
            get;
        }

        [DispId(31)]
        double FLB_Fcr
        {
            get;
        }

        [DispId(32)]
        double FLB_Mnr
        {
            get;
        }

        [DispId(33)]
        double FLB_Mnt
        {
            get;
        }

        [DispId(34)]
        double TFY_Rpt
        {
            get;
        }

        [DispId(35)]
        double TFY_Mn
        {
            get;
        }

        [DispId(36)]
        double WLB_Mn
        {
            get;
        }

        [DispId(37)]
        double LB_Mn
        {
            get;
        }

        [DispId(38)]
        double LB_Fcr
        {
            get;
        }

        [DispId(39)]
        double Shear_Fcr
        {
            get;
        }

        [DispId(40)]
        double Torsion_Fcr
        {
            get;
        }

        /// <summary>
        /// These two values share their names with the outputs of GetRequiredAxialBraceStrength and
        /// GetRequiredBraceStiffness on the design results. Those methods also return a ForceUID
        /// for the force set that was used.
        /// </summary>
        [DispId(41)]
        double RequiredAxialBraceStrength
        {
            get;
        }

        [DispId(42)]
        double RequiredBraceStiffness
        {
            get;
        }

        /// <summary>
        /// This is the highest DispId in use, so a new member needs 44 or above to avoid reusing an
        /// existing dispatch number.
        /// </summary>
        [DispId(43)]
        double AvailableAxialStrengthOfColumnPc
        {
            get;
        }
    }
}
