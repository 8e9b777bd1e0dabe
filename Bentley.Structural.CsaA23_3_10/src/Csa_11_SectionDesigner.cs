/*
 * Two section designers for criterion 11, built on one shared base class. They differ only in the
 * criterion value and in the boolean flag each one passes to the base.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    internal class Csa_11_SectionDesigner : Csa_11_SectionDesignerBase
    {
        public Csa_11_SectionDesigner()
            : base(CsaCriterion.c11, false)
        {
        }
    }

    internal class Csa_11_TransverseDesignOnlySectionDesigner : Csa_11_SectionDesignerBase
    {
        public Csa_11_TransverseDesignOnlySectionDesigner(  )
            : base(CsaCriterion.c11_DesignTransverseOnly, true)
        {
        }
    }
}
