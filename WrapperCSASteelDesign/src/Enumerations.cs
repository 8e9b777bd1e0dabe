/*
 * Declares the enumerations the CSA_S16_09 wrapper exposes, each with a fixed Guid attribute for
 * COM, plus ESectionClass_Array, the interface through which a section-class array is read and
 * written. Most members carry explicit numbers; ECompressionEndConditions and
 * EManufacturingCategory rely on implicit numbering from 0. EReferencesCSA_S16_09 and
 * EWarningsConstants09 group their members in blocks that start at multiples of 100, with later
 * members mostly counting up by one.
 */
using System;
using System.Runtime.InteropServices;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region EAnalysisType

    /// <summary>
    /// The explicit values fix the integer a COM client sees: FirstOrderElastic is 0 and
    /// SecondOrderElastic is 1.
    /// </summary>
    [Guid("B54252E8-471A-4F7F-A798-E929C9E16FDD")]
    public enum EAnalysisType
    {
        FirstOrderElastic = 0,
        SecondOrderElastic = 1
    }

    #endregion

    #region EBoltsAndWeldsDistribution

    [Guid("D4153F60-22D4-462B-B0CC-117ADDA82250")]
    public enum EBoltsAndWeldsDistribution
    {
        Staggered = 0,
        Aligned = 1
    }

    #endregion

    #region ECompressionEndConditions

    [Guid("024DFDFD-17D8-4A85-9BA8-A3A65B3C1B28")]
    public enum ECompressionEndConditions
    {
        /// <summary>
        /// There are no explicit values here: Fixed_Fixed is 0, Fixed_Pin 1, Pin_Pin 2 and
        /// Fixed_Free 3. Inserting a member anywhere but the end shifts every value after it.
        /// </summary>
        Fixed_Fixed,
        Fixed_Pin,
        Pin_Pin,
        Fixed_Free
    }

    #endregion

    #region EEffectiveLengthFactorValueType

    [Guid("8568FE4B-A07C-4DAB-AFF2-2A6FF45ABD39")]
    public enum EEffectiveLengthFactorValueType
    {
        /// <summary>
        /// None is 0, so it is the value of any unset field of this type.
        /// </summary>
        None = 0,
        Theoretical = 1,
        Recommended = 2,
        Calculated = 3
    }

    #endregion

    #region EElementInCompression

    [Guid("707A96CF-9CDF-498F-92FC-9CC15F9A433F")]
    public enum EElementInCompression
    {
        WholeSection = 0,
        TopElement = 1,
        BottomElement = 2
    }

    #endregion

    #region EElementType

    [Guid("D8D57700-5F29-4D7C-ACF5-0F9F117D5E86")]
    public enum EElementType
    {
        SupportedAlongOneEdgeSymmetricAxis = 0,
        SupportedAlongOneEdgeUnsymmetricAxis = 1,
        Stem_T = 2,
        FlangesOfRectangularHollow = 3,
        FlangesOfBox = 4,
        WebsSupportedOnBothEdges = 5,
        PerforatedCoverPlates = 6,
        CircularHollow = 7,
        Bars = 8
    }

    #endregion

    #region EForceType

    [Guid("B5356039-23E8-4DED-9DE2-D0A0119AA8EC")]
    public enum EForceType
    {
        /// <summary>
        /// Undefined is 0, so it is what a default-initialized EForceType holds.
        /// </summary>
        Undefined = 0,
        Factored = 1,
        Service = 2
    }

    #endregion

    #region EFrameType

    [Guid("0A99EE55-7283-46A3-8698-C02A9BBC13BF")]
    public enum EFrameType
    {
        Unbraced = 0,
        Braced = 1
    }

    #endregion

    #region ELoadHeightPosition

    [Guid("A6CF656E-8881-4534-9ED0-5948910507C1")]
    public enum ELoadHeightPosition
    {
        ShearCenter = 0,
        TopFlange = 1
    }

    #endregion

    #region EManufacturingCategory

    [Guid("11939897-DFC0-4C0C-9718-3F236CC2F878")]
    public enum EManufacturingCategory
    {
        /// <summary>
        /// These take implicit values: ClassC is 0 and ClassH is 1.
        /// </summary>
        ClassC,
        ClassH
    }

    #endregion

    #region EMemberAxialCondition

    [Guid("01EBF79B-81E9-4462-BB56-24149A8FEF58")]
    public enum EMemberAxialCondition
    {
        /// <summary>
        /// None is 0 and is therefore the default value of this enum.
        /// </summary>
        None = 0,
        TensionOnly = 1,
        CompressionOnly = 2
    }

    #endregion

    #region EMemberType

    [Guid("7B1D4A3C-ACB6-44ED-8334-BDE61DAFB733")]
    public enum EMemberType
    {
        Beam = 0,
        Column = 1,
        Brace = 2
    }

    #endregion

    #region EReferencesCSA_S16_09

    /// <summary>
    /// Each region opens with an explicit value at a multiple of 100, and later members count on
    /// from there. For example, the 400 block runs from 400 to 420 and the 1000 block from 1000 to
    /// 1013. A block must stay below the next hundred, or its values would collide with the next
    /// block.
    /// </summary>
    [Guid("2AE3B4D5-EF3B-4534-B6E1-D1DB6FD1676C")]
    public enum EReferencesCSA_S16_09
    {
        #region 100

        Cl_10_4_2_1 = 100,
        Cl_10_4_2_2,
        Table_1,

        #endregion

        #region 200

        Cl_13_2 = 200,
        Cl_19_2_1,
        Cl_19_2_3,

        #endregion

        #region 300

        /// <summary>
        /// The 300 block has sixteen members, running from 300 to 315.
        /// </summary>
        Cl_13_3 = 300,
        Cl_13_3_1,
        Cl_13_3_2,
        Cl_13_3_2_a,
        Cl_13_3_2_b,
        Cl_13_3_2_c,
        Cl_13_3_3_2,
        Cl_13_3_3_2_a,
        Cl_13_3_3_2_b,
        Cl_13_3_3_3,
        Cl_13_3_3_3_a,
        Cl_13_3_3_3_b,
        Cl_13_3_5_a,
        Cl_19_1_3_a,
        Cl_19_1_3_b,
        Cl_19_1_4,

        #endregion

        #region 400

        Cl_13_4_1_1 = 400,
        Cl_13_4_1_1_a_i,
        Cl_13_4_1_1_a_ii,
        Cl_13_4_1_1_a_iii,
        Cl_13_4_1_1_b,
        Cl_13_4_1_1_b_i,
        Cl_13_4_1_1_b_ii,
        Cl_13_4_1_1_b_iii,
        Cl_13_4_1_1_b_iv,
        Cl_13_4_1_3,
        Cl_13_4_3,
        AISC_G_2_1,
        AISC_G_2_2_b_i,
        AISC_G_2_3,
        AISC_G_2_4,
        AISC_G_2_5,
        AISC_G_6_1,
        AISC_G_6_2_a,
        AISC_G_6_2_b,
        AISC_G_4,
        AISC_G_7,

        #endregion

        #region 500

        Cl_13_5_a = 500,
        Cl_13_5_b,
        Cl_13_5_c,
        /// <summary>
        /// Set explicitly to 504 so Cl_13_6 is not 503. The members counting up after it reach
        /// Cl_13_5_c_2 = 515; the Ziemman equations take 516 to 519, so each value maps back to a
        /// single name.
        /// </summary>
        Cl_13_6 = 504,
        Cl_13_6_a_i,
        Cl_13_6_a_ii,
        Cl_13_6_a_iii,
        Cl_13_6_b_i,
        Cl_13_6_b_ii,
        Cl_13_6_e_i,
        Cl_13_6_e_ii,
        Cl_13_6_f,
        Cl_13_7,
        /// <summary>
        /// These continue from Cl_13_7 = 513, giving 514 and 515; the value 503 after Cl_13_5_c =
        /// 502 stays unused.
        /// </summary>
        Cl_13_5_c_1,
        Cl_13_5_c_2,
        Ziemman_Eq_5_11 = 517,
        Ziemman_Eq_11_28 = 518,
        Ziemman_Eq_11_31 = 519,
        /// <summary>
        /// This member is written last but is the lowest of the four; ordered by value, 516 comes
        /// before Ziemman_Eq_5_11 = 517.
        /// </summary>
        Ziemman_Eq_11_32 = 516,

        #endregion

        #region 600

        Cl_13_8 = 600,
        Cl_13_8_2,
        Cl_13_8_3,
        Cl_13_8_4,
        Cl_13_8_5,
        Cl_13_9_1,
        Cl_13_9_2,

        #endregion

        #region 700

        Cl_14_3_4 = 700,
        Cl_14_6_a,

        #endregion

        #region 800

        Cl_8_4 = 800,
        Cl_8_4_2,

        #endregion

        #region 900

        Kulak_Sec_5_13 = 900,
        Kulak_Table_5_2,

        #endregion

        #region 1000

        Cl_27_1_7 = 1000,
        /// <summary>
        /// The explicit 1001 equals what implicit numbering would give after 1000; the members
        /// after it run up to Cl_27_5_3_4 = 1013.
        /// </summary>
        Cl_27_1_8_2 = 1001,
        Cl_27_2_2,
        Cl_27_2_3,
        Cl_27_2_3_1,
        Cl_27_2_3_2,
        Cl_27_3,
        Cl_27_4_2,
        Cl_27_5_3_1,
        Cl_27_5_3_2,
        Cl_27_5_3_2_a,
        Cl_27_5_3_2_b,
        Cl_27_5_3_2_c,
        Cl_27_5_3_4

        #endregion
    }

    #endregion

    #region ESectionClass

    [Guid("F4726508-61A7-451A-92BB-967C611EFAED")]
    public enum ESectionClass
    {
        /// <summary>
        /// Each value is one below the number in the member's name: Class1 is 0 and Class4 is 3.
        /// Casting to int therefore does not give the class number.
        /// </summary>
        Class1 = 0,
        Class2 = 1,
        Class3 = 2,
        Class4 = 3
    }

    /// <summary>
    /// CISeismicDesignIntermediateResults09 returns a CESectionClass_Array through this interface
    /// for MaximumSectionClassForMomentFrame.
    /// </summary>
    [Guid("A5ED1BFE-A96C-45F4-BAA7-42F67545944C")]
    public interface ESectionClass_Array
    {
        /// <summary>
        /// The indexer has a setter, so the interface allows writing elements as well as reading
        /// them; Length gives the count for bounds checks.
        /// </summary>
        ESectionClass this[int Index]
        {
            get;
            set;
        }
        int Length
        {
            get;
        }
        /// <summary>
        /// Hidden from COM because it returns an array of the library's own ESectionClass type,
        /// which only .NET callers can use.
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.DesignCode.ESectionClass[] GetInterface();
    }

    #endregion

    #region EStructureType

    [Guid("DA156B3E-B240-4A18-8BD3-55E011B08D2F")]
    public enum EStructureType
    {
        General = 0,
        Truss = 1
    }

    #endregion

    #region ETorqueType

    [Guid("00094E6B-258B-4F8D-8EF8-B21BB3672C6A")]
    public enum ETorqueType
    {
        Concentrated = 0,
        Uniform = 1
    }

    #endregion

    #region ETransverseLoad

    [Guid("9AB78288-7E00-44D0-86DF-9B620D279447")]
    public enum ETransverseLoad
    {
        None = 0,
        DistributedLoad = 1,
        ConcentratedLoad = 2
    }

    #endregion

    #region EWarningsConstants09

    [Guid("9A46D786-5334-4FF5-84C5-C27E6C09AC3B")]
    public enum EWarningsConstants09
    {
        /// <summary>
        /// Warnings use the same block scheme: the 100 block holds one member, and the 200 block
        /// runs from 200 to 210.
        /// </summary>
        WNG_TENSION_MEMBERS_SLENDERNESS_EXCEED_MAXIMUM_VALUE = 100,
        WNG_COMPRESSION_FIXED_FREE_END_CONDITION_IN_BRACED_FRAME_MEMBERS = 200,
        WNG_COMPRESSION_PIN_PIN_END_RESTRAINT_IN_MOMENT_FRAME_MEMBER,
        WNG_COMPRESSION_MEMBERS_SLENDERNESS_MAJOR_AXIS_EXCEED_MAXIMUM_VALUE,
        WNG_COMPRESSION_MEMBERS_SLENDERNESS_MINOR_AXIS_EXCEED_MAXIMUM_VALUE,
        WNG_COMPRESSION_MEMBERS_INTEMEDIATE_CONNECTORS_SPACING_EXCEED_MAXIMUM_VALUE,
        WNG_COLUMNS_LIMITED_DUCTILITY_MUST_BE_I_SHAPED,
        WNG_BRACE_SLENDERNESS_EXCEED_MAXIMUM_VALUE,
        WNG_BRACE_INDIVIDUAL_PART_SLENDERNESS_EXCEED_MAXIMUM_VALUE,
        WNG_U2_EXCEED_MAXIMUM_VALUE,
        WNG_SECTION_YIELD_UNDER_SERVICE_LOAD_ABOUT_MAJOR_AXIS,
        WNG_SECTION_YIELD_UNDER_SERVICE_LOAD_ABOUT_MINOR_AXIS
    }

    #endregion
}
