/*
 * Capacity groups for bending, axial tension, axial compression and combined actions, each an
 * ICapacities exposing one ICapacityList per check; CMemberDesignResults creates one object per
 * group, sized by force count.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface IBendingCapacities : ICapacities
    {
        ICapacityList PhiMbr { get; }
        ICapacityList PhiMsr { get; }
        ICapacityList PhiMst { get; }
     }

    public interface IAxialTensionCapacities : ICapacities 
    {
        ICapacityList PhiNt { get; }
    }

    public interface IAxialCompressionCapacities : ICapacities
    {
        ICapacityList PhiNs { get; }
        ICapacityList PhiNcr { get; }
        ICapacityList PhiNct { get; }
    }
 
     /// <summary>
     /// Member checks are split into tension and compression lists, matching the paired tension and
     /// compression formulas in IDesignCode.
     /// </summary>
     public interface ICombinedActionCapacities : ICapacities
    {
        ICapacityList PhiMrr { get; }
        ICapacityList PhiMrt { get; }
        ICapacityList BiaxialBendingSection { get; }
        ICapacityList PhiMir { get; }
        ICapacityList PhiMit { get; }
        ICapacityList PhiMorTension { get; }
        ICapacityList PhiMorCompression { get; }
        ICapacityList BiaxialBendingMemberTension { get; }
        ICapacityList BiaxialBendingMemberCompression { get; }
    }
}
