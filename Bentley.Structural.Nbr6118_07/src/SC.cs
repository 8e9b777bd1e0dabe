/*
 * Extension methods that convert between the public Nbr interfaces and enums and the types behind
 * them. Interface values become their implementing classes through plain reference casts. Enums
 * cross between this namespace and ConcreteDesignCore by numeric value through CastEnum. Lists are
 * rebuilt item by item through CastList or CastEnumList. Every public method is named Cast, so the
 * overload chosen depends on the compile-time type of the receiver. The class holds no state:
 * object casts return the same instance, and list casts return a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    internal static class SC
    {
    #region Public Members to cast Interfaces to their Concrete Implementations
        /// <summary>
        /// Each of these is a direct reference cast. The returned object is the one passed in, and
        /// a null argument gives null. An object of any other class that implements the interface
        /// throws InvalidCastException wherever Cast is called on it.
        /// </summary>
        public static NbrAnalysisResult Cast(this INbrAnalysisResult value) { return (NbrAnalysisResult)value; }
        public static NbrConcreteMaterial Cast(this INbrConcreteMaterial value) { return (NbrConcreteMaterial)value; }
        public static NbrConcreteSection Cast(this INbrConcreteSection value) { return (NbrConcreteSection)value; }
        public static NbrConcreteSectionComponent Cast(this INbrConcreteSectionComponent value) { return (NbrConcreteSectionComponent)value; }
        public static NbrConcreteSectionProperties Cast(this INbrConcreteSectionProperties value) { return (NbrConcreteSectionProperties)value; }
        public static NbrCrossSectionAnalysis Cast(this INbrCrossSectionAnalysis value) { return (NbrCrossSectionAnalysis)value; }
        public static NbrCrossSectionDesignRuleAnalysis Cast(this INbrCrossSectionDesignRuleAnalysis value) { return (NbrCrossSectionDesignRuleAnalysis)value; }
        public static NbrCrossSectionDesign Cast(this INbrCrossSectionDesign value) { return (NbrCrossSectionDesign)value; }
        public static NbrCrossSectionDesignSpec Cast(this INbrCrossSectionDesignSpec value) { return (NbrCrossSectionDesignSpec)value; }
        public static NbrCrossSectionForce Cast(this INbrCrossSectionForce value) { return (NbrCrossSectionForce)value; }
        public static NbrSpan Cast(this INbrSpan value) { return (NbrSpan)value; }
        public static NbrSpanForce Cast(this INbrSpanForce value) { return (NbrSpanForce)value; }
        public static NbrRebarMaterial Cast(this INbrRebarMaterial value) { return (NbrRebarMaterial)value; }
        public static NbrRebarSection Cast(this INbrRebarSection value) { return (NbrRebarSection)value; }
        public static NbrRebarSectionComponent Cast(this INbrRebarSectionComponent value) { return (NbrRebarSectionComponent)value; }
        public static NbrIndividualRebarSection Cast(this INbrIndividualRebarSection value) { return (NbrIndividualRebarSection)value; }
        public static NbrSpanSegmentData Cast(this INbrSpanSegmentData value) { return (NbrSpanSegmentData)value; }
        public static NbrSpanData Cast(this INbrSpanData value) { return (NbrSpanData)value; }
        public static NbrFrameData Cast(this INbrFrameData value) { return (NbrFrameData)value; }
        /// <summary>
        /// Unlike the others, this one casts to the interface IInternalNbrRebarDesignSpec rather
        /// than to a class, so any object that implements that interface passes.
        /// </summary>
        public static IInternalNbrRebarDesignSpec Cast(this INbrRebarDesignSpec value) { return (IInternalNbrRebarDesignSpec)value; }
        public static NbrFrame Cast(this INbrFrame value) { return (NbrFrame)value; }
        public static NbrFrameAnalysis Cast(this INbrFrameAnalysis value) { return (NbrFrameAnalysis)value; }
        public static NbrSpanDesign Cast(this INbrSpanDesign value) { return (NbrSpanDesign)value; }
        public static NbrSpanAnalysis Cast(this INbrSpanAnalysis value) { return (NbrSpanAnalysis)value; }
        public static NbrFrameDesign Cast(this INbrFrameDesign value) { return (NbrFrameDesign)value; }
        public static NbrFrameDesignSpec Cast(this INbrFrameDesignSpec value) { return (NbrFrameDesignSpec)value; }
        public static NbrFrameForce Cast(this INbrFrameForce value) { return (NbrFrameForce)value; }
    #endregion

    #region Public Members to cast enums from ConcreteDesignCore library into Nbr namespace counterparts
        /// <summary>
        /// Conversion goes by number, not by member name: Envelope.Critical (2) becomes whichever
        /// ConcreteDesignCore.Envelope member has the value 2. The unqualified TransverseRebarType,
        /// Offset, SubsectionType and RebarCombinationType here are the Nbr6118_07 types, because
        /// names in the enclosing namespace take precedence over using directives. If they were
        /// not, the paired overloads below would have identical signatures.
        /// </summary>
        public static TransverseRebarType Cast(this ConcreteDesignCore.TransverseRebarType value) { return CastEnum<ConcreteDesignCore.TransverseRebarType, TransverseRebarType>(value); }
        public static MemberType Cast(this ConcreteDesignCore.MemberType value) { return CastEnum<ConcreteDesignCore.MemberType, MemberType>(value); }
        public static BarPosition Cast(this ConcreteDesignCore.BarPosition value) { return CastEnum<ConcreteDesignCore.BarPosition, BarPosition>(value); }
        public static DesignOption Cast(this ConcreteDesignCore.DesignOption value) { return CastEnum<ConcreteDesignCore.DesignOption, DesignOption>(value); }
        public static LateralOffset Cast(this ConcreteDesignCore.LateralOffset value) { return CastEnum<ConcreteDesignCore.LateralOffset, LateralOffset>(value); }
        public static Offset Cast(this ConcreteDesignCore.Offset value) { return CastEnum<ConcreteDesignCore.Offset, Offset>(value); }
        /// <summary>
        /// Example: a ConcreteDesignCore.DevelopmentType with value 2 becomes
        /// DevelopmentType.Tension, because the Nbr enum numbers its members 0 and 2. A core value
        /// of 1 would produce an undefined DevelopmentType rather than an error.
        /// </summary>
        public static DevelopmentType Cast(this ConcreteDesignCore.DevelopmentType value) { return CastEnum<ConcreteDesignCore.DevelopmentType, DevelopmentType>(value); }
        public static SubsectionType Cast(this ConcreteDesignCore.SubsectionType value) { return CastEnum<ConcreteDesignCore.SubsectionType, SubsectionType>(value); }
        public static BarCoating Cast(this ConcreteDesignCore.BarCoating value) { return CastEnum<ConcreteDesignCore.BarCoating, BarCoating>(value); }
        public static Envelope Cast(this ConcreteDesignCore.Envelope value) { return CastEnum<ConcreteDesignCore.Envelope, Envelope>(value); }
        public static RebarCombinationType Cast(this ConcreteDesignCore.RebarCombinationType value) { return CastEnum<ConcreteDesignCore.RebarCombinationType, RebarCombinationType>(value); }

    #endregion

    #region Public Members to cast enums from Nbr namespace into ConcreteDesignCore library counterparts
        /// <summary>
        /// These run in the reverse direction of the block above, and a round trip keeps the
        /// number. Each pair of enums must therefore give the same meaning to each number, for
        /// example LateralOffset Left 0, Right 1, Center 2.
        /// </summary>
        public static ConcreteDesignCore.TransverseRebarType Cast(this TransverseRebarType value) { return CastEnum<TransverseRebarType, ConcreteDesignCore.TransverseRebarType>(value); }
        public static ConcreteDesignCore.MemberType Cast(this MemberType value) { return CastEnum<MemberType, ConcreteDesignCore.MemberType>(value); }
        public static ConcreteDesignCore.BarPosition Cast(this BarPosition value) { return CastEnum<BarPosition, ConcreteDesignCore.BarPosition>(value); }
        public static ConcreteDesignCore.DesignOption Cast(this DesignOption value) { return CastEnum<DesignOption, ConcreteDesignCore.DesignOption>(value); }
        public static ConcreteDesignCore.LateralOffset Cast(this LateralOffset value) { return CastEnum<LateralOffset, ConcreteDesignCore.LateralOffset>(value); }
        public static ConcreteDesignCore.Offset Cast(this Offset value) { return CastEnum<Offset, ConcreteDesignCore.Offset>(value); }
        public static ConcreteDesignCore.DevelopmentType Cast(this DevelopmentType value) { return CastEnum<DevelopmentType, ConcreteDesignCore.DevelopmentType>(value); }
        public static ConcreteDesignCore.SubsectionType Cast(this SubsectionType value) { return CastEnum<SubsectionType, ConcreteDesignCore.SubsectionType>(value); }
        public static ConcreteDesignCore.BarCoating Cast(this BarCoating value) { return CastEnum<BarCoating, ConcreteDesignCore.BarCoating>(value); }
        public static ConcreteDesignCore.Envelope Cast(this Envelope value) { return CastEnum<Envelope, ConcreteDesignCore.Envelope>(value); }
        public static ConcreteDesignCore.RebarCombinationType Cast(this RebarCombinationType value) { return CastEnum<RebarCombinationType, ConcreteDesignCore.RebarCombinationType>(value); }

    #endregion

    #region Public Members to cast lists from Nbr namespace into ConcreteDesignCore library counterparts
        /// <summary>
        /// Builds a new list of the same length through CastEnumList, so each DesignOption keeps
        /// its number; IncreaseBarSize, for instance, stays 2. A null list gives null.
        /// </summary>
        public static List<ConcreteDesignCore.DesignOption> Cast(this List<DesignOption> list) { return CastEnumList<DesignOption, ConcreteDesignCore.DesignOption>(list); }
        /// <summary>
        /// Unboxes each TransverseRebarType to its numeric value in a new int list. A null list
        /// gives null.
        /// </summary>
        public static List<int> Cast(this List<TransverseRebarType> list) { return CastList<TransverseRebarType, int>(list); }
    #endregion

    #region Public Members to cast lists from Interfaces to their Concrete Implementations
        /// <summary>
        /// These rebuild the list with each item downcast to its class. The items are the same
        /// objects, an item of another class throws InvalidCastException, and a null list gives
        /// null. The receiver must have the static type List&lt;T&gt;; an IEnumerable or
        /// IReadOnlyList will not bind to these overloads.
        /// </summary>
        public static List<NbrIndividualRebarSection> Cast(this List<INbrIndividualRebarSection> list) { return CastList<INbrIndividualRebarSection, NbrIndividualRebarSection>(list); }
        public static List<NbrRebarSectionComponent> Cast(this List<INbrRebarSectionComponent> list) { return CastList<INbrRebarSectionComponent, NbrRebarSectionComponent>(list); }
        public static List<NbrConcreteSectionComponent> Cast(this List<INbrConcreteSectionComponent> list) { return CastList<INbrConcreteSectionComponent, NbrConcreteSectionComponent>(list); }
        public static List<NbrSpan> Cast(this List<INbrSpan> list) { return CastList<INbrSpan, NbrSpan>(list); }
        public static List<NbrCrossSectionForce> Cast(this List<INbrCrossSectionForce> list) { return CastList<INbrCrossSectionForce, NbrCrossSectionForce>(list); }
        public static List<NbrFrameForce> Cast(this List<INbrFrameForce> list) { return CastList<INbrFrameForce, NbrFrameForce>(list); }
        public static List<NbrSpanForce> Cast(this List<INbrSpanForce> list) { return CastList<INbrSpanForce, NbrSpanForce>(list); }
        public static List<NbrCrossSectionForceSet> Cast(this List<INbrCrossSectionForceSet> list) { return CastList<INbrCrossSectionForceSet, NbrCrossSectionForceSet>(list); }
        public static List<NbrFrameForceSet> Cast(this List<INbrFrameForceSet> list) { return CastList<INbrFrameForceSet, NbrFrameForceSet>(list); }
        public static List<NbrSpanDesignSpec> Cast(this List<INbrSpanDesignSpec> list) { return CastList<INbrSpanDesignSpec, NbrSpanDesignSpec>(list); }
        public static List<NbrCrossSectionDesignRuleAnalysis> Cast(this List<INbrCrossSectionDesignRuleAnalysis> list) { return CastList<INbrCrossSectionDesignRuleAnalysis, NbrCrossSectionDesignRuleAnalysis>(list); }
        public static List<NbrConcreteSection> Cast(this List<INbrConcreteSection> list) { return CastList<INbrConcreteSection, NbrConcreteSection>(list); }
    #endregion

    #region Public Members to cast lists from Concrete Implementations to Interfaces
        /// <summary>
        /// Copies the items into a new list typed by the interface. A null list gives null.
        /// </summary>
        public static List<INbrRebarSectionComponent> Cast(this List<NbrRebarSectionComponent> list) { return CastList<NbrRebarSectionComponent, INbrRebarSectionComponent>(list); }
    #endregion

    #region Public Members to cast from ConcreteDesignCore library
        /// <summary>
        /// Goes through CastList's object round trip rather than CastEnum, which the single-value
        /// overload uses, so each item is unboxed directly to the Nbr enum type.
        /// </summary>
        public static List<TransverseRebarType> Cast(this List<ConcreteDesignCore.TransverseRebarType> list) { return CastList<ConcreteDesignCore.TransverseRebarType, TransverseRebarType>(list); }

        /// <summary>
        /// A direct cast to the named type; throws InvalidCastException for any other type.
        /// </summary>
        public static T Cast<T>(object value) { return (T)value; }
    #endregion
    
        /// <summary>
        /// Boxes the value, reads it as an int with Convert.ToInt32, and then builds the target
        /// enum with Enum.ToObject. Enum.ToObject does not check that a member exists for the
        /// number, so an unmatched value passes through silently. An underlying value outside the
        /// Int32 range throws OverflowException. The struct constraint allows non-enum types, but
        /// Enum.ToObject throws ArgumentException unless Type2 is an enum.
        /// </summary>
        private static Type2 CastEnum<Type1, Type2>(Type1 value) where Type1 : struct where Type2 : struct
        {
            Type returnEnumType = typeof(Type2);

            int intValue = Convert.ToInt32(value);
            return (Type2)Enum.ToObject(returnEnumType, intValue);
        }

        /// <summary>
        /// Performs the same conversion as CastEnum for nullable values, mapping null to null
        /// before any conversion takes place.
        /// </summary>
        private static Type2? CastNullableEnum<Type1, Type2>(Type1? value) where Type1 : struct where Type2 : struct
        {
            Type returnEnumType = typeof(Type2);

            if (value == null)
                return null;

            int intValue = Convert.ToInt32(value.Value);
            return (Type2)Enum.ToObject(returnEnumType, intValue);
        }

        /// <summary>
        /// Returns null for a null list. Otherwise it builds a new List by boxing each item to
        /// object and casting it to Type2, which is a reference downcast for classes and an
        /// unboxing for value types. A mismatched item throws InvalidCastException partway through,
        /// and no list is returned.
        /// </summary>
        private static List<Type2> CastList<Type1, Type2>(IList<Type1> list)
        {
            if (list == null) return null;

            return (from Type1 item in list
                    select (Type2)(object)item).ToList();
        }

        /// <summary>
        /// Preallocates the result at list.Count and converts each item in order with CastEnum, so
        /// the output matches the input in order and length.
        /// </summary>
        private static List<EnumType2> CastEnumList<EnumType1, EnumType2>(IList<EnumType1> list)
            where EnumType1 : struct
            where EnumType2 : struct
        {
            if (list == null) return null;

            var returnList = new List<EnumType2>(list.Count);

            foreach (EnumType1 item in list)
            {
                returnList.Add(CastEnum<EnumType1, EnumType2>(item));
            }

            return returnList;
        }

        /// <summary>
        /// Array counterpart of CastList: a null array gives null. Otherwise it fills a new array
        /// of the same length using the same object round-trip cast.
        /// </summary>
        private static Type2[] CastArray<Type1, Type2>(Type1[] array)
        {
            if (array == null) return null;

            Type2[] returnArray = new Type2[array.Length];

            for (int i = 0; i < array.Length; i++)
            {
                returnArray[i] = (Type2)(object)array[i];
            } 

            return returnArray;
        }
    }
}
