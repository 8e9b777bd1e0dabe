/*
 * Contract that CIForceBase implements: UID, PsCompression and PsTension are read-only, the other
 * six values read and write, and GetInterface, hidden from COM, unwraps the library object.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("54051845-EBE1-4132-AF1C-C6F68A54326D")]
    public interface IForceBase
    {

        int UID { get; }

        double Mr { get; set; }

        double Mt { get; set; }

        double Vr { get; set; }

        double Vt { get; set; }

        double Ms { get; set; }

        double Ps { get; set; }

        double PsCompression { get; }

        double PsTension { get; }

        [ComVisible(false)]
        SteelDesignLibrary.IForceBase GetInterface();
    }
}
