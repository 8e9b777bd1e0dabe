/*
 * Exposes UnitConversions.Stress to COM clients: each read-only property forwards to the
 * same-named static value, and Factor forwards a unit-system choice.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperUnitConversions
{
    [Guid("E29C1040-C66B-479B-99D2-F2C8FAA304C8")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("Stress")]
    public class Stress
    {
        public double ksi { get { return UnitConversions.Stress.ksi; } }
        public double psi { get { return UnitConversions.Stress.psi; } }
        public double Pa { get { return UnitConversions.Stress.Pa; } }
        public double MPa { get { return UnitConversions.Stress.MPa; } }
        public double kPa { get { return UnitConversions.Stress.kPa; } }
        public double Factor(EUnits Units)
        {
            // Uses the same value-preserving enum cast as Force and Length, which relies on
            // matching member order.
            return UnitConversions.Stress.Factor((UnitConversions.EUnits)Units);
        }
    }
}
