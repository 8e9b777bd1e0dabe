/*
 * COM-visible helper that takes a wrapper object and a Guid naming an interface. Is reports
 * whether the wrapped library object implements that interface, and As returns a new wrapper of
 * the matching C-prefixed class around it. Both go through ConvertGuidToWrapperNameInterface,
 * which finds the Guid in a sorted array by binary search and maps its index to an interface name.
 * Is answers by reflecting over the original object's interfaces. As builds a class name from the
 * interface name, constructs it by reflection, and returns null on any failure.
 */
using System;
using System.Runtime.InteropServices;
using WrapperSteelDesign;

namespace WrapperASSteelDesign
{
    // cast from GUID list
    // One method from viewpoint of interface
    // One method from viewpoint of classes
    [Guid("b03c1c43-ed9f-4b83-8a40-69d2020ed214")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("WrapperASSteelDesign.TypeCasting")]
    public class TypeCasting
    {
        /// <summary>
        /// Must stay in ascending Guid.CompareTo order, because lookup uses Array.BinarySearch.
        /// Here that order matches the text order, since every first group differs. Each entry's
        /// position is its case number in ConvertGuidToWrapperNameInterface, so inserting a Guid
        /// shifts every later case and the switch must be renumbered with it.
        /// </summary>
        Guid[] guids = new Guid[]
            {
                new Guid("0176ecb8-7587-4f74-88ca-d80f8d16ba28"),
                new Guid("1b7b3a65-174d-4c34-9bfd-09126155e031"),
                new Guid("347614d6-0984-4e7a-8aa0-e17adbe681f2"),
                new Guid("57542061-3eb5-4c67-ab4f-9835a04c23be"),
                new Guid("5a688db5-67f6-4ced-b49d-b9b76c9f608b"),
                new Guid("5b2bd62c-613b-4027-8154-370ff24695e3"),
                new Guid("64def0da-7456-4ca0-99ae-411c6f7d45d0"),
                new Guid("79359672-ecbd-4e1c-a71a-a6ee7807aaa4"),
                new Guid("8b914c8f-04ae-43c3-8641-ca685cae8f39"),
                new Guid("8e661ffe-0805-4504-8372-974132f13fdb"),
                new Guid("94686dc0-87d9-4889-9062-045025500157"),
                new Guid("aa420058-7610-4d1c-83f3-90ee1e8e8b8b"),
                new Guid("af0713ce-820b-4897-8cd2-6a05471b48e3"),
                new Guid("b825133a-e0e9-46e1-9c22-5946fbb984fb"),
                new Guid("bc89c709-6281-4da8-bc89-9779da487264"),
                new Guid("be08ae0b-af0b-4ecf-8caa-5f7333454b6f"),
                new Guid("c01d0356-bbf1-49da-9b7f-eb1aa1d86843"),
                new Guid("d811082a-be02-4946-8aa7-5f84e854cbd1"),
                new Guid("da04bca1-4362-4173-92d1-8145e6f326a7"),
                new Guid("e192b50a-e159-454a-a8aa-64ada0d31df1"),
                new Guid("e709fd71-0f20-45c4-addd-ca0480e17732"),
                new Guid("f3569e7c-71dd-4933-9cc3-98998a12df9e"),
                new Guid("f56541e3-30dd-439d-8e13-e40bba7a836e"),
                new Guid("fd4fa15c-326d-4de2-bcdf-362d0b70410b")
            };

        /// <summary>
        /// Object must be a wrapper of any wrapper assembly (WrapperSystem.ITypeCast); anything else
        /// gives false.
        /// </summary>
        public bool Is([In] [MarshalAs(UnmanagedType.IUnknown)] object Object, Guid TypeCast)
        {
            WrapperSystem.ITypeCast wrapper = Object as WrapperSystem.ITypeCast;
            if (wrapper == null)
                return false;
            // Type checks run on the unwrapped library object, not the wrapper, so the answer
            // reflects the library's own interfaces.
            Type type0 = wrapper.GetOriginalObject().GetType();
            // The lookup is by interface name within this standard's namespaces, so the same-named
            // interface of SteelDesignLibrary does not make it ambiguous. An unknown Guid throws
            // from the conversion below.
            string name = ConvertGuidToWrapperNameInterface(TypeCast);
            Type type1 = Array.Find(type0.GetInterfaces(), i => i.FullName == "AS4100_98." + name || i.FullName == "ASSteelDesignLibrary." + name);
            // type1 is taken from type0's own interface list, so the assignability check that
            // follows succeeds whenever a match was found; a name implemented under neither
            // namespace yields false.
            if (type1 == null)
                return false;
            else
                return type1.IsAssignableFrom(type0);
        }

        [return: MarshalAs(UnmanagedType.IUnknown)]
        public object As([In, MarshalAs(UnmanagedType.IUnknown)] object Object, Guid TypeCast)
        {
            // Every failure becomes null. That covers a Guid not in the table, a class name not
            // found, an Object that is not a WrapperSystem.ITypeCast, and an original object that
            // no constructor of the target class accepts.
            try
            {
                // For example, the Guid at index 11 gives "IShearCapacities", so
                // WrapperASSteelDesign.CIShearCapacities is created with the original object as
                // its only constructor argument. A name that is not assembly-qualified is looked
                // up only in the calling assembly and the core library.
                return Activator.CreateInstance(Type.GetType("WrapperASSteelDesign.C" + ConvertGuidToWrapperNameInterface(TypeCast)), (Object as WrapperSystem.ITypeCast).GetOriginalObject());
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public string ConvertGuidToWrapperNameInterface(Guid guid)
        {
            // BinarySearch returns the index of an exact match, or a negative number on a miss;
            // negatives match no case and fall through to the throw.
            switch (Array.BinarySearch(guids, guid))
            {
                case 0:
                    return "IMemberDesign";
                case 1:
                    return "IBendingIntermediateResults";
                case 2:
                    return "ITaperedMemberDesign";
                case 3:
                    return "IAxialCompressionIntermediateResults";
                case 4:
                    return "IForces";
                case 5:
                    return "IShearIntermediateResults";
                case 6:
                    return "IAS4100_98Code";
                case 7:
                    return "IAxialCompressionCapacities";
                case 8:
                    return "IForce";
                case 9:
                    return "IMemberDesignCriteria";
                case 10:
                    return "IMomentAmplificationIntermediateResults";
                case 11:
                    return "IShearCapacities";
                case 12:
                    return "IMaterial";
                case 13:
                    return "ICombinedActionIntermediateResults";
                case 14:
                    return "IAxialTensionIntermediateResults";
                case 15:
                    return "IBendingCapacities";
                case 16:
                    return "IForcesResult";
                case 17:
                    return "ICombinedActionCapacities";
                case 18:
                    return "IMemberDesignCriteriaResults";
                case 19:
                    return "IConfiguration";
                case 20:
                    return "IDesignCode";
                case 21:
                    return "IAxialTensionCapacities";
                case 22:
                    return "ITaperedMemberDesignCriteria";
                case 23:
                    return "IMemberDesignResults";
            }
            throw new System.Exception("Guid doesn't exist");
        }
    }
}
