/*
 * Read-only Length, implemented by CIMemberDesignCriteria; GetInterface, hidden from COM, unwraps
 * the library object.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("D47FDE4D-4B2D-491A-B827-370BAC93BAEA")]
    public interface IMemberDesignCriteria
    {
        double Length { get; }

        [ComVisible(false)]
        SteelDesignLibrary.IMemberDesignCriteria GetInterface();
    }
}
