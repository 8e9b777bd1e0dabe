/*
 * Scales numbers between a shared working unit pair and named physical units, and between that
 * pair and a chosen display unit set. The working pair is a force unit combined with a length
 * unit, held in Units.Current. Length and Force look up per-unit ratios in tables indexed by the
 * integer value of Units.Current. Stress, and the area, volume and higher-power properties, are
 * built by multiplying or dividing those ratios. Convert combines these ratios with the
 * IValueUnits in its ValueUnit property, one of three fixed unit sets, to give display multipliers
 * and labels. Units.Current and Convert.ValueUnit are static and read on every access, so every
 * result changes as soon as either is reassigned.
 */
using System;

namespace UnitConversions
{
    #region addendum

    /// <summary>
    /// US display set of feet, inches, kips, square inches, pound-inches, psi and pounds per cubic
    /// foot. Convert uses each enum property to pick a factor and the paired string as its label,
    /// so the two must name the same unit.
    /// </summary>
    public class CValueUnitsUS : IValueUnits
    {
        public ELength Length { get { return ELength.ft; } }        
        public string LengthString { get { return "ft"; } }
        public ELength SmallLength { get { return ELength.In; } }
        public string SmallLengthString { get { return "in"; } }
        public EForce Force { get { return EForce.kip; } }
        public string ForceString { get { return "kip"; } }
        public EArea Area { get { return EArea.in2; } }
        public string AreaString { get { return "in2"; } }
        public EMoment Moment { get { return EMoment.lbfin; } }        
        public string MomentString { get { return "lb*in"; } }        
        public EStress Stress { get { return EStress.psi; } }
        public string StressString { get { return "psi"; } }
        public EUnitWeight UnitWeight { get { return EUnitWeight.lbf_ft3; } }
        public string UnitWeightString { get { return "lb/ft3"; } }
        
    } // CValueUnitsUS : IValueUnits

    /// <summary>
    /// SI display set of metres, millimetres, newtons, square millimetres, newton-metres, pascals
    /// and newtons per cubic metre. Convert turns Pa into the N_m force/length pair, so stresses
    /// come out in N/m².
    /// </summary>
    public class CValueUnitsSI : IValueUnits
    {
        public ELength Length { get { return ELength.m; } }
        public string LengthString { get { return "m"; } }
        public ELength SmallLength { get { return ELength.mm; } }
        public string SmallLengthString { get { return "mm"; } }
        public EForce Force { get { return EForce.N; } }
        public string ForceString { get { return "N"; } }
        public EArea Area { get { return EArea.mm2; } }
        public string AreaString { get { return "mm2"; } }
        public EMoment Moment { get { return EMoment.Nm; } }        
        public string MomentString { get { return "N*m"; } }
        public EStress Stress { get { return EStress.Pa; } }
        public string StressString { get { return "Pa"; } }
        public EUnitWeight UnitWeight { get { return EUnitWeight.N_m3; } }
        public string UnitWeightString { get { return "N/m3"; } }
        
    } // CValueUnitsSI : IValueUnits

    /// <summary>
    /// Kilogram-force based display set. The enum values name kgf units, while the force, moment,
    /// stress and unit-weight labels read kg.
    /// </summary>
    public class CValueUnitsMetric : IValueUnits
    {
        public ELength Length { get { return ELength.m; } }
        public string LengthString { get { return "m"; } }
        public ELength SmallLength { get { return ELength.cm; } }
        public string SmallLengthString { get { return "cm"; } }
        public EForce Force { get { return EForce.kgf; } }
        public string ForceString { get { return "kg"; } }
        public EArea Area { get { return EArea.cm2; } }
        public string AreaString { get { return "cm2"; } }
        public EMoment Moment { get { return EMoment.kgfm; } }
        public string MomentString { get { return "kg*m"; } }
        public EStress Stress { get { return EStress.kgf_cm2; } }
        public string StressString { get { return "kg/cm2"; } }
        public EUnitWeight UnitWeight { get { return EUnitWeight.kgf_m3; } }        
        public string UnitWeightString { get { return "kg/m3"; } }       
        
    } // CValueUnitsMetric : IValueUnits

    /// <summary>
    /// Returns a new instance of one of the three fixed sets, typed as IValueUnits, ready to assign
    /// to Convert.ValueUnit.
    /// </summary>
    public static class DefaultValueUnitsBuilder
    {
        public static IValueUnits CreateUnitsSI()
        {
            return new CValueUnitsSI();
        }

        public static IValueUnits CreateUnitsMetric()
        {
            return new CValueUnitsMetric();
        }

