/*
 * Base contract for every wrapped section: Name and Shape are read-only, most numeric properties
 * can be both read and written, and GetInterface gives .NET callers the underlying library
 * section. Each derived interface redeclares GetInterface with new to return the matching library
 * subtype.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("66B60599-C827-4DAC-BDEA-2AE6A7E7FA83")]
    public interface ISection
    {
        [ComVisible(false)]
        SteelSectionsLibrary.ISection GetInterface();

        /// <summary>
        /// For a COM interface, declaration order sets the slot order, so moving or inserting
        /// members here changes the layout that early-bound clients depend on.
        /// </summary>
        string Name { get; }

        EShape Shape { get; }

        double Area { get; set; }

        double Rgc { get; set; }

        double Tgc { get; set; }

        double Irr { get; set; }

        double Itt { get; set; }

        double Irt { get; set; }

        double AngleP { get; set; }

        double IrrP { get; set; }

        double IttP { get; set; }

        double Zrr { get; set; }

        double Ztt { get; set; }

        double ZrrP { get; set; }

        double ZttP { get; set; }

        double Awr { get; set; }

        double Awt { get; set; }

        double RscP { get; set; }

        double TscP { get; set; }

        /// <summary>
        /// Rsc and Tsc are get-only, while their P-suffixed counterparts RscP and TscP just above
        /// can be set.
        /// </summary>
        double Rsc { get; }

        double Tsc { get; }

        double Cw { get; set; }

        double J { get; set; }

        double Tormod { get; set; }

        double r0 { get; set; }

        double JrrP { get; set; }

        double JttP { get; set; }

        double SrrPos { get; set; }

        double SrrNeg { get; set; }

        double SttPos { get; set; }

        double SttNeg { get; set; }

        double SrrPPos { get; set; }

        double SrrPNeg { get; set; }

        double SttPPos { get; set; }

        double SttPNeg { get; set; }

        /// <summary>
        /// These last four, RrrP, RttP, Rrr and Rtt, are read-only, unlike the settable properties
        /// before them.
        /// </summary>
        double RrrP { get; }

        double RttP { get; }

        double Rrr { get; }

        double Rtt { get; }
    }
}
