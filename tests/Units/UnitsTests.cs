using System;
using Bentley.Structural.Units;
using Bentley.Structural.UnitsApi1;
using Xunit;
using Conv = UnitConversions;

namespace Tests.UnitSystems
{
  public class UnitsTests : IDisposable
  {
    private readonly Conv.EUnits mSaved = Conv.Units.Current;
    public void Dispose() { Conv.Units.Current = mSaved; }

    private static UnitSystemSpec KiloNewtonMetre => new UnitSystemSpec
    {
      Angle = AngleUnit.Degree, Force = ForceUnit.KiloNewton, Length = LengthUnit.Meter, Mass = MassUnit.Kilogram,
      TemperatureAbsolute = TemperatureAbsoluteUnit.Celcius, TemperatureChange = TemperatureChangeUnit.Celcius, Time = TimeUnit.Second
    };

    [Fact]
    public void ProcessWideFactorsFollowTheCurrentUnits()
    {
      Conv.Units.Current = Conv.EUnits.kip_in;
      Assert.Equal(1 / 25.4, Conv.Length.mm, 9);
      Assert.Equal(1.0, Conv.Stress.ksi, 9);
      Conv.Units.Current = Conv.EUnits.kN_m;
      Assert.Equal(0.001, Conv.Length.mm, 12);
      Assert.Equal(1000, Conv.Stress.MPa, 6);
      Assert.Equal(4.4482216, Conv.Force.kip, 6);
      // the factor of a unit pair reads only its force (or length) half
      Assert.Equal(0.001, Conv.Force.Factor(Conv.EUnits.N_mm), 12);
      Assert.Equal(Conv.EUnits.kN_mm, Conv.Units.StringToEUnits(" KN_MM "));
      Assert.Equal(Conv.EUnits.N_mm, Conv.Units.EquivalentUnits(Conv.EUnitSystem.SI, Conv.EUnits.kg_cm));
    }

    [Fact]
    public void UnitSystemGivesEachUnitInItsOwnUnits()
    {
      var system = new UnitSystem(KiloNewtonMetre);
      Assert.Equal(0.001, system.Length.Millimeter, 12);
      Assert.Equal(1000, system.Stress.MPa, 6);
      Assert.Equal(4.4482216, system.Force.Kip, 6);
      Assert.Equal(0.001, system.Moment.KiloNewtonMillimeter, 12);
    }

    [Fact]
    public void ConverterHandlesNegativeExponentsAndTemperatureOffsets()
    {
      UnitSystemSpec to = KiloNewtonMetre;
      to.Force = ForceUnit.Newton;
      to.Length = LengthUnit.Millimeter;
      Assert.Equal(1000, UnitConverter.ConversionFactor(LengthUnit.Meter, LengthUnit.Millimeter), 9);
      // 1 kN/m2 = 0.001 N/mm2
      Assert.Equal(0.001, UnitConverter.Convert(1, new UnitExponents { Force = 1, Length = -2 }, KiloNewtonMetre, to), 12);
      Assert.Equal(212, UnitConverter.ConvertAbsoluteTemperature(100, TemperatureAbsoluteUnit.Celcius, TemperatureAbsoluteUnit.Farenheit), 9);
    }

    [Fact]
    public void SpecsMergeOnlyWhenTheyDoNotConflict()
    {
      var lengthOnly = new UnitSystemSpec { Length = LengthUnit.Meter };
      Assert.False(lengthOnly.IsFullyDefined());
      Assert.True(lengthOnly.IsNonConflictingWith(KiloNewtonMetre));
      UnitSystemSpec merged = lengthOnly.MergedWith(KiloNewtonMetre);
      Assert.True(merged.IsFullyDefined());
      Assert.True(merged == KiloNewtonMetre);

      var foot = new UnitSystemSpec { Length = LengthUnit.Foot };
      Assert.False(foot.IsNonConflictingWith(KiloNewtonMetre));
      Assert.Throws<Exception>(() => foot.MergedWith(KiloNewtonMetre));
      Assert.Equal(LengthUnit.Foot, foot.MergedWithAsMuchAsPossible(KiloNewtonMetre).Length);
      // the old unit pairs map onto specs
      UnitSystemSpec kipInch = UnitSystemSpecCreator.NewFrom(EUnits.kip_in);
      Assert.Equal(ForceUnit.Kip, kipInch.Force);
      Assert.Equal(LengthUnit.Inch, kipInch.Length);
    }
  }
}
