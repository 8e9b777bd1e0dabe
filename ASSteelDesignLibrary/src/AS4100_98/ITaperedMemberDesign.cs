using ASSteelDesignLibrary;

namespace AS4100_98
{
    /// <summary>
    /// Designs a tapered or haunched built-up I member against this code.
    /// </summary>
    public interface ITaperedMemberDesign : SteelDesignLibrary.IMemberDesign<ITaperedMemberDesignCriteria, IForce, IForces, IMemberDesignResults>
    {
    }
}
