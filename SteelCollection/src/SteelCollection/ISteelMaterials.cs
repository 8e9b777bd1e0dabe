/*
 * Material list reached through ISteelCollection.Materials. Entries are added by name with Add,
 * found by name with Get, or read by position with Count and the indexer.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("B6889EDC-6499-4E95-B224-83A6B7C63722")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelMaterials 
    {
        [DispId(1)]
        void Reset();
        [DispId(2)]
        int Count{ get; }
        [DispId(3)]
        ISteelMaterial this[int Index] { get; }
        [DispId(4)]
        ISteelMaterial Add(string Name);
        [DispId(5)]
        ISteelMaterial Get(string Name);
    }

    
}
