/*
 * Lets COM clients test and convert between the wrapper interfaces of one library object, naming
 * the target by the Guid on its wrapper interface. ConvertGuidToWrapperNameInterface maps that
 * Guid to an interface name through a sorted table. Is then looks for a SteelDesignLibrary
 * interface of that name on the wrapped original object. As builds a new CI wrapper of that name
 * around the same original object.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("b5954415-e3de-41cc-85ff-a28b544dd5e0"), ClassInterface(ClassInterfaceType.AutoDual), ProgId("WrapperSteelDesign.TypeCasting")]
    public class TypeCasting
    {
        /// <summary>
        /// Object must be a wrapper of any wrapper assembly (WrapperSystem.ITypeCast); anything else
        /// gives false.
        /// </summary>
        public bool Is(
            [MarshalAs(UnmanagedType.IUnknown), In]
            object Object,
            Guid TypeCast)
        {
            var wrapper = Object as WrapperSystem.ITypeCast;
            if (wrapper == null)
            {
                return false;
            }
            // The test runs on the original library object, not on the wrapper. For example, a
            // CICapacity passed with the IIntermediateResult Guid gives true, because the library
            // ICapacity converts to the library IIntermediateResult.
            var originalType = wrapper.GetOriginalObject().GetType();
            // An unknown Guid throws here, from ConvertGuidToWrapperNameInterface, instead of
            // returning false.
            Type implementedInterface = FindLibraryInterface(originalType, this.ConvertGuidToWrapperNameInterface(TypeCast));
            if (implementedInterface == null)
            {
                return false;
            }
            return implementedInterface.IsAssignableFrom(originalType);

        }

        /// <summary>
        /// The interface of that simple name in SteelDesignLibrary (or its References namespace): a design
        /// code's class may also implement its own interface of the same simple name.
        /// </summary>
        static Type FindLibraryInterface(Type originalType, string name)
        {
            return Array.Find(originalType.GetInterfaces(), i => i.FullName == "SteelDesignLibrary." + name || i.FullName == "SteelDesignLibrary.References." + name);
        }

        /// <summary>
        /// BinarySearch needs this array to stay in ascending Guid order, and each position is a
        /// case number in ConvertGuidToWrapperNameInterface, so inserting a Guid means renumbering
        /// every later case. Each entry equals the Guid attribute of the interface named for its
        /// index.
        /// </summary>
        Guid[] guids = new Guid[]
            {
                new Guid("2656bd1e-e6b0-424f-93bc-3f91aad26ea1"),
                new Guid("2e24517b-81ef-44b3-8e6b-a2abe503c13f"),
                new Guid("37006c4b-ad70-4972-b28a-3408259567dc"),
                new Guid("3d7a2df9-acd0-4441-9e6f-58728ad37608"),
                new Guid("3eb58ffa-fa6c-4d2c-aa95-9dafbca600f1"),
                new Guid("54051845-ebe1-4132-af1c-c6f68a54326d"),
                new Guid("6cfff01b-c6e8-4878-ab83-89a9a36297d8"),
                new Guid("9c6c7a94-30f5-4afe-b23f-c6ec13aa30d7"),
                new Guid("aa0eb46d-1253-4757-856d-28808ddaa7d2"),
                new Guid("ac5eb165-2169-4099-a2b7-a48310b43645"),
                new Guid("b7c4df99-c473-4bae-aeff-cca82b2f4a6a"),
                new Guid("bb5b68a7-c962-48a7-abaa-3ef50e30c289"),
                new Guid("d47fde4d-4b2d-491a-b827-370bac93baea"),
                new Guid("e0b39f42-888b-41c3-9402-3b9a92fb5611"),
                new Guid("fdf4294a-636d-4a78-a14f-f9d52bac0696")
                };

        public string ConvertGuidToWrapperNameInterface(Guid guid)
        {
            // BinarySearch returns the index of an exact match and a negative number otherwise, so
            // any unlisted Guid reaches default; for example, bb5b68a7-c962-48a7-abaa-3ef50e30c289
            // sits at index 11 and yields ICapacityList.
            switch (Array.BinarySearch(this.guids, guid))
            {
                case 0:
                    return "ICapacity";

                case 1:
                    return "IReference";

                case 2:
                    return "ICriticalCapacityPerForce";

                case 3:
                    return "IReferenceList";

                case 4:
                    return "IReferenceRetriever";

                case 5:
                    return "IForceBase";

                case 6:
                    return "IIntermediateResultList";

                case 7:
                    return "IIntermediateResult";

                case 8:
                    return "IResult";

                case 9:
                    return "IMaterial";

                case 10:
                    return "ICapacities";

                case 11:
                    return "ICapacityList";

                case 12:
                    return "IMemberDesignCriteria";

                case 13:
                    return "IReferenceConversor";

                case 14:
                    return "IReferences";

                default:
                    throw new System.Exception("Guid doesn't exist");
            }
        }

        [return: MarshalAs(UnmanagedType.IUnknown)]
        public object As(
            [MarshalAs(UnmanagedType.IUnknown), In]
            object Object,
            Guid TypeCast)
        {
            try
            {
                // A C prefix turns ICapacityList into WrapperSteelDesign.CICapacityList, a class
                // this assembly defines, as it does for every name in the switch. The new
                // wrapper's constructor receives the original library object, not the incoming
                // wrapper.
                return Activator.CreateInstance(Type.GetType("WrapperSteelDesign.C" + this.ConvertGuidToWrapperNameInterface(TypeCast)), (Object as WrapperSystem.ITypeCast).GetOriginalObject());
            }
            catch (Exception)
            {
                // An unknown Guid, an Object that is not a WrapperSystem.ITypeCast, or an original
                // object with no matching constructor all end here as null.
                return null;
            }
        }
    }
}
