/*
 * Exposes UnitConversions.Force to COM clients: each read-only property returns the same-named
 * static value, and Factor forwards a unit-system choice.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperUnitConversions
{
    [Guid("C52C969E-47BD-43DF-9FAD-125D04CC6969")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("Force")]
    public class Force
    {
        public double kg { get { return UnitConversions.Force.kg; } }
        public double ton { get { return UnitConversions.Force.ton; } }
        public double kip { get { return UnitConversions.Force.kip; } }
        public double lb { get { return UnitConversions.Force.lb; } }
        public double N { get { return UnitConversions.Force.N; } }
        public double kN { get { return UnitConversions.Force.kN; } }
        public double Factor(EUnits Units)
        {
            // The cast keeps the numeric value, so both EUnits enums must list their members in
            // the same order.
            return UnitConversions.Force.Factor((UnitConversions.EUnits)Units);
        }
    }
}
