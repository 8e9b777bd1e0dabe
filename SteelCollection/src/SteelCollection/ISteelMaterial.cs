/*
 * Named steel material. Name is read-only once the material is created through
 * ISteelMaterials.Add. Fy, Fu, E, Mu, Ry, Rt and G all have setters, so callers can change them
 * after creation.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("42AA2EA3-870C-4AB9-B6E6-3079D3F0550D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelMaterial
    {
        [DispId(1)]
        string Name { get; }
        [DispId(2)]
        double Fy { get; set; }
        [DispId(3)]
        double Fu { get; set; }
        [DispId(4)]
        double E { get; set; }
        [DispId(5)]
        double Mu { get; set; }
        [DispId(6)]
        double Ry { get; set; }
        [DispId(7)]
        double Rt { get; set; }
        [DispId(8)]
        double G { get; set; }      
    }    
}
