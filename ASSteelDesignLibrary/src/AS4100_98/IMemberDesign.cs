using ASSteelDesignLibrary;

namespace AS4100_98
{
    /// <summary>
    /// Designs a prismatic member against this code.
    /// </summary>
    public interface IMemberDesign : SteelDesignLibrary.IMemberDesign<IMemberDesignCriteria, IForce, IForces, IMemberDesignResults>
    {
    }
}
