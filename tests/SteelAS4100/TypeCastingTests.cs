/*
 * Creates an AS 4100 material, member and bending result through the COM wrappers. It then checks
 * that the generic and the AS 4100 TypeCasting helpers recognise and convert these objects by
 * interface GUID. It checks in both directions and with objects that match neither.
 */
using System;
using UnitConversions;
using WrapperASSteelDesign;
using Xunit;

namespace Tests.SteelAS4100
{
  /// <summary>
  /// Tests in the same xUnit collection do not run in parallel with each other, which keeps this
  /// test's unit setting from changing under it.
  /// </summary>
  [Collection("SteelDesign")]
  public class TypeCastingTests
  {
    [Fact]
    public void WrapperObjectsCastAcrossWrapperAssemblies()
    {
      // The setting goes on a throwaway instance, and a fresh ASSteelDesign is made on the next
      // line, so the test expects N_mm to carry across instances. The 304 x 165 section and the
      // 6000 length below are in millimetres.
      new ASSteelDesign().Configuration.CurrentUnits = EUnits.N_mm;
      IAS4100_98Code code = new ASSteelDesign().Get4100_98Code();
      IMaterial material = code.CreateMaterial("Grade300");
      IMemberDesign member = code.CreateMember(new WrapperSteelSections.Sections().CreateI("I", 304, 165, 6.1, 10.2, 0, 0), material, 6000);
      var generic = new WrapperSteelDesign.TypeCasting();
      var own = new WrapperASSteelDesign.TypeCasting();

      // Library objects that implement this code's interface and the framework's one of the same name.
      Assert.True(generic.Is(material, typeof(WrapperSteelDesign.IMaterial).GUID));
      Assert.True(own.Is(material, typeof(IMaterial).GUID));
      Assert.True(own.Is(member.Criteria, typeof(IMemberDesignCriteria).GUID));
      Assert.IsAssignableFrom<WrapperSteelDesign.IMemberDesignCriteria>(generic.As(member.Criteria, typeof(WrapperSteelDesign.IMemberDesignCriteria).GUID));
      // Is returns false for an interface the object does not implement, rather than throwing.
      Assert.False(own.Is(material, typeof(IForce).GUID));

      // An AS 4100 result seen as the framework's capacities, and back.
      IForces forces = code.CreateForces();
      // Add(1) returns the new force entry. In N_mm, 50e6 N·mm is a moment of 50 kN·m.
      forces.Add(1).Mr = 50e6;
      IBendingCapacities bending = member.Design(forces).BendingCapacities;
      var capacities = (WrapperSteelDesign.ICapacities)generic.As(bending, typeof(WrapperSteelDesign.ICapacities).GUID);
      // Both views must return the same underlying object from GetInterface, so the cast wraps the
      // result rather than copying it.
      Assert.Same(bending.GetInterface(), capacities.GetInterface());
      Assert.Same(bending.GetInterface(), ((IBendingCapacities)own.As(capacities, typeof(IBendingCapacities).GUID)).GetInterface());

      Assert.False(generic.Is(new object(), typeof(WrapperSteelDesign.ICapacities).GUID));
      // As gives null, not an exception, for an object that implements nothing it knows.
      Assert.Null(own.As(new object(), typeof(IBendingCapacities).GUID));
    }
  }
}
