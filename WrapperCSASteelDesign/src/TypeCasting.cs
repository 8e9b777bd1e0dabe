/*
 * Lets COM clients work with wrappers by interface GUID. Is asks whether a wrapper's library
 * object implements a given CSASteelDesignLibrary interface, and As re-wraps that library object
 * in another wrapper class. Both go through ConvertGuidToWrapperNameInterface, which
 * binary-searches the guids array and maps the index it finds to an interface name, so the array
 * order and the switch cases must match one to one. Is compares that name with the interfaces of
 * the library object's runtime type; As prefixes it with "WrapperCSASteelDesign.C" to find and
 * construct the wrapper class.
 */
using System;
using System.Runtime.InteropServices;
namespace WrapperCSASteelDesign
{
    /// <summary>
    /// The AutoDual class interface, together with the fixed Guid and ProgId, lets COM clients
    /// create TypeCasting by name and call its public methods through early or late binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("d01507a0-bc0d-4955-8909-5a0809354f9b")]
    [ProgId("WrapperCSASteelDesign.TypeCasting")]
    public class TypeCasting
    {
        /// <summary>
        /// This array must stay sorted in ascending Guid order, because Array.BinarySearch only
        /// finds entries in a sorted array; here the order follows the first hex group, so 092502b0
        /// &lt; 0d73c081 &lt; 1133aeb0 and so on. A new GUID must be inserted at its sorted place,
        /// and every switch case from that point on renumbered.
        /// </summary>
        private Guid[] guids = new[]
                                   {
                                       new Guid("092502b0-2d43-4e79-b799-d1680ab8f4e1")/*
IAxialTensionCapacities09 */, 
new Guid("0d73c081-4388-44bd-88de-285ef88bc6c5")/*
IMemberDesignCriteria09 */, 
new Guid("1133aeb0-ab5b-44d9-9f53-83c395aa82e5")/*
IMemberDesignResults09 */, 
new Guid("1a2418e1-679b-4592-a10d-def09a89e6c7")/*
IShearCapacities09 */, 
new Guid("3dd31086-980a-44bb-883e-8f15a92b7c87")/*
IMemberDesign09 */, 
new Guid("3e075d3e-93d1-45ef-ac40-f85c665e5c5a")/*
IBuiltUpMemberDesignCriteria09 */, 
new Guid("43565f27-98aa-4b93-9e1f-c2fbd8fa6383")/*
IStabilityIntermediateResults09 */, 
new Guid("46a687bc-81fd-4dc9-b940-ca100e9d5166")/*
IFlexuralCompressionClass */, 
new Guid("49485428-a067-46fd-bd9e-19f7fe370622")/*
ICompressionClass */, 
new Guid("5eb80e28-69db-4e26-9937-3e2d8a9d1202")/*
ICombinedForcesIntermediateResults09 */, 
new Guid("6839d498-7f7b-48a6-b94f-0d2297fe4b76")/*
ISeismicDesignCriteria09 */, 
new Guid("6882b87b-9120-4e1e-93ea-b9cf154a44c1")/*
IAxialCompressionClass */, 
new Guid("68eca333-cdc7-4d73-978c-089998ef2834")/*
ISeismicDesignCode09 */, 
new Guid("6b02a842-40ba-4f38-ae50-d525c93881a2")/*
IAxialCompressionCapacities09 */, 
new Guid("7a68a008-cfbd-472b-811e-999a776da0c8")/*
ISingleAngleMemberDesignCriteria09 */, 
new Guid("85d00802-883b-4432-9a0b-b11729408410")/*
IForce */, 
new Guid("85d50b21-dd50-4bcd-b8cc-3a8356970baf")/*
IBendingCapacities09 */, 
new Guid("86c3bbba-32fb-4ea5-918b-b3359c87c402")/*
IForces */, 
new Guid("882f2d3a-0f9f-44c4-97a8-a29d1ea79e07")/*
ICSA_S16_09Code */, 
new Guid("8add88f3-8047-43e2-9e01-722da1f3997c")/*
IBendingIntermediateResults09 */, 
new Guid("8d682f8c-8d83-4ad8-be84-ecd5e5419c6a")/*
ICombinedForcesCapacities09 */, 
new Guid("981cc209-0807-4a77-bc9a-2c4ae94fcf21")/*
IAxialTensionIntermediateResults09 */, 
new Guid("a1b01626-924c-4dac-bb42-856ba45537f0")/*
IDesignCode09 */, 
new Guid("a269c6d3-67e4-4599-8d9e-7a4d4fe4a737")/*
IShearIntermediateResults09 */, 
new Guid("c5681e7d-116c-482e-833f-8f36bc854dae")/*
IConfiguration */, 
new Guid("d83f3d95-47c5-412b-9d5d-85e3a0864c2f")/*
IMaterial */, 
new Guid("e765e651-2507-442b-adf9-83ee6756b72e")/*
IAxialCompressionIntermediateResults09 */, 
new Guid("fc6f0d26-e82b-4c81-bcba-892f2038076a")/*
ISeismicDesignIntermediateResults09 */
                                   };
        /// <summary>
        /// Answers whether the library object behind a wrapper implements the interface named by
        /// the GUID. An object that is no wrapper (WrapperSystem.ITypeCast) gives false, and an
        /// unknown GUID throws from the conversion.
        /// </summary>
        public bool Is([MarshalAs(UnmanagedType.IUnknown)] [In] object Object, Guid TypeCast)
        {
            // as gives null both for a null argument and for any object that does not implement
            // WrapperSystem.ITypeCast, so both cases return false rather than throw.
            var wrapper = Object as WrapperSystem.ITypeCast;
            if (wrapper == null) return false;
            // GetType gives the library object's runtime class, whose GetInterfaces lists every
            // interface it implements, inherited ones included.
            var originalType = wrapper.GetOriginalObject().GetType();

            // The library interface has the same simple name as the wrapper interface; it is looked
            // up within CSASteelDesignLibrary, so a same-named interface of SteelDesignLibrary (as
            // CMaterial's IMaterial) does not make the lookup ambiguous.
            string name = ConvertGuidToWrapperNameInterface(TypeCast);
            Type isType = Array.Find(originalType.GetInterfaces(), i => i.Name == name && i.Namespace.StartsWith("CSASteelDesignLibrary"));

            // This is reached when no interface with that name sits in a CSASteelDesignLibrary
            // namespace. For example, asking with the IShearCapacities09 GUID about a wrapped
            // stability-results object returns false here.
            if (isType == null) return false;
            // Array.Find returned an interface of originalType, so this check only fails if the
            // lookup returns something odd.
            return isType.IsAssignableFrom(originalType);
        }

