/*
 * Declares the enumerations and interfaces of the unit library and exposes the static Units
 * settings to COM. The ordinals of EDataType double as row indexes into the DataUnits tables, and
 * EUnitSystem selects which table is built. UnitsCOM holds no state of its own. Each of its
 * members forwards to the static Units class, so every COM instance reads and writes the same
 * process-wide selection.
 */
using System;
using System.Runtime.InteropServices;

namespace UnitConversions
{
    #region Interfaces
    /// <summary>
    /// Members follow the row order of each DataUnits table. A new member needs a row at the same
    /// position in all three tables; otherwise Factor and Display read the wrong row or run past
    /// the end.
    /// </summary>
    [ComVisible(true), Guid("F5EDE5C0-D8CF-41D6-B074-0837E04D2E6B")]
    public enum EDataType
    {
        None,
        LargeLength,
        SmallLength,
        SmallArea,
        MaterialStrength,
        UnitaryWeigth,
        TraslationStiffener,
        RotationStiffener,
        PointLoad,
        DistributedLoad,
        SurfaceLoad,
        Stress,
        SoilPressure,
        Moment,
        Deflection,
        LargeLength2,
        LargeLength3,
        SmallLength2,
        SmallLength3,
        SmallLength4,
        SmallLength6,
        Moment_LargeLength,
        PointLoad_LargeLength,
        PointLoad_SmallLength,
        SmallArea_LargeLength
    }

    /// <summary>
    /// Dual interface, so COM clients can bind early through the vtable or late through IDispatch.
    /// </summary>
    [ComVisible(true), Guid("7567A683-30F9-45FB-9D84-0511567D851E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUnitsCOM
    {
        EUnits Current { get; set; }
        EUnits StringToEUnits(string Label);
        EUnitSystem UnitSystem { get; }
    }

    /// <summary>
    /// Pairs a unit enum with a string property for each of seven quantities.
    /// </summary>
    public interface IValueUnits
    {
        ELength Length { get; }
        string LengthString { get; }
        ELength SmallLength { get; }
        string SmallLengthString { get; }
        EForce Force { get; }
        string ForceString { get; }
        EArea Area { get; }
        string AreaString { get; }
        EMoment Moment { get;}
        string MomentString { get; }
        EStress Stress { get; }
        string StressString { get; }
        EUnitWeight UnitWeight { get; }
        string UnitWeightString { get; }
    }
    #endregion Interfaces

    #region Enums
    /// <summary>
    /// COM clients see these ordinals as integers, so reordering the members changes what existing
    /// callers select.
    /// </summary>
    [ComVisible(true), Guid("4925FFCF-059E-45E2-B064-F5209E29FE35")]
    public enum EUnitSystem
    {
        Imperial,
        SI,
        Metric
    }

    public enum ELength
    {
        m,
        cm,
        mm,
        ft,
        In
    }

    public enum EForce
    {
        ton,
        kgf,
        kN,
        N,
        kip,
        lbf
    }

    public enum EArea
    {
        m2,
        cm2,
        mm2,
        ft2,
        in2
    }

    public enum EMoment
    {
        tonm,
        kgfm,
        toncm,
        kgfcm,
        kipft,
        lbft,
        kipin,
        lbfin,
        kNm,
        Nm,
        kNmm,
        Nmm
    }

    public enum EStress
    {
        Pa,
        kPa,
        MPa,
        kgf_cm2,
        ksi,
        psi
    }

    public enum EUnitWeight
    {
        kgf_m3,
        N_m3,
        lbf_ft3
    }
    
    /// <summary>
    /// Each name pairs a force unit with a length unit. These values are what Units.Current holds
    /// and what DataUnits compares to decide whether to rebuild its table.
    /// </summary>
    [ComVisible(true), Guid("550CEF9C-2A17-4834-8EB9-9CB2D8DE2840")]
    public enum EUnits
    {
        ton_m,
        kg_m,
        ton_cm,
        kg_cm,
        kip_ft,
        lb_ft,
        kip_in,
        lb_in,
        kN_m,
        N_m,
        kN_mm,
        N_mm
    }
    #endregion Enums

    /// <summary>
    /// The ClassInterface and ProgId attributes let late-bound clients create the class by name.
    /// Because the members are implemented explicitly, .NET callers reach them only through an
    /// IUnitsCOM reference.
    /// </summary>
    [ComVisible(true), Guid("9E62B5F2-DEDF-4780-ADE5-6E16ABD9D359"), ClassInterface(ClassInterfaceType.AutoDual), ProgId("Bentley.Str.UnitConversions.UnitsCOM")]
    public class UnitsCOM : IUnitsCOM
    {
        #region IUnitsCOM Members

        EUnits IUnitsCOM.Current
        {
            get
            {
                return Units.Current;
            }
            set
            {
                // Writing here changes the shared selection, so the next DataUnits.Factor or
                // Display call rebuilds its table.
                Units.Current = value;
            }
        }

        EUnits IUnitsCOM.StringToEUnits(string Label)
        {
            return (Units.StringToEUnits(Label));
        }

        EUnitSystem IUnitsCOM.UnitSystem
        {
            get
            {
                return Units.UnitSystem;
            }
        }

        #endregion
    }

}