        public static IValueUnits CreateUnitsUS()
        {
            return new CValueUnitsUS();
        }

    }


    /// <summary>
    /// Each public factor is the number of display units in one working unit. GetFactor finds how
    /// many working units one display unit holds, and the getter takes the reciprocal. To show a
    /// working-unit value, multiply it by the factor and pair it with the matching *Str label.
    /// </summary>
    public static class Convert
    {
        /// <summary>
        /// Display set read by every getter below; it holds the US set until ValueUnit is assigned.
        /// Assigning null makes every factor and label getter throw NullReferenceException.
        /// </summary>
        private static IValueUnits mUnits = new CValueUnitsUS();

        /// <summary>
        /// Picks an EUnits value whose length part is the requested unit; the force part does not
        /// matter because Length.Factor reads only the length half. Example: with Units.Current =
        /// kip_in, ft maps to kip_ft, and Length.Factor returns the kip_in entry of FT_TO, which is
        /// 12. Unlisted ELength values give 1.0, which treats them as the working unit.
        /// </summary>
        private static double GetFactor(ELength Length)
        {
            switch (Length)
            {
                case ELength.m: return UnitConversions.Length.Factor(EUnits.kg_m);
                case ELength.cm: return UnitConversions.Length.Factor(EUnits.kg_cm);
                case ELength.mm: return UnitConversions.Length.Factor(EUnits.kN_mm);
                case ELength.ft: return UnitConversions.Length.Factor(EUnits.kip_ft);
                case ELength.In: return UnitConversions.Length.Factor(EUnits.kip_in);
                default: return 1.0;
            }
        }

        /// <summary>
        /// Same approach for force: Force.Factor ignores the length half of the chosen EUnits.
        /// Example: with working kN_m, kip maps to kip_ft and returns 4.448222. Unlisted EForce
        /// values give 1.0.
        /// </summary>
        private static double GetFactor(EForce Force)
        {
            switch (Force)
            {
                case EForce.ton: return UnitConversions.Force.Factor(EUnits.ton_cm);
                case EForce.kgf: return UnitConversions.Force.Factor(EUnits.kg_cm);
                case EForce.kN: return UnitConversions.Force.Factor(EUnits.kN_m);
                case EForce.N: return UnitConversions.Force.Factor(EUnits.N_m);
                case EForce.kip: return UnitConversions.Force.Factor(EUnits.kip_ft);
                case EForce.lbf: return UnitConversions.Force.Factor(EUnits.lb_ft);
                default: return 1.0;
            }
        }

        /// <summary>
        /// Area factor is the length factor squared. Example: with working kN_mm and display cm2,
        /// kg_cm gives cm = 10 mm, so one cm² is 100 mm². The default case squares 1.0.
        /// </summary>
        private static double GetFactor(EArea Area)
        {
            double Temp;
            switch (Area)
            {
                case EArea.m2: Temp = UnitConversions.Length.Factor(EUnits.kg_m); break;
                case EArea.cm2: Temp = UnitConversions.Length.Factor(EUnits.kg_cm); break;
                case EArea.mm2: Temp = UnitConversions.Length.Factor(EUnits.kN_mm); break;
                case EArea.ft2: Temp = UnitConversions.Length.Factor(EUnits.kip_ft); break;
                case EArea.in2: Temp = UnitConversions.Length.Factor(EUnits.kip_in); break;
                default: Temp = 1.0; break;
            }
            return Temp * Temp;
        }

