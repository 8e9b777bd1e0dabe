/*
 * COM contract for a collection of bar sizes: Add creates and returns a bar, and Count with the
 * indexer reads them back.
 */
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Section
{
    [Guid("945326C6-530E-40e2-867A-353FDD243C26")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBars
    {
        IBar Add(int UID, string Name, double Diameter, double Area);

        int Count { get; }
        IBar this[int Index] { get; }
    }
}
