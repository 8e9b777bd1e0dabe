/*
 * Checks how design results are combined. The governing capacity is found overall and per force
 * from the demand-to-capacity ratios. Clause references recorded while a result is calculated are
 * kept in the order they were added, and the highest priority among them is reported.
 */
using AS4100_98;
using SteelDesignLibrary;
using SteelDesignLibrary.References;
using Xunit;

namespace Tests.SteelDesignLibrary
{
  public class ResultTests
  {
    readonly AS4100_98.CReferences references = new AS4100_98.CReferences();

    /// <summary>
    /// The value lambda gives the capacity, and the demand is compared with it to form the ratio
    /// used below.
    /// </summary>
    ICapacity Capacity(double value, double demand)
    {
      return new CResultCalculator(references).CalculateCapacity(() => value, demand);
    }

    [Fact]
    public void GoverningCapacityIsTheHighestRatioOverall_AndPerForce()
    {
      // The first index selects one of 2 capacity sets and the second selects one of 3 forces.
      // Ratios: [0] gets 0.5 and 0.9, [1] gets 0.7 and 0.2.
      var capacities = new CCapacities(3, 2);
      capacities[0][0] = Capacity(100, 50);
      capacities[0][1] = Capacity(100, 90);
      capacities[1][0] = Capacity(100, 70);
      capacities[1][2] = Capacity(100, 20);

      Assert.Equal(1, capacities[0].CriticalForce);
      Assert.Same(capacities[0], ((ICapacities)capacities).Critical);
      // For force 0, set [1] at 0.7 beats set [0] at 0.5. For force 2, only set [1] has a value.
      Assert.Same(capacities[1], capacities.CriticalPerForce[0]);
      Assert.Same(capacities[1], capacities.CriticalPerForce[2]);
      // A set with no capacities reports force -1.
      Assert.Equal(-1, new CCapacities(2, 1)[0].CriticalForce);
    }

    [Fact]
    public void HigherReferenceIsTheRequiredOne()
    {
      // References added inside the lambda go to the shared references object and end up on this
      // result.
      IIntermediateResult result = new CResultCalculator(references).CalculateIntermediateResult(() =>
      {
        references.AddReference(CReferenceConstants.CL_5_6_1, EPriority.Informative);
        references.AddReference(CReferenceConstants.CL_5_1, EPriority.Required);
        references.AddReference(CReferenceConstants.CL_5_2_1, EPriority.Optional);
        return 1.0;
      });

      // Required outranks Informative and Optional, so 5.1 is reported even though it was not
      // added first.
      Assert.Equal("5.1", result.References.HigherReferenceToText());
      Assert.Equal("5.6.1, 5.1, 5.2.1", result.References.ToTextSeparatedByComma());
    }
  }
}
