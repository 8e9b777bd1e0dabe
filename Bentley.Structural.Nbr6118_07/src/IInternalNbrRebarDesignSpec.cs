using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// The core rebar design spec closed over the NBR types, behind the public INbrRebarDesignSpec.
    /// </summary>
    internal interface IInternalNbrRebarDesignSpec : IRebarDesignSpec<NbrTempRebarDesignSpecData, NbrRebarSectionComponent, NbrIndividualRebarSection, NbrCriteria, StressStrainCurveType>, INbrRebarDesignSpec
    {
    }
}
