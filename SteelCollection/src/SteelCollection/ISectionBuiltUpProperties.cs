using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    /// <summary>
    /// Dual interface, so the GUID and DispIds form the COM contract: changing either breaks
    /// callers that bound early or cached dispatch ids.
    /// </summary>
    [Guid("E8F6102B-7842-47ED-AFEE-7984F1463247")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISectionBuiltUpProperties
    {
        //Multiply Ri and A to get the built up section Ri and A.
        [DispId(1)]
        double A { get; set; }
        /// <summary>
        /// A and Ri are factors, so the built-up section values come from multiplying them, not
        /// from reading them directly.
        /// </summary>
        [DispId(2)]
        double Ri { get; set; }

        //Multiply Rib to get the built up section Rib.
        [DispId(3)]
        double Rib { get; set; }

        /// <summary>
        /// Has no comment of its own; its meaning is fixed by the implementation.
        /// </summary>
        [DispId(4)]
        double H { get; set; }

        /// <summary>
        /// True if all the bolted connectors are snug-tight. False, when at least one bolted connector is pre-tensioned or all welds.
        /// </summary>
        [DispId(5)]
        bool SnugTightBoltedConnectors { get; set; }
    }
}
