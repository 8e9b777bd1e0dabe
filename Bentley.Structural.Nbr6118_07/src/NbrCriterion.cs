using System.Linq;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// The order of members fixes their numeric values, starting with cNone at 0, so inserting a
    /// criterion renumbers every criterion after it.
    /// </summary>
    public enum NbrCriterion
    {
        #region Other
        /// <summary>
        /// No criterion.
        /// </summary>
        cNone,

        /// <summary>
        /// Run only user fixed bar inputs:
        /// </summary>
        cUser,

        /// <summary>
        /// Run only user fixed bar inputs + all detailing checks
        /// </summary>
        cSpanDetailing,
        #endregion

        /// <summary>
        /// 17.3.5.2.1 Check - To avoid excessive steel congestion, maximum As cannot exceed 4% of gross section.
        /// </summary>
        c7_4_1_1,

        /// <summary>
        /// 17.3.5.2.1 Check - To avoid excessive steel congestion, maximum As in column lap splice locations cannot exceed 8% of gross section.
        /// </summary>
        c7_4_1_3,

        /// <summary>
        /// 9.5.2.1 Check - To avoid excessive tension reinforcement, max net tension reinforcement strain in a flexural member (such as a beam) must be equal to or greater than 0.004 units per unit for nominal strength including the supplied factors of safety.
        /// </summary>
        c7_6_5_1,

        /// <summary>
        /// 9.5.2.1 Check - La minimum requirement is specified for all beams.
        /// </summary>
        c7_6_5_2,

        /// <summary>
        /// 11.2.2 Check - Min concrete strength is 3,000 psi for all concrete members.
        /// </summary>
        c17_2_2,

        /// <summary>
        /// VENEZUELAN 18.3.5.2 | ACI 10.3.5 - Max steel strain is 0.003 units per unit for all members having axial compression load and flexure.
        /// </summary>
        c17_3_5_2_1,

        /// <summary>
        /// Has no summary; its name follows the clause pattern used by the criteria around it.
        /// </summary>
        c14_6_4_3,

        /// <summary>
        /// 18.10.3.2 | ACI 10.12.3.2 - Fixed upper limit of 12% for all columns for all flexure.
        /// </summary>
        c17_3_3_2,

        /// <summary>
        /// 18.10.3.2 | ACI 10.12.3.2 - Fixed upper limit of 12% for all columns at lap splices for all flexure.
        /// </summary>
        c17_3_5_2_3,

        /// <summary>
        /// 18.10.3.2 | ACI 10.12.3.2 - Fixed unsymmetrical upper limit of 8% for all walls for all flexure.
        /// </summary>
        c17_3_5_2_4,

        /// <summary>
        /// 18.10.3.2 | ACI 7.12.2.1 - Fixed lower limit of 1% for all columns and unsymmetrical walls.
        /// </summary>
        c17_3_5_3,

        /// <summary>
        /// 18.3.2.2 | ACI 9.2.1 - Fixed lower limit of 12psi for all beams.
        /// </summary>
        c18_3_2_2,

        /// <summary>
        /// 18.4.2.2 - Fixed lower limit and upper oerlapping reinforcing ratio limits of 0.1 and 2 for  all cross-section having axial load and flexure.
        /// </summary>
        c18_4_2_2,

        /// <summary>
        /// VENEZUELAN 18.3.2.1 | ACI 9.2.1 - Fixed lower limit (txsectional) of 1.4/Fy, with beam having 4x minimum steel yield stress and ACI's alternate (txsectional) of 1.33 times the minimum steel requirements.
        /// </summary>
        c18_4_3,

        /// <summary>
        /// VENEZUELAN 17.4.4.2.2 and 17.4.5 | ACI 10.3.4 - A cross-section with axial loads and flexure and a cross-section with axial loads only must be tied. The max axial load capacity limit is that of the cross-section with axial load only and no flexure. Between the two critical demand variables, Demand Axial limit with maximum Demand Moment and Demand Moment limit with maximum Demand Axial, an iterative process finds the critical limit between the Max Axial=0.80*phiP0 from axial loads only with no moment and the user-defined Tension or Compression phi factors. 
        /// </summary>
        c17_4_2_2_and_5,

        /// <summary>
        /// VENEZUELAN 17.4.4.2.3 and 17.4.5 | ACI 10.3.4 - A cross-section with axial loads and flexure and a cross-section with axial loads only must be tied. The max axial load capacity limit is that of the cross-section with axial load only and no flexure. Between the two critical demand variables, Demand Axial limit with maximum Demand Moment and Demand Moment limit with maximum Demand Axial, an iterative process finds the critical limit between the Max Axial=0.82*phiP0 from axial loads only with no moment and the user-defined Tension or Compression phi factors. 
        /// </summary>
        c17_4_2_3_and_5,
    }
}