        /// <summary>
        /// Returns null on any failure instead of throwing. An unknown GUID, an argument that is
        /// not a WrapperSystem.ITypeCast (the as gives null and the call throws), a class name
        /// Type.GetType cannot find, or a library object the constructor does not accept all end in
        /// the catch.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public object As([MarshalAs(UnmanagedType.IUnknown)] [In] object Object, Guid TypeCast)
        {
            try
            {
                // Example: GUID 1a2418e1-… is at index 3, which gives IShearCapacities09, so the
                // type looked up is WrapperCSASteelDesign.CIShearCapacities09. Without an assembly
                // name, Type.GetType searches only the calling assembly and mscorlib, so the
                // wrapper class must live in this assembly.
                Type asType = Type.GetType("WrapperCSASteelDesign.C" +
                                           ConvertGuidToWrapperNameInterface(TypeCast));
                // Unlike Is, As checks no interface; the library object is passed on as it is, and
                // the constructor's parameter type decides whether it fits.
                var arg = (Object as WrapperSystem.ITypeCast).GetOriginalObject();
                // Activator picks a public constructor whose single parameter accepts arg. The
                // wrappers above each have exactly one constructor, taking their library
                // interface.
                return Activator.CreateInstance(asType, new[] { arg });
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This method is public, so COM clients can also translate a GUID themselves. The result
        /// is the simple interface name without a namespace, which Is matches against library
        /// interface names and As turns into a class name.
        /// </summary>
        public string ConvertGuidToWrapperNameInterface(Guid guid)
        {
            // BinarySearch returns the index when the GUID is found and a negative number
            // otherwise, so only 0 to 27 reach a named case and a negative result falls to
            // default.
            switch (Array.BinarySearch(guids, guid))
            {
                case 0:
                    return "IAxialTensionCapacities09";
                case 1:
                    return "IMemberDesignCriteria09";
                case 2:
                    return "IMemberDesignResults09";
                case 3:
                    return "IShearCapacities09";
                case 4:
                    return "IMemberDesign09";
                case 5:
                    return "IBuiltUpMemberDesignCriteria09";
                case 6:
                    return "IStabilityIntermediateResults09";
                case 7:
                    return "IFlexuralCompressionClass";
                case 8:
                    return "ICompressionClass";
                case 9:
                    return "ICombinedForcesIntermediateResults09";
                case 10:
                    return "ISeismicDesignCriteria09";
                case 11:
                    return "IAxialCompressionClass";
                case 12:
                    return "ISeismicDesignCode09";
                case 13:
                    return "IAxialCompressionCapacities09";
                case 14:
                    return "ISingleAngleMemberDesignCriteria09";
                case 15:
                    return "IForce";
                case 16:
                    return "IBendingCapacities09";
                case 17:
                    return "IForces";
                case 18:
                    return "ICSA_S16_09Code";
                case 19:
                    return "IBendingIntermediateResults09";
                case 20:
                    return "ICombinedForcesCapacities09";
                case 21:
                    return "IAxialTensionIntermediateResults09";
                case 22:
                    return "IDesignCode09";
                case 23:
                    return "IShearIntermediateResults09";
                case 24:
                    return "IConfiguration";
                case 25:
                    return "IMaterial";
                case 26:
                    return "IAxialCompressionIntermediateResults09";
                case 27:
                    return "ISeismicDesignIntermediateResults09";
                default:
                    throw new Exception("Guid doesn't exist");
            }
        }
    }
}
