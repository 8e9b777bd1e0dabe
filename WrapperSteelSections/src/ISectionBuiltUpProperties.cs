/*
 * Three settable values, Ri, Rib and H, reached through BuiltUpPropertiesr and BuiltUpPropertiest
 * of ISectionBuiltUp; GetInterface returns the library object.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("FE702F7C-49A7-4244-9D8E-F6C02E044601")]
    public interface ISectionBuiltUpProperties
    {
        [ComVisible(false)]
        SteelSectionsLibrary.ISectionBuiltUpProperties GetInterface();

        double Ri { set; get; }

        double Rib { get; set; }

        double H { get; set; }
    }
}
