/*
 * Adds the inputs specific to tapered members to the general design criteria. These are flange dm
 * values, the taper angle terms, and the smallest section area and moment of inertia along the
 * taper.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface ITaperedMemberDesignCriteria : IMemberDesignCriteria
    {
        double dmTopFlange { get; set; }
        double dmBotFlange { get; set; }
        double TanAlpha { get; set; }
        double Theta { get; set; }
        double MinimumTaperedSectionArea { get; set; }
        double MinimumTaperedSectionMomentOfInertia { get; set; }
    }
}