        /// <summary>
        /// Moment is force times length, so the factor multiplies the force and length ratios taken
        /// from one EUnits pair. Example: with working kip_in and display lbfin, lb_in gives lb =
        /// 0.001 kip and In = 1.0, so one lb·in is 0.001 kip·in.
        /// </summary>
        private static double GetFactor(EMoment Moment)
        {
            double ForceMult, LengthMult;
            switch (Moment)
            {
                case EMoment.tonm: ForceMult = UnitConversions.Force.Factor(EUnits.ton_m); LengthMult = UnitConversions.Length.Factor(EUnits.ton_m); break;
                case EMoment.kgfm: ForceMult = UnitConversions.Force.Factor(EUnits.kg_m); LengthMult = UnitConversions.Length.Factor(EUnits.kg_m); break;
                case EMoment.toncm: ForceMult = UnitConversions.Force.Factor(EUnits.ton_cm); LengthMult = UnitConversions.Length.Factor(EUnits.ton_cm); break;
                case EMoment.kgfcm: ForceMult = UnitConversions.Force.Factor(EUnits.kg_cm); LengthMult = UnitConversions.Length.Factor(EUnits.kg_cm); break;
                case EMoment.kipft: ForceMult = UnitConversions.Force.Factor(EUnits.kip_ft); LengthMult = UnitConversions.Length.Factor(EUnits.kip_ft); break;
                case EMoment.lbft: ForceMult = UnitConversions.Force.Factor(EUnits.lb_ft); LengthMult = UnitConversions.Length.Factor(EUnits.lb_ft); break;
                case EMoment.kipin: ForceMult = UnitConversions.Force.Factor(EUnits.kip_in); LengthMult = UnitConversions.Length.Factor(EUnits.kip_in); break;
                case EMoment.lbfin: ForceMult = UnitConversions.Force.Factor(EUnits.lb_in); LengthMult = UnitConversions.Length.Factor(EUnits.lb_in); break;
                case EMoment.kNm: ForceMult = UnitConversions.Force.Factor(EUnits.kN_m); LengthMult = UnitConversions.Length.Factor(EUnits.kN_m); break;
                case EMoment.Nm: ForceMult = UnitConversions.Force.Factor(EUnits.N_m); LengthMult = UnitConversions.Length.Factor(EUnits.N_m); break;
                case EMoment.kNmm: ForceMult = UnitConversions.Force.Factor(EUnits.kN_mm); LengthMult = UnitConversions.Length.Factor(EUnits.kN_mm); break;
                case EMoment.Nmm: ForceMult = UnitConversions.Force.Factor(EUnits.N_mm); LengthMult = UnitConversions.Length.Factor(EUnits.N_mm); break;
                default: ForceMult = 1.0; LengthMult = 1.0; break;
            }
            return ForceMult * LengthMult;
        }

        /// <summary>
        /// Stress is force over length squared. MPa reuses the kN_m pair and scales the force part
        /// by 1000, because kN/m² times 1000 is MN/m². Example: with working kip_in and display
        /// psi, lb_in gives 0.001 / (1·1), so one psi is 0.001 ksi.
        /// </summary>
        private static double GetFactor(EStress Stress)
        {
            double ForceMult, LengthMult;
            switch (Stress)
            {
                case EStress.Pa: ForceMult = UnitConversions.Force.Factor(EUnits.N_m); LengthMult = UnitConversions.Length.Factor(EUnits.N_m); break;
                case EStress.kPa: ForceMult = UnitConversions.Force.Factor(EUnits.kN_m); LengthMult = UnitConversions.Length.Factor(EUnits.kN_m); break;
                case EStress.MPa: ForceMult = 1000.0 * UnitConversions.Force.Factor(EUnits.kN_m); LengthMult = UnitConversions.Length.Factor(EUnits.kN_m); break;
                case EStress.kgf_cm2: ForceMult = UnitConversions.Force.Factor(EUnits.kg_cm); LengthMult = UnitConversions.Length.Factor(EUnits.kg_cm); break;
                case EStress.ksi: ForceMult = UnitConversions.Force.Factor(EUnits.kip_in); LengthMult = UnitConversions.Length.Factor(EUnits.kip_in); break;
                case EStress.psi: ForceMult = UnitConversions.Force.Factor(EUnits.lb_in); LengthMult = UnitConversions.Length.Factor(EUnits.lb_in); break;
                default: ForceMult = 1.0; LengthMult = 1.0; break;
            }
            return ForceMult / (LengthMult * LengthMult);
        }

        /// <summary>
        /// Unit weight is force over length cubed. Example: with working kip_in and display
        /// lbf_ft3, lb_ft gives lb = 0.001 kip and ft = 12 in, so one lb/ft³ is 0.001 / 1728
        /// kip/in³.
        /// </summary>
        private static double GetFactor(EUnitWeight UnitWeight)
        {
            double ForceMult, LengthMult;
            switch (UnitWeight)
            {
                case EUnitWeight.kgf_m3: ForceMult = UnitConversions.Force.Factor(EUnits.kg_m); LengthMult = UnitConversions.Length.Factor(EUnits.kg_m); break;                    
                case EUnitWeight.N_m3: ForceMult = UnitConversions.Force.Factor(EUnits.N_m); LengthMult = UnitConversions.Length.Factor(EUnits.N_m); break;                    
                case EUnitWeight.lbf_ft3: ForceMult = UnitConversions.Force.Factor(EUnits.lb_ft); LengthMult = UnitConversions.Length.Factor(EUnits.lb_ft); break;
                default: ForceMult = 1.0; LengthMult = 1.0; break;                    
            }
            return ForceMult / (LengthMult * LengthMult * LengthMult);
        }

