/*
 * Converts between this namespace's public interfaces and enums and the classes and
 * Bentley.Structural.ConcreteDesignCore enums that match them. Each public Cast overload is either
 * a plain C# cast or a call to one of the private generic helpers, and the compiler picks the
 * overload from the argument's static type. Interface-to-class casts need the argument to really
 * be that class. Enum casts match members by integer value, never by name. List overloads build
 * new lists, and null inputs to the reference and list overloads come back as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Static and internal, with no fields: the class holds no state and is only reachable from
    /// inside this assembly.
    /// </summary>
    internal static class SC
    {
        /// <summary>
        /// Each overload down to CsaTransverseRebarZone is a plain downcast: an object that is not
        /// an instance of the named class throws InvalidCastException, while a null argument
        /// returns null without error.
        /// </summary>
        public static CsaAnalysisResult Cast(ICsaAnalysisResult value) { return (CsaAnalysisResult)value; }
        public static CsaConcreteMaterial Cast(ICsaConcreteMaterial value) { return (CsaConcreteMaterial)value; }
        public static CsaConcreteSection Cast(ICsaConcreteSection value) { return (CsaConcreteSection)value; }
        public static CsaConcreteSectionComponent Cast(ICsaConcreteSectionComponent value) { return (CsaConcreteSectionComponent)value; }
        public static CsaConcreteSectionProperties Cast(ICsaConcreteSectionProperties value) { return (CsaConcreteSectionProperties)value; }
        public static CsaCrossSectionAnalysis Cast(ICsaCrossSectionAnalysis value) { return (CsaCrossSectionAnalysis)value; }
        public static CsaCrossSectionDesignRuleAnalysis Cast(ICsaCrossSectionDesignRuleAnalysis value) { return (CsaCrossSectionDesignRuleAnalysis)value; }
        public static CsaCrossSectionDesign Cast(ICsaCrossSectionDesign value) { return (CsaCrossSectionDesign)value; }
        public static CsaCrossSectionDesignSpec Cast(ICsaCrossSectionDesignSpec value) { return (CsaCrossSectionDesignSpec)value; }
        public static CsaCrossSectionForce Cast(ICsaCrossSectionForce value) { return (CsaCrossSectionForce)value; }
        public static CsaSpan Cast(ICsaSpan value) { return (CsaSpan)value; }
        public static CsaSpanForce Cast(ICsaSpanForce value) { return (CsaSpanForce)value; }
        public static CsaRebarMaterial Cast(ICsaRebarMaterial value) { return (CsaRebarMaterial)value; }
        public static CsaRebarSection Cast(ICsaRebarSection value) { return (CsaRebarSection)value; }
        public static CsaRebarSectionComponent Cast(ICsaRebarSectionComponent value) { return (CsaRebarSectionComponent)value; }
        public static CsaIndividualRebarSection Cast(ICsaIndividualRebarSection value) { return (CsaIndividualRebarSection)value; }
        public static CsaSpanSegmentData Cast(ICsaSpanSegmentData value) { return (CsaSpanSegmentData)value; }
        public static CsaSpanData Cast(ICsaSpanData value) { return (CsaSpanData)value; }
        public static CsaFrameData Cast(ICsaFrameData value) { return (CsaFrameData)value; }
        /// <summary>
        /// Unlike its neighbours this returns an interface, IInternalCsaRebarDesignSpec, so any
        /// object implementing that interface passes whatever its class.
        /// </summary>
        public static IInternalCsaRebarDesignSpec Cast(ICsaRebarDesignSpec value) { return (IInternalCsaRebarDesignSpec)value; }
        public static CsaFrame Cast(ICsaFrame value) { return (CsaFrame)value; }
        public static CsaFrameAnalysis Cast(ICsaFrameAnalysis value) { return (CsaFrameAnalysis)value; }
        public static CsaSpanDesign Cast(ICsaSpanDesign value) { return (CsaSpanDesign)value; }
        public static CsaSpanAnalysis Cast(ICsaSpanAnalysis value) { return (CsaSpanAnalysis)value; }
        public static CsaFrameDesign Cast(ICsaFrameDesign value) { return (CsaFrameDesign)value; }
        public static CsaFrameDesignSpec Cast(ICsaFrameDesignSpec value) { return (CsaFrameDesignSpec)value; }
        public static CsaFrameForce Cast(ICsaFrameForce value) { return (CsaFrameForce)value; }
        public static CsaIndividualRebarDesign Cast(ICsaIndividualRebarDesign value) { return (CsaIndividualRebarDesign)value; }
        public static CsaIndividualRebarGroup Cast(ICsaIndividualRebarGroup value) { return (CsaIndividualRebarGroup)value; }
        public static CsaIndividualRebarGeometry Cast(ICsaIndividualRebarGeometry value) { return (CsaIndividualRebarGeometry)value; }
        public static CsaTransverseRebarZone Cast(ICsaTransverseRebarZone value) { return (CsaTransverseRebarZone)value; }

        /// <summary>
        /// These map a ConcreteDesignCore enum to the same-named enum here through CastEnum, by
        /// integer value. For example, a core DevelopmentType with value 2 becomes Tension here
        /// because Tension = 2, regardless of declaration order. A number with no matching member
        /// is not rejected; it comes back as an unnamed enum value.
        /// </summary>
        public static TransverseRebarType Cast(Bentley.Structural.ConcreteDesignCore.TransverseRebarType value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.TransverseRebarType, TransverseRebarType>(value); }
        public static MemberType Cast(Bentley.Structural.ConcreteDesignCore.MemberType value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.MemberType, MemberType>(value); }
        public static BarPosition Cast(Bentley.Structural.ConcreteDesignCore.BarPosition value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.BarPosition, BarPosition>(value); }
        public static DesignOption Cast(Bentley.Structural.ConcreteDesignCore.DesignOption value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.DesignOption, DesignOption>(value); }
        public static LateralOffset Cast(Bentley.Structural.ConcreteDesignCore.LateralOffset value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.LateralOffset, LateralOffset>(value); }
        public static Offset Cast(Bentley.Structural.ConcreteDesignCore.Offset value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.Offset, Offset>(value); }
        public static DevelopmentType Cast(Bentley.Structural.ConcreteDesignCore.DevelopmentType value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.DevelopmentType, DevelopmentType>(value); }
        public static SubsectionType Cast(Bentley.Structural.ConcreteDesignCore.SubsectionType value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.SubsectionType, SubsectionType>(value); }
        public static BarCoating Cast(Bentley.Structural.ConcreteDesignCore.BarCoating value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.BarCoating, BarCoating>(value); }
        public static Envelope Cast(Bentley.Structural.ConcreteDesignCore.Envelope value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.Envelope, Envelope>(value); }
        public static RebarCombinationType Cast(Bentley.Structural.ConcreteDesignCore.RebarCombinationType value) { return CastEnum<Bentley.Structural.ConcreteDesignCore.RebarCombinationType, RebarCombinationType>(value); }

        /// <summary>
        /// The reverse direction, also by integer value through CastEnum. A local member whose
        /// number the core enum lacks passes through as an unnamed core value instead of failing.
        /// </summary>
        public static Bentley.Structural.ConcreteDesignCore.TransverseRebarType Cast(TransverseRebarType value) { return CastEnum<TransverseRebarType, Bentley.Structural.ConcreteDesignCore.TransverseRebarType>(value); }
        public static Bentley.Structural.ConcreteDesignCore.MemberType Cast(MemberType value) { return CastEnum<MemberType, Bentley.Structural.ConcreteDesignCore.MemberType>(value); }
        public static Bentley.Structural.ConcreteDesignCore.BarPosition Cast(BarPosition value) { return CastEnum<BarPosition, Bentley.Structural.ConcreteDesignCore.BarPosition>(value); }
        public static Bentley.Structural.ConcreteDesignCore.DesignOption Cast(DesignOption value) { return CastEnum<DesignOption, Bentley.Structural.ConcreteDesignCore.DesignOption>(value); }
        public static Bentley.Structural.ConcreteDesignCore.LateralOffset Cast(LateralOffset value) { return CastEnum<LateralOffset, Bentley.Structural.ConcreteDesignCore.LateralOffset>(value); }
        public static Bentley.Structural.ConcreteDesignCore.Offset Cast(Offset value) { return CastEnum<Offset, Bentley.Structural.ConcreteDesignCore.Offset>(value); }
        public static Bentley.Structural.ConcreteDesignCore.DevelopmentType Cast(DevelopmentType value) { return CastEnum<DevelopmentType, Bentley.Structural.ConcreteDesignCore.DevelopmentType>(value); }
        public static Bentley.Structural.ConcreteDesignCore.SubsectionType Cast(SubsectionType value) { return CastEnum<SubsectionType, Bentley.Structural.ConcreteDesignCore.SubsectionType>(value); }
        public static Bentley.Structural.ConcreteDesignCore.BarCoating Cast(BarCoating value) { return CastEnum<BarCoating, Bentley.Structural.ConcreteDesignCore.BarCoating>(value); }
        public static Bentley.Structural.ConcreteDesignCore.Envelope Cast(Envelope value) { return CastEnum<Envelope, Bentley.Structural.ConcreteDesignCore.Envelope>(value); }
        public static Bentley.Structural.ConcreteDesignCore.RebarCombinationType Cast(RebarCombinationType value) { return CastEnum<RebarCombinationType, Bentley.Structural.ConcreteDesignCore.RebarCombinationType>(value); }

        /// <summary>
        /// Converts each option through CastEnumList, keeping order. A null list gives null, and
        /// the result is a new list, so changes to it do not reach the caller's list.
        /// </summary>
        public static List<Bentley.Structural.ConcreteDesignCore.DesignOption> Cast(List<DesignOption> list) { return CastEnumList<DesignOption, Bentley.Structural.ConcreteDesignCore.DesignOption>(list); }
        /// <summary>
        /// Turns enum elements into plain ints through Enumerable.Cast, which unboxes each element.
        /// That succeeds only if TransverseRebarType's underlying type is int; otherwise ToList
        /// throws InvalidCastException.
        /// </summary>
        public static List<int> Cast(List<TransverseRebarType> list) { return CastList<TransverseRebarType, int>(list); }
        /// <summary>
        /// These turn interface lists into lists of the implementing classes through CastList. An
        /// element that is not of the target class throws InvalidCastException while the new list
        /// is filled, and null elements stay null.
        /// </summary>
        public static List<CsaIndividualRebarSection> Cast(List<ICsaIndividualRebarSection> list) { return CastList<ICsaIndividualRebarSection, CsaIndividualRebarSection>(list); }
        public static List<CsaRebarSectionComponent> Cast(List<ICsaRebarSectionComponent> list) { return CastList<ICsaRebarSectionComponent, CsaRebarSectionComponent>(list); }
        public static List<CsaConcreteSectionComponent> Cast(List<ICsaConcreteSectionComponent> list) { return CastList<ICsaConcreteSectionComponent, CsaConcreteSectionComponent>(list); }
        public static List<CsaSpan> Cast(List<ICsaSpan> list) { return CastList<ICsaSpan, CsaSpan>(list); }
        public static List<CsaCrossSectionForce> Cast(List<ICsaCrossSectionForce> list) { return CastList<ICsaCrossSectionForce, CsaCrossSectionForce>(list); }
        public static List<CsaFrameForce> Cast(List<ICsaFrameForce> list) { return CastList<ICsaFrameForce, CsaFrameForce>(list); }
        public static List<CsaSpanForce> Cast(List<ICsaSpanForce> list) { return CastList<ICsaSpanForce, CsaSpanForce>(list); }
        public static List<CsaCrossSectionForceSet> Cast(List<ICsaCrossSectionForceSet> list) { return CastList<ICsaCrossSectionForceSet, CsaCrossSectionForceSet>(list); }
        public static List<CsaFrameForceSet> Cast(List<ICsaFrameForceSet> list) { return CastList<ICsaFrameForceSet, CsaFrameForceSet>(list); }
        public static List<CsaSpanDesignSpec> Cast(List<ICsaSpanDesignSpec> list) { return CastList<ICsaSpanDesignSpec, CsaSpanDesignSpec>(list); }
        public static List<CsaCrossSectionDesignRuleAnalysis> Cast(List<ICsaCrossSectionDesignRuleAnalysis> list) { return CastList<ICsaCrossSectionDesignRuleAnalysis, CsaCrossSectionDesignRuleAnalysis>(list); }
        public static List<CsaConcreteSection> Cast(List<ICsaConcreteSection> list) { return CastList<ICsaConcreteSection, CsaConcreteSection>(list); }
        public static List<CsaIndividualRebarGroup> Cast(List<ICsaIndividualRebarGroup> list) { return CastList<ICsaIndividualRebarGroup, CsaIndividualRebarGroup>(list); }
        public static List<CsaTransverseRebarZone> Cast(List<ICsaTransverseRebarZone> list) { return CastList<ICsaTransverseRebarZone, CsaTransverseRebarZone>(list); }
        /// <summary>
        /// Core TransverseRebarType list to the local enum through CastList, whose element
        /// conversion is a cast through object rather than CastEnum's integer mapping.
        /// </summary>
        public static List<TransverseRebarType> Cast(List<Bentley.Structural.ConcreteDesignCore.TransverseRebarType> list) { return CastList<Bentley.Structural.ConcreteDesignCore.TransverseRebarType, TransverseRebarType>(list); }
        /// <summary>
        /// The last three go from class lists back to interface-typed lists, and each builds a new
        /// List rather than returning the argument.
        /// </summary>
        public static List<ICsaRebarSectionComponent> Cast(List<CsaRebarSectionComponent> list) { return CastList<CsaRebarSectionComponent, ICsaRebarSectionComponent>(list); }
        public static List<ICsaCrossSectionDesignRuleAnalysis> Cast(List<CsaCrossSectionDesignRuleAnalysis> list) { return CastList<CsaCrossSectionDesignRuleAnalysis, ICsaCrossSectionDesignRuleAnalysis>(list); }
        public static List<ICsaTransverseRebarZone> Cast(List<CsaTransverseRebarZone> list) { return CastList<CsaTransverseRebarZone, ICsaTransverseRebarZone>(list); }

        /// <summary>
        /// Boxes the value, reads it as an Int32 through Convert.ToInt32, then asks Enum.ToObject
        /// for the Type2 value with that number. The struct constraints do not require enums: a
        /// Type2 that is not an enum makes Enum.ToObject throw ArgumentException. Enum.ToObject
        /// does not check that the number is a defined member.
        /// </summary>
        private static Type2 CastEnum<Type1, Type2>(Type1 value)
            where Type1 : struct
            where Type2 : struct
        {
            var type2 = typeof(Type2);
            // For an enum whose underlying value does not fit in Int32, Convert.ToInt32 throws
            // OverflowException.
            var value2 = Convert.ToInt32(value);
            return (Type2)Enum.ToObject(type2, value2);
        }

        /// <summary>
        /// Same integer mapping as CastEnum, for nullable values. An empty input yields an empty
        /// Type2? rather than a member such as the one numbered zero.
        /// </summary>
        private static Type2? CastNullableEnum<Type1, Type2>(Type1? value)
            where Type1 : struct
            where Type2 : struct
        {
            var type2 = typeof(Type2);
            // This check must come before reading value.Value, which throws
            // InvalidOperationException on an empty nullable.
            if (!value.HasValue) return default(Type2?);
            var value2 = Convert.ToInt32(value.Value);
            return (Type2)Enum.ToObject(type2, value2);
        }

        /// <summary>
        /// Returns null for a null list. Otherwise Enumerable.Cast applies a cast through object to
        /// each element, and ToList copies the results into a new list. Cast is lazy, so a failing
        /// element throws only while ToList runs, and no partly filled list is returned.
        /// </summary>
        private static List<Type2> CastList<Type1, Type2>(IList<Type1> list)
        {
            if (list == null) return null;
            return list.Cast<Type2>().ToList();
        }

        /// <summary>
        /// Preallocates the result at the input's count and converts each element with CastEnum in
        /// order, so element i of the result matches element i of the input. A null input gives
        /// null, and an empty list gives an empty list.
        /// </summary>
        private static List<EnumType2> CastEnumList<EnumType1, EnumType2>(IList<EnumType1> list)
            where EnumType1 : struct
            where EnumType2 : struct
        {
            if (list == null) return null;
            List<EnumType2> returnList = new List<EnumType2>(list.Count);
            foreach (var item in list) returnList.Add(CastEnum<EnumType1, EnumType2>(item));
            return returnList;
        }

        /// <summary>
        /// Array counterpart of CastList: a null array returns null; otherwise a new array of the
        /// same length is filled element by element. Each element is cast through object, so no
        /// user-defined or numeric conversions apply. A mismatched element throws
        /// InvalidCastException, and the partly filled array is dropped with the exception.
        /// </summary>
        private static Type2[] CastArray<Type1, Type2>(Type1[] array)
        {
            if (array == null) return null;
            var returnArray = new Type2[array.Length];
            for (int i = 0; i < array.Length; i++) returnArray[i] = (Type2)(object)(array[i]);
            return returnArray;
        }
    }
}
