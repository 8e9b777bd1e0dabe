/*
 * Gets and sets the library's current unit system for COM clients and declares the enum that the
 * wrappers cast to the library's own.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperUnitConversions
{
    [ProgId("Units")]
    [Guid("A1B82FB0-13CF-41E2-A12D-CD5C8DA59F37")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Units
    {
        /// <summary>
        /// The state is static in the library, so every instance sees a change made through any one
        /// of them.
        /// </summary>
        public EUnits Current { get { return (EUnits)UnitConversions.Units.Current; } set { UnitConversions.Units.Current = (UnitConversions.EUnits)value; } }
        public Int32 CurrentAsInteger { get { return UnitConversions.Units.CurrentAsInteger; } }
    }

    [Guid("70A1C6FA-994B-4ECA-8B25-B1049E4F50FB")]
    public enum EUnits
    {
        /// <summary>
        /// These members take implicit values 0 to 11 in this order, which the casts rely on.
        /// </summary>
        ton_m,
        kg_m,
        ton_cm,
        kg_cm,
        kip_ft,
        lb_ft,
        kip_in,
        lb_in,
        kN_m,
        N_m,
        kN_mm,
        N_mm
    }
}