        /// <summary>
        /// Replacing the set changes every factor and label below on their next read, since nothing
        /// is cached.
        /// </summary>
        public static IValueUnits ValueUnit
        {
            get { return mUnits; }
            set { mUnits = value; }
        }

        /// <summary>
        /// Reciprocal of GetFactor. Example: with working kip_in and the US set, GetFactor(ft) is
        /// 12, so Length is 1/12 and 24 in shows as 2 ft.
        /// </summary>
        public static double Length { get { return (1.0/GetFactor(mUnits.Length)); } }
        public static double SmallLength { get { return (1.0/GetFactor(mUnits.SmallLength)); } }

        public static double Force { get { return (1.0/GetFactor(mUnits.Force)); } }

        public static double Area
        {
            get { return (1.0 / GetFactor(mUnits.Area)); }
        }

        /// <summary>
        /// Example: with working kip_in and the US set (lbfin), GetFactor is 0.001, so Moment is
        /// 1000 and 3 kip·in shows as 3000 lb·in.
        /// </summary>
        public static double Moment { get { return (1.0 / GetFactor(mUnits.Moment)); } }

        /// <summary>
        /// With the US set and working kip_in, the result is 1 / 0.001 = 1000 psi per ksi.
        /// </summary>
        public static double Stress { get { return (1.0/ GetFactor(mUnits.Stress)); } }

        public static double UnitWeight { get { return (1.0/GetFactor(mUnits.UnitWeight)); } }

        /// <summary>
        /// Labels come straight from the display set, so they match the factors above only while
        /// each enum and string pair in the set names the same unit.
        /// </summary>
        public static string LengthStr { get { return mUnits.LengthString; } }
        public static string SmallLengthStr { get { return mUnits.SmallLengthString; } }

        public static string ForceStr { get { return mUnits.ForceString; } }

        public static string AreaStr { get { return mUnits.AreaString; } }

        public static string MomentStr { get { return mUnits.MomentString; } }

        public static string StressStr { get { return mUnits.StressString; } }

        public static string UnitWeightStr { get { return mUnits.UnitWeightString; } }

    }

    #endregion
    
    /// <summary>
    /// Each property gives how many working length units one named unit holds, read from a table by
    /// the integer value of Units.Current. Areas, volumes and higher powers are products of those
    /// base ratios.
    /// </summary>
    public static class Length
    {
        private const double M_TO_FT = 3.280839895013123;
        private const double M_TO_CM = 100.0;
        private const double M_TO_MM = 1000.0;
        private const double M_TO_IN = 39.37007874015748;
        private const double CM_TO_M = .01;
        private const double CM_TO_MM = 10.0;
        private const double CM_TO_IN = .39370078740157477;
        private const double CM_TO_FT = .03280839895013123;
        private const double FT_TO_IN = 12.0;
        private const double FT_TO_M = .3048;
        private const double FT_TO_CM = 30.48;
        private const double FT_TO_MM = 304.8;
        private const double IN_TO_FT = .08333333333333333;
        private const double IN_TO_M = .0254;
        private const double IN_TO_CM = 2.54;
        private const double IN_TO_MM = 25.4;
        private const double MM_TO_M = .001;
        private const double MM_TO_CM = .1;
        private const double MM_TO_IN = .03937007874015748;
        private const double MM_TO_FT = .0032808398950131233;

        //ton_m,kg_m,ton_cm,kg_cm,kip_ft,lb_ft,kip_in,lb_in,kN_m,N_m,kN_mm,N_mm
        private static double[] IN_TO = { IN_TO_M, IN_TO_M, IN_TO_CM, IN_TO_CM, IN_TO_FT, IN_TO_FT, 1.0, 1.0, IN_TO_M, IN_TO_M, IN_TO_MM, IN_TO_MM };
        /// <summary>
        /// Each table holds the size of one named unit in every working unit, in the order of the
        /// comment above IN_TO. A working unit's EUnits integer value must equal its position in
        /// that order, or lookups read the wrong ratio or fall out of range. Entries whose length
        /// parts match, such as ton_m and kg_m, are identical, because only the length half matters
        /// here.
        /// </summary>
        private static double[] FT_TO = { FT_TO_M, FT_TO_M, FT_TO_CM, FT_TO_CM, 1.0, 1.0, FT_TO_IN, FT_TO_IN, FT_TO_M, FT_TO_M, FT_TO_MM, FT_TO_MM };
        private static double[] CM_TO = { CM_TO_M, CM_TO_M, 1.0, 1.0, CM_TO_FT, CM_TO_FT, CM_TO_IN, CM_TO_IN, CM_TO_M, CM_TO_M, CM_TO_MM, CM_TO_MM };
        private static double[] MM_TO = { MM_TO_M, MM_TO_M, MM_TO_CM, MM_TO_CM, MM_TO_FT, MM_TO_FT, MM_TO_IN, MM_TO_IN, MM_TO_M, MM_TO_M, 1.0, 1.0 };
        private static double[] M_TO = { 1.0, 1.0, M_TO_CM, M_TO_CM, M_TO_FT, M_TO_FT, M_TO_IN, M_TO_IN, 1.0, 1.0, M_TO_MM, M_TO_MM };

