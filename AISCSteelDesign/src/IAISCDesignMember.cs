/*
 * Describes one member for design: the section and material are read-only, while the lengths,
 * factors and behaviour flags are settable. Cbr, Cbt and PositiveMoment are get-only, so callers
 * cannot set them here. CurrentForce is set-only, which means the force under design is supplied
 * but cannot be read back through this interface.
 */
using System;
using System.Runtime.InteropServices;
using SteelCollection;
using AISCSteelDesign.AISC360_05;
using AISCSteelDesign.AISC360_10;

namespace AISCSteelDesign
{
    [Guid("25C1953D-6748-460F-92B3-8DC2A48E9FE5"),
    ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAISCDesignMember
    {
        [DispId(1)]
        [ComVisible(true)]
        SteelCollection.ISteelSection Section { get; }
        [DispId(2)]
        [ComVisible(true)]
        ISteelMaterial Material { get; }
        /// <summary>
        /// Top and bottom unbraced lengths are separate settable values.
        /// </summary>
        [DispId(3)]
        [ComVisible(true)]
        double LbTop { get; set; }
        [DispId(4)]
        [ComVisible(true)]
        double LbBot { get; set; }
        /// <summary>
        /// Read-only here, although IAISCDesignForce has settable properties with the same names.
        /// </summary>
        [DispId(5)]
        [ComVisible(true)]
        double Cbr { get; }
        [DispId(6)]
        [ComVisible(true)]
        double Cbt { get; }
        /// <summary>
        /// The r and t suffixes pair these lengths and factors the same way as Mr and Mt in IForce.
        /// </summary>
        [DispId(7)]
        [ComVisible(true)]
        double Lr { get; set; }
        [DispId(8)]
        [ComVisible(true)]
        double Lt { get; set; }
        [DispId(9)]
        [ComVisible(true)]
        double Kr { get; set; }
        [DispId(10)]
        [ComVisible(true)]
        double Kt { get; set; }
        [DispId(11)]
        [ComVisible(true)]
        double KTorsion { get; set; }
        [DispId(12)]
        [ComVisible(true)]
        double TorsionLength { get; set; }
        [DispId(13)]
        [ComVisible(true)]
        double Length { get; set; }
        [DispId(14)]
        [ComVisible(true)]
        double ClearDistanceBetweenTransverseStiffeners { get; set; }
        [DispId(15)]
        [ComVisible(true)]
        bool TensionFieldAction { get; set; }
        [DispId(16)]
        [ComVisible(true)]
        bool ConnectedThroughWidth { get; set; }
        [DispId(17)]
        [ComVisible(true)]
        bool PlanarElement { get; set; }
        [DispId(18)]
        [ComVisible(true)]
        bool PositiveMoment { get; }
        /// <summary>
        /// Write-only: no getter is declared.
        /// </summary>
        [DispId(19)]
        [ComVisible(true)]
        IAISCDesignForce CurrentForce { set; }
        [DispId(20)]
        [ComVisible(true)]
        bool ContinuousLateralTorsionalRestraint { get; set; }
        [DispId(21)]
        [ComVisible(true)]
        bool ConsiderTorsionalBucklingInSymmetricShapes { get; set; }
        /// <summary>
        /// Uses EMemberType from the AISC360_05 namespace. In the seismic results, eBeam and
        /// eColumn choose which checks apply.
        /// </summary>
        [DispId(22)]
        [ComVisible(true)]
        EMemberType MemberType { get; set; }
        /// <summary>
        /// The design criteria flags with these same names choose the 0.02/0.008 and 10/4
        /// coefficients and the doubling factor in the seismic brace results.
        /// </summary>
        [DispId(23)]
        [ComVisible(true)]
        bool NodalBracing { get; set; }
        [DispId(24)]
        [ComVisible(true)]
        bool DoubleCurvature { get; set; }
    }
}
