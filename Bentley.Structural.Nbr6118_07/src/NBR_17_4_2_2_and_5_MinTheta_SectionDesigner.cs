namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Used to compute the analysis and design of concrete for the NBR 6118_07 code
    /// using the equations in section 17.4.2.2 and 17.4.5 using theta = theta min
    /// </summary>
    internal class Nbr_17_4_2_2_and_5_MinTheta_SectionDesigner : Nbr_17_4_and_5_SectionDesigner
    {
        /// <summary>
        /// Creates a new Nbr_17_4_2_2_and_5_MinTheta_SectionDesigner instance.
        /// </summary>
        public Nbr_17_4_2_2_and_5_MinTheta_SectionDesigner()
            : base(ShearCalculationType.ModelI_With_Constant_Theta, NbrCriterion.c17_4_2_2_and_5)
        { }
    }
}
