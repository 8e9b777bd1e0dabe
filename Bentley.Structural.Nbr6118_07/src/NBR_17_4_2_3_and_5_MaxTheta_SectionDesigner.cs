namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Used to compute the analysis and design of concrete for the NBR 6118_07 code
    /// using the equations in section 17.4.2.3 and 17.4.5 using theta = theta max
    /// </summary>
    internal class Nbr_17_4_2_3_and_5_MaxTheta_SectionDesigner : Nbr_17_4_and_5_SectionDesigner
    {
        /// <summary>
        /// Creates a new Nbr_17_4_2_3_and_5_MaxTheta_SectionDesigner instance.
        /// </summary>
        public Nbr_17_4_2_3_and_5_MaxTheta_SectionDesigner()
            : base(ShearCalculationType.ModelII_With_Variable_Theta, NbrCriterion.c17_4_2_3_and_5)
        { }
    }
}