        /// <summary>
        /// Maps an EUnits to its length part and returns that unit's size in working units.
        /// Example: with working kN_mm, Factor(kip_ft) returns ft = 304.8. An unmatched value
        /// returns 0, so a caller that divides by it gets infinity or NaN.
        /// </summary>
        public static double Factor(EUnits Units)
        {
            switch (Units)
            {
                case EUnits.ton_m:
                case EUnits.kg_m:
                case EUnits.kN_m:
                case EUnits.N_m:
                    return m;

                case EUnits.ton_cm:
                case EUnits.kg_cm:
                    return cm;

                case EUnits.kip_ft:
                case EUnits.lb_ft:
                    return ft;

                case EUnits.kip_in:
                case EUnits.lb_in:
                    return In;

                case EUnits.kN_mm:
                case EUnits.N_mm:
                    return mm;
                default:
                    return 0;
            }//switch
        }//Factor

        /// <summary>
        /// Label for the length part of an EUnits; the groups match Factor case for case, and an
        /// unmatched value gives an empty string.
        /// </summary>
        public static string UnitStr(EUnits Units)
        {
            switch (Units)
            {
                case EUnits.ton_m:
                case EUnits.kg_m:
                case EUnits.kN_m:
                case EUnits.N_m:
                    return "m";

                case EUnits.ton_cm:
                case EUnits.kg_cm:
                    return "cm";

                case EUnits.kip_ft:
                case EUnits.lb_ft:
                    return "ft";

                case EUnits.kip_in:
                case EUnits.lb_in:
                    return "in";

                case EUnits.kN_mm:
                case EUnits.N_mm:
                    return "mm";
                default:
                    return "";
            }//switch
        }//UnitStr        

        #region Properties        

        /// <summary>
        /// A Units.CurrentAsInteger outside the table size throws IndexOutOfRangeException.
        /// Example: with working kN_m, In reads the kN_m entry, 0.0254, so one inch is 0.0254 m.
        /// </summary>
        public static double In { get { return IN_TO[Units.CurrentAsInteger]; } }
        public static double cm { get { return CM_TO[Units.CurrentAsInteger]; } }
        public static double mm { get { return MM_TO[Units.CurrentAsInteger]; } }
        public static double m { get { return M_TO[Units.CurrentAsInteger]; } }
        public static double ft { get { return FT_TO[Units.CurrentAsInteger]; } }

        /// <summary>
        /// Powers are repeated products of the base ratio, so they follow Units.Current the same
        /// way. Example: with working kN_mm, In2 = 25.4² = 645.16 mm².
        /// </summary>
        public static double In2 { get { return In * In; } }
        public static double cm2 { get { return cm * cm; } }
        public static double mm2 { get { return mm * mm; } }
        public static double m2 { get { return m * m; } }
        public static double ft2 { get { return ft * ft; } }

        public static double In3 { get { return In2 * In; } }
        public static double cm3 { get { return cm2 * cm; } }
        public static double mm3 { get { return mm2 * mm; } }
        public static double m3 { get { return m2 * m; } }
        public static double ft3 { get { return ft2 * ft; } }
        
        public static double In4 { get { return In2 * In2; } }
        public static double cm4 { get { return cm2 * cm2; } }
        public static double mm4 { get { return mm2 * mm2; } }
        public static double m4 { get { return m2 * m2; } }
        public static double ft4 { get { return ft2 * ft2; } }
        
        /// <summary>
        /// Sixth powers are the cubes squared. Example: with working kip_in, ft6 = 1728² =
        /// 2,985,984.
        /// </summary>
        public static double In6 { get { return In3 * In3; } }
        public static double cm6 { get { return cm3 * cm3; } }
        public static double mm6 { get { return mm3 * mm3; } }
        public static double m6 { get { return m3 * m3; } }
        public static double ft6 { get { return ft3 * ft3; } }
        #endregion //Properties
    }

