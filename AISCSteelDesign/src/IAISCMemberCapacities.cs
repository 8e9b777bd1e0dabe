/*
 * Read-only COM view of computed member capacities. It covers axial tension and compression as
 * nominal and available values with string companions, buckling stresses, reduction factors,
 * effective area and section moduli, flexural and shear capacities for each axis, and shear
 * coefficients. The r, t and s suffixes match the force components Mr, Mt and Ms in IForce.
 */
using System;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    [Guid("4B3B74D6-AE30-4B49-8210-4F4BEDBA7534"),
    ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAISCMemberCapacities
    {
        [DispId(1)]
        [ComVisible(true)]
        double TensilePn { get; }
        /// <summary>
        /// Text companion to TensilePn. The same pairing holds for CompressivePn and
        /// CompressiveEqn.
        /// </summary>
        [DispId(2)]
        [ComVisible(true)]
        string TensileEqn { get; }
        [DispId(3)]
        [ComVisible(true)]
        double CompressivePn { get; }
        [DispId(4)]
        [ComVisible(true)]
        string CompressiveEqn { get; }
        /// <summary>
        /// The available counterparts of TensilePn and CompressivePn. A single PcPhiOmega value
        /// sits next to them.
        /// </summary>
        [DispId(5)]
        [ComVisible(true)]
        double TensilePc { get; }
        [DispId(6)]
        [ComVisible(true)]
        double CompressivePc { get; }
        [DispId(7)]
        [ComVisible(true)]
        double PcPhiOmega { get; }
        [DispId(8)]
        [ComVisible(true)]
        double Fcr { get; }
        [DispId(9)]
        [ComVisible(true)]
        double Fer { get; }
        [DispId(10)]
        [ComVisible(true)]
        double Fet { get; }
        [DispId(11)]
        [ComVisible(true)]
        double FeTorsion { get; }
        [DispId(12)]
        [ComVisible(true)]
        double FcrTorsional { get; }
        [DispId(13)]
        [ComVisible(true)]
        double Fe { get; }
        [DispId(14)]
        [ComVisible(true)]
        double Qs { get; }  // SectionReductionFactorVs
        [DispId(15)]
        [ComVisible(true)]
        double Qa { get; }  // SectionReductionFactorVa
        [DispId(16)]
        [ComVisible(true)]
        double Aeff { get; }
        /// <summary>
        /// Four effective moduli, one for each axis (r, t) and sign of bending (positive,
        /// negative).
        /// </summary>
        [DispId(17)]
        [ComVisible(true)]
        double SeffrPos { get; }
        [DispId(18)]
        [ComVisible(true)]
        double SeffrNeg { get; }
        [DispId(19)]
        [ComVisible(true)]
        double SefftPos { get; }
        [DispId(20)]
        [ComVisible(true)]
        double SefftNeg { get; }
        [DispId(21)]
        [ComVisible(true)]
        double Mnr { get; }  // Mnr
        [DispId(22)]
        [ComVisible(true)]
        double Mnt { get; }  // Mnt
        [DispId(23)]
        [ComVisible(true)]
        double Mcr { get; }
        /// <summary>
        /// Carries no axis suffix, unlike Mcr and Mct on either side of it.
        /// </summary>
        [DispId(24)]
        [ComVisible(true)]
        double McPhiOmega { get; }  
        [DispId(25)]
        [ComVisible(true)]
        double Mct { get; }
        [DispId(26)]
        [ComVisible(true)]
        double Mns { get; }  // Mns
        [DispId(27)]
        [ComVisible(true)]
        double Mcs { get; }
        /// <summary>
        /// Shear values come in r and t pairs for nominal, available and phi/omega, followed by the
        /// Cv and kv coefficients. The kv names begin with a lower-case k.
        /// </summary>
        [DispId(28)]
        [ComVisible(true)]
        double Vnt { get; }
        [DispId(29)]
        [ComVisible(true)]
        double Vnr { get; }
        [DispId(30)]
        [ComVisible(true)]
        double Vcr { get; }
        [DispId(31)]
        [ComVisible(true)]
        double VcrPhiOmega { get; }
        [DispId(32)]
        [ComVisible(true)]
        double Vct { get; }
        [DispId(33)]
        [ComVisible(true)]
        double VctPhiOmega { get; }
        [DispId(34)]
        [ComVisible(true)]
        double Cvt { get; }
        [DispId(35)]
        [ComVisible(true)]
        double Cvr { get; }
        [DispId(36)]
        [ComVisible(true)]
        double kvt { get; }
        [DispId(37)]
        [ComVisible(true)]
        double kvr { get; }
        /// <summary>
        /// Per-axis compressive values added after the shear group, under dispatch ids 38 and 39.
        /// </summary>
        [DispId(38)]
        [ComVisible(true)]
        double CompressivePcr { get; }
        [DispId(39)]
        [ComVisible(true)]
        double CompressivePct { get; }
        [DispId(40)]
        [ComVisible(true)]
        double Mco { get; }
    }
}
