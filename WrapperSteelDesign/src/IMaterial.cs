/*
 * Material contract implemented by CIMaterial: Name is read-only, E, Mu and G read and write, and
 * GetInterface is hidden from COM.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("AC5EB165-2169-4099-A2B7-A48310B43645")]
    public interface IMaterial
    {

        string Name { get; }

        double E { get; set; }

        double Mu { get; set; }

        double G { get; set; }

        [ComVisible(false)]
        SteelDesignLibrary.IMaterial GetInterface();
    }
}
