/*
 * Built-up shape with read-only W-prefixed d, bf, tw and tf and a matching C-prefixed set;
 * GetInterface is narrowed to SteelSectionsLibrary.ISectionIWithChannelCap and is hidden from COM.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("4D7FB752-E71F-4795-9F9F-A8CA2BE14821")]
    public interface ISectionIWithChannelCap : WrapperSteelSections.ISectionBuiltUp, WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionIWithChannelCap GetInterface();

        double Wd { get; }

        double Wbf { get; }

        double Wtw { get; }

        double Wtf { get; }

        double Cd { get; }

        double Cbf { get; }

        double Ctw { get; }

        double Ctf { get; }
    }
}
