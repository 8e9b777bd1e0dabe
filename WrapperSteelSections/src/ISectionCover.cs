/*
 * Describes one cover through read-only Width, Thickness and OffsetR; the AddCoverBottom and
 * AddCoverTop methods return objects of this type.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("47AD1615-D074-4A6F-BFA2-8E353B2A0E0E")]
    public interface ISectionCover
    {
        [ComVisible(false)]
        SteelSectionsLibrary.ISectionCover GetInterface();

        double Width { get; }

        double Thickness { get; }

        double OffsetR { get; }
    }
}
