/*
 * Read-only COM contract for a bar size: id, name, diameter and area.
 */
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Section
{
    [Guid("7BDE75D9-5599-408e-ADFE-428080F064B1")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBar
    {
        int UID { get; }
        string Name { get; }
        double Diameter { get; }
        double Area { get; }
    }
}