    /// <summary>
    /// Mirrors Length for force: each property returns how many working force units one named unit
    /// holds, from tables indexed by Units.CurrentAsInteger.
    /// </summary>
    public static class Force
    {
        private const double KG_TO_TON = .001;
        /// <summary>
        /// kg here means kilogram-force: KG_TO_N is standard gravity, 9.80665 N.
        /// </summary>
        private const double KG_TO_LB = 2.204622431164631;
        private const double KG_TO_KIP = .002204622431164631;
        private const double KG_TO_N = 9.80665;
        private const double KG_TO_KN = .00980665;
        private const double TON_TO_KG = 1000.0;
        private const double TON_TO_KIP = 2.204622431164631;
        private const double TON_TO_N = 9806.65;
        private const double TON_TO_LB = 2204.622431164631;
        private const double TON_TO_KN = 9.80665;
        private const double LB_TO_KG = .45359240923251065;
        private const double LB_TO_TON = .0004535924092325107;
        private const double LB_TO_KIP = .001;
        private const double LB_TO_N = 4.448222;
        private const double LB_TO_KN = .004448222;
        private const double KIP_TO_TON = .4535924092325107;
        private const double KIP_TO_KG = 453.5924092325107;
        private const double KIP_TO_LB = 1000.0;
        private const double KIP_TO_N = 4448.222000000001;
        private const double KIP_TO_KN = 4.448222;
        private const double N_TO_TON = .00010197162129779283;
        private const double N_TO_KN = .001;
        private const double N_TO_KG = .10197162129779283;
        private const double N_TO_KIP = .00022480892365533912;
        private const double N_TO_LB = .22480892365533914;
        private const double KN_TO_N = 1000.0;
        private const double KN_TO_TON = .10197162129779283;
        private const double KN_TO_KN = 1.0;
        private const double KN_TO_KG = 101.97162129779284;
        private const double KN_TO_KIP = .2248089236553391;
        private const double KN_TO_LB = 224.80892365533913;

        //ton_m,kg_m,ton_cm,kg_cm,kip_ft,lb_ft,kip_in,lb_in,kN_m,N_m,kN_mm,N_mm
        private static double[] KG_TO = { KG_TO_TON, 1.0, KG_TO_TON, 1.0, KG_TO_KIP, KG_TO_LB, KG_TO_KIP, KG_TO_LB, KG_TO_KN, KG_TO_N, KG_TO_KN, KG_TO_N };
        /// <summary>
        /// Same layout as the Length tables. Entries whose force parts match, such as kip_ft and
        /// kip_in, repeat. A row holds 1.0 wherever the working unit's force part is the row's own
        /// unit.
        /// </summary>
        private static double[] TON_TO = { 1.0, TON_TO_KG, 1.0, TON_TO_KG, TON_TO_KIP, TON_TO_LB, TON_TO_KIP, TON_TO_LB, TON_TO_KN, TON_TO_N, TON_TO_KN, TON_TO_N };
        private static double[] LB_TO = { LB_TO_TON, LB_TO_KG, LB_TO_TON, LB_TO_KG, LB_TO_KIP, 1.0, LB_TO_KIP, 1.0, LB_TO_KN, LB_TO_N, LB_TO_KN, LB_TO_N };
        private static double[] KIP_TO = { KIP_TO_TON, KIP_TO_KG, KIP_TO_TON, KIP_TO_KG, 1.0, KIP_TO_LB, 1.0, KIP_TO_LB, KIP_TO_KN, KIP_TO_N, KIP_TO_KN, KIP_TO_N };
        private static double[] N_TO = { N_TO_TON, N_TO_KG, N_TO_TON, N_TO_KG, N_TO_KIP, N_TO_LB, N_TO_KIP, N_TO_LB, N_TO_KN, 1.0, N_TO_KN, 1.0 };
        private static double[] KN_TO = { KN_TO_TON, KN_TO_KG, KN_TO_TON, KN_TO_KG, KN_TO_KIP, KN_TO_LB, KN_TO_KIP, KN_TO_LB, KN_TO_KN, KN_TO_N, KN_TO_KN, KN_TO_N };

        /// <summary>
        /// Maps an EUnits to its force part. Example: with working N_mm, Factor(kip_in) returns kip
        /// = 4448.222 N. An unmatched value gives 0.
        /// </summary>
        public static double Factor(EUnits Units)
        {
            switch (Units)
            {
                case EUnits.ton_m:
                case EUnits.ton_cm:
                    return ton;

                case EUnits.kg_m:
                case EUnits.kg_cm:
                    return kg;

                case EUnits.kip_ft:
                case EUnits.kip_in:
                    return kip;

                case EUnits.lb_ft:
                case EUnits.lb_in:
                    return lb;

                case EUnits.kN_m:
                case EUnits.kN_mm:
                    return kN;

                case EUnits.N_m:
                case EUnits.N_mm:
                    return N;

                default:
                    return 0;
            }//switch
        }//Factor

