/*
 * Runs a design against a force collection and returns a results object tied to the same force
 * types.
 */
using SteelDesignLibrary.References;
namespace SteelDesignLibrary
{
    public interface IMemberDesign<DesignCriteria, F, FS, MDR> where F : IForceBase where FS : IForces<F, FS> where MDR : IMemberDesignResults<F, FS>
    {
        MDR Design(FS Forces);
        DesignCriteria Criteria
        {
            get;
        }
    }
}
