/*
 * Root object that exposes the material list and the section list. Both properties are read-only,
 * so entries are added through the returned collections.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("DA4343F6-76F7-40F6-B2A4-47F1F89B6AC7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelCollection
    {

        [DispId(1)]
        ISteelMaterials Materials { get ; }
        [DispId(2)]
        ISteelSections Sections { get ; }

    }
}