        /// <summary>
        /// Force label, grouped the same way as Factor; an unmatched value gives an empty string.
        /// </summary>
        public static string UnitStr(EUnits Units)
        {
            switch (Units)
            {
                case EUnits.ton_m:
                case EUnits.ton_cm:
                    return "ton";

                case EUnits.kg_m:
                case EUnits.kg_cm:
                    return "kg";

                case EUnits.kip_ft:
                case EUnits.kip_in:
                    return "kip";

                case EUnits.lb_ft:
                case EUnits.lb_in:
                    return "lb";

                case EUnits.kN_m:
                case EUnits.kN_mm:
                    return "kN";

                case EUnits.N_m:
                case EUnits.N_mm:
                    return "N";

                default:
                    return "";
            }//switch
        }//UnitStr

        #region Properties
        /// <summary>
        /// Example: working kg_cm reads the 1.0 entry of KG_TO, while working N_m reads 9.80665.
        /// </summary>
        public static double kg { get { return KG_TO[Units.CurrentAsInteger]; } }
        public static double ton { get { return TON_TO[Units.CurrentAsInteger]; } }
        public static double kip { get { return KIP_TO[Units.CurrentAsInteger]; } }
        public static double lb { get { return LB_TO[Units.CurrentAsInteger]; } }
        public static double N { get { return N_TO[Units.CurrentAsInteger]; } }
        public static double kN { get { return KN_TO[Units.CurrentAsInteger]; } }
        #endregion
    }

    /// <summary>
    /// Stress is force divided by area, so each value combines one force ratio with a squared
    /// length ratio, both in working units.
    /// </summary>
    public static class Stress
    {

        /// <summary>
        /// Both ratios come from the same EUnits pair. Example: with working N_mm, Factor(kip_in)
        /// is 4448.222 / 25.4² ≈ 6.895 N/mm² per ksi. For an unmatched value both Factor calls
        /// return 0, and 0/0 gives NaN.
        /// </summary>
        public static double Factor(EUnits Units)
        {
            return UnitConversions.Force.Factor(Units) / (UnitConversions.Length.Factor(Units) * UnitConversions.Length.Factor(Units));
        }//Factor

        #region Properties
        /// <summary>
        /// Example: with working kN_mm, ksi is 4.448222 / 645.16 ≈ 0.006895 kN/mm².
        /// </summary>
        public static double ksi { get { return Force.kip / (Length.In * Length.In); } }
        public static double psi { get { return Force.lb / (Length.In * Length.In); } }
        public static double Pa { get { return Force.N / (Length.m * Length.m); } }
        /// <summary>
        /// MPa and kPa are scaled from Pa rather than from kN, so they follow whatever Pa gives.
        /// </summary>
        public static double MPa { get { return 1e6 * Pa; } }
        public static double kPa { get { return 1000.0 * Pa; } }
        #endregion
    }

    /// <summary>
    /// Holds the shared working unit pair that every Length and Force table lookup uses as its
    /// index, along with helpers for parsing labels and switching systems.
    /// </summary>
    public static class Units
    {
        /// <summary>
        /// Starts as kip_in, so until something assigns Current the working units are kips and
        /// inches.
        /// </summary>
        private static EUnits mCurrent = EUnits.kip_in;
        public static EUnits Current { get { return mCurrent; } set { mCurrent = value; } }
        /// <summary>
        /// Index for every Length and Force table; a value outside the table range makes those
        /// lookups throw.
        /// </summary>
        public static int CurrentAsInteger { get { return (int)mCurrent; } }

        /// <summary>
        /// Trims and lowercases the label first, so " kN_m " and "KN_M" both match "kn_m". Any
        /// other text, empty text included, falls back to N_mm rather than failing. A null Label
        /// throws from Trim.
        /// </summary>
        public static EUnits StringToEUnits(string Label)
        {
            switch (Label.Trim().ToLower())
            {
                case "ton_m": return EUnits.ton_m;
                case "kg_m": return EUnits.kg_m;
                case "ton_cm": return EUnits.ton_cm;
                case "kg_cm": return EUnits.kg_cm;
                case "kip_ft": return EUnits.kip_ft;
                case "lb_ft": return EUnits.lb_ft;
                case "kip_in": return EUnits.kip_in;
                case "lb_in": return EUnits.lb_in;
                case "kn_m": return EUnits.kN_m;
                case "n_m": return EUnits.N_m;
                case "kn_mm": return EUnits.kN_mm;
                case "n_mm": return EUnits.N_mm;
                default: return EUnits.N_mm;
            }//switch
        }//StringToEUnits
		
