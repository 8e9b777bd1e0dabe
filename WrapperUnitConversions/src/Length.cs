/*
 * Exposes UnitConversions.Length to COM clients through a dual interface. Each property reads the
 * same-named static value on every call, so nothing is cached here. The names repeat five base
 * names, bare and with suffixes 2, 3, 4 and 6. Factor forwards a unit-system choice.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperUnitConversions
{
    /// <summary>
    /// Changing the Guid gives the class a new COM identity, so clients registered against the old
    /// one no longer find it.
    /// </summary>
    [Guid("86302FD6-D24E-472C-B205-D0A11DD6F046")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("Length")]
    public class Length
    {
        /// <summary>
        /// AutoDual builds the COM interface from these public members in declaration order, so
        /// inserting or reordering properties shifts the layout that early-bound clients were built
        /// against.
        /// </summary>
        public Double In { get { return UnitConversions.Length.In; } }
        public Double cm { get { return UnitConversions.Length.cm; } }
        public Double mm { get { return UnitConversions.Length.mm; } }
        public Double m { get { return UnitConversions.Length.m; } }
        public Double ft { get { return UnitConversions.Length.ft; } }
        public Double In2 { get { return UnitConversions.Length.In2; } }
        public Double cm2 { get { return UnitConversions.Length.cm2; } }
        public Double mm2 { get { return UnitConversions.Length.mm2; } }
        public Double m2 { get { return UnitConversions.Length.m2; } }
        public Double ft2 { get { return UnitConversions.Length.ft2; } }
        public Double In3 { get { return UnitConversions.Length.In3; } }
        public Double cm3 { get { return UnitConversions.Length.cm3; } }
        public Double mm3 { get { return UnitConversions.Length.mm3; } }
        public Double m3 { get { return UnitConversions.Length.m3; } }
        public Double ft3 { get { return UnitConversions.Length.ft3; } }
        public Double In4 { get { return UnitConversions.Length.In4; } }
        public Double cm4 { get { return UnitConversions.Length.cm4; } }
        public Double mm4 { get { return UnitConversions.Length.mm4; } }
        public Double m4 { get { return UnitConversions.Length.m4; } }
        public Double ft4 { get { return UnitConversions.Length.ft4; } }
        public Double In6 { get { return UnitConversions.Length.In6; } }
        public Double cm6 { get { return UnitConversions.Length.cm6; } }
        public Double mm6 { get { return UnitConversions.Length.mm6; } }
        public Double m6 { get { return UnitConversions.Length.m6; } }
        public Double ft6 { get { return UnitConversions.Length.ft6; } }
        public Double Factor(EUnits Units)
        {
            // The enum cast passes the integer through unchecked, so a COM caller's value outside
            // 0 to 11 reaches the library as is.
            return UnitConversions.Length.Factor((UnitConversions.EUnits)Units);
        }
    }
}