		/// <summary>
		/// Keeps the scale of both parts while switching systems: ton, kip and kN forces
		/// correspond, as do kg, lb and N. Lengths correspond m with ft, and cm with in and mm.
		/// Example: EquivalentUnits(SI, kip_in) gives kN_mm.
		/// </summary>
		public static EUnits EquivalentUnits(EUnitSystem System, EUnits Units)
        {
            switch (System)
            {
                case EUnitSystem.Imperial:
                    switch (Units)
                    {
                        case EUnits.ton_m: return EUnits.kip_ft;
                        case EUnits.kg_m: return EUnits.lb_ft;
                        case EUnits.ton_cm: return EUnits.kip_in;
                        case EUnits.kg_cm: return EUnits.lb_in;

                        case EUnits.kip_ft: return EUnits.kip_ft;
                        case EUnits.lb_ft: return EUnits.lb_ft;
                        case EUnits.kip_in: return EUnits.kip_in;
                        case EUnits.lb_in: return EUnits.lb_in;

                        case EUnits.kN_m: return EUnits.kip_ft;
                        case EUnits.N_m: return EUnits.lb_ft;
                        case EUnits.kN_mm: return EUnits.kip_in;
                        case EUnits.N_mm: return EUnits.lb_in;
                    }
                    // Falls out of the outer switch when the inner switch matched nothing, so such
                    // a unit ends at the kip_in fallback below.
                    break;
                case EUnitSystem.Metric:
                    switch (Units)
                    {
                        case EUnits.ton_m: return EUnits.ton_m;
                        case EUnits.kg_m: return EUnits.kg_m;
                        case EUnits.ton_cm: return EUnits.ton_cm;
                        case EUnits.kg_cm: return EUnits.kg_cm;

                        case EUnits.kip_ft: return EUnits.ton_m;
                        case EUnits.lb_ft: return EUnits.kg_m;
                        case EUnits.kip_in: return EUnits.ton_cm;
                        case EUnits.lb_in: return EUnits.kg_cm;

                        case EUnits.kN_m: return EUnits.ton_m;
                        case EUnits.N_m: return EUnits.kg_m;
                        case EUnits.kN_mm: return EUnits.ton_cm;
                        case EUnits.N_mm: return EUnits.kg_cm;

                    }
                    break;
                case EUnitSystem.SI:
                    switch (Units)
                    {
                        case EUnits.ton_m: return EUnits.kN_m;
                        case EUnits.kg_m: return EUnits.N_m;
                        case EUnits.ton_cm: return EUnits.kN_mm;
                        case EUnits.kg_cm: return EUnits.N_mm;

                        case EUnits.kip_ft: return EUnits.kN_m;
                        case EUnits.lb_ft: return EUnits.N_m;
                        case EUnits.kip_in: return EUnits.kN_mm;
                        case EUnits.lb_in: return EUnits.N_mm;

                        case EUnits.kN_m: return EUnits.kN_m;
                        case EUnits.N_m: return EUnits.N_m;
                        case EUnits.kN_mm: return EUnits.kN_mm;
                        case EUnits.N_mm: return EUnits.N_mm;
                    }
                    break;
            }//switch
            // Reached for any EUnitSystem or EUnits value that no case above handles.
            return EUnits.kip_in;
           
        }//EquivalentUnits
		
        /// <summary>
        /// Classifies the working pair by its force family: ton and kg give Metric, kip and lb give
        /// Imperial, kN and N give SI. The default case also reports Imperial.
        /// </summary>
        public static EUnitSystem UnitSystem
        {
            get
            {
                switch (mCurrent)
                {
                    case EUnits.ton_m:
                    case EUnits.kg_m:
                    case EUnits.ton_cm:
                    case EUnits.kg_cm:
                        return EUnitSystem.Metric;
                    case EUnits.kip_ft:
                    case EUnits.lb_ft:
                    case EUnits.kip_in:
                    case EUnits.lb_in:
                        return EUnitSystem.Imperial;
                    case EUnits.kN_m:
                    case EUnits.N_m:
                    case EUnits.kN_mm:
                    case EUnits.N_mm:
                        return EUnitSystem.SI;
                    default:
                        return EUnitSystem.Imperial;
                }//switch
            }//get
        }//UnitSystem

    }
}
