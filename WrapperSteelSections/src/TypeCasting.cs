/*
 * Lets COM clients test and change which section interface they see an object through, keyed by
 * interface Guid. ConvertGuidToWrapperNameInterface binary-searches the guids table and maps the
 * found index to an interface name. Is looks that name up among the interfaces of the library
 * object behind a wrapper. As builds a new wrapper class, named C plus that name, around the same
 * library object. Both need the argument to implement ITypeCast, which the wrapper classes provide
 * through GetOriginalObject.
 */
using System;
using System.Runtime.InteropServices;
using SteelSectionsLibrary;


namespace WrapperSteelSections
{
    [Guid("69E2D76F-5DFD-4A44-8DF0-7892A7604D71")]
    public enum ESegmentOrientation
    {
        Vertical=0,
        Horizontal=1
    }


    [Guid("E3F8D4B4-8E05-44F6-9E30-D1270198E9F8")]
    public enum ESectionType
    {
        eOpenThinWalled = 0, eClosedThinWalled = 1, eSolid = 2

    }

    /// <summary>
    /// Sections.Create2Angles relies on these values 0 and 1, because it casts this enum to the
    /// library ELegsBackToBack by number.
    /// </summary>
    [Guid("BFACDAE0-E9E0-451D-A460-C17CC271FDEB")]
    public enum ELegsBackToBack
    {
        eLLBB = 0,
        eSLBB = 1
    }

    [Guid("b5502022-731e-43c6-b5b9-2afe4dcd5100"), ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("WrapperSteelSections.TypeCasting")]
    public class TypeCasting
    {
        /// <summary>
        /// Array.BinarySearch needs this list in ascending Guid order, which it is by its leading
        /// group. The switch below matches on positions, so a new Guid must be inserted at its
        /// sorted place and every case after it renumbered.
        /// </summary>
        Guid[] guids = { new Guid("0a5fec16-ece1-497e-b7eb-3cfc73fecf81"),

                    new Guid("0d0681ed-1055-41b2-9871-a9975aa31d5f"),
                    new Guid("14068b64-f9b2-40a9-9d49-23fe32573b8a"),
                    new Guid("1c0fce1f-881b-4143-8cda-517a771c2b85"),
                    new Guid("1c28dd64-7359-4e9f-af88-2f36bfa0c5a8"),
                    new Guid("292bc06d-6fa6-42b6-95f8-15b72d4a7fe4"),
                    new Guid("2e1ae2d2-33df-479e-99d5-96d75e9bccf5"),
                    new Guid("47ad1615-d074-4a6f-bfa2-8e353b2a0e0e"),
                    new Guid("4d7fb752-e71f-4795-9f9f-a8ca2be14821"),
                    new Guid("66b60599-c827-4dac-bdea-2ae6a7e7fa83"),
                    new Guid("6d79dfd9-a94a-409b-86d7-608a799ca3c6"),
                    new Guid("6e402c71-ca4d-44e2-baf8-9f8f5234dfe8"),
                    new Guid("9d040cfd-e96d-42fb-924d-36d56d84ab9b"),
                    new Guid("9eca2d1f-e9a6-4c6a-a10b-8b9c3bc24f7a"),
                    new Guid("b1a7e96f-206a-43e0-980b-74c30f8f2f08"),
                    new Guid("b1fd0ded-04de-45e9-8c1a-ebaab5a12918"),
                    new Guid("b519b17e-d3fb-44cf-8840-76080c79717d"),
                    new Guid("cc16740d-abba-4629-aed7-a5ca10795f56"),
                    new Guid("d865132e-47a6-434f-a2e0-87b3b7f8b296"),
                    new Guid("daf1896a-2836-420a-a68a-199f44c6d264"),
                    new Guid("dc0ca2d5-23f8-4532-b90c-16175e01a0e4"),
                    new Guid("ea74ac5f-68b1-4850-9576-19c848794ef4"),
                    new Guid("f2e6577a-4e14-466e-80a6-8ffd744f1611"),
                    new Guid("fbe45d99-665b-4ec7-8fa6-02c0b9c30d31"),
                    new Guid("fe702f7c-49a7-4244-9d8e-f6c02e044601")
        };

        /// <summary>
        /// Object must implement ITypeCast; otherwise the as cast gives null and the call throws
        /// NullReferenceException. The name is looked up on the library object's type, so the
        /// answer concerns library interfaces. An unknown Guid throws from
        /// ConvertGuidToWrapperNameInterface and is not caught here.
        /// </summary>
        public bool Is([In, MarshalAs(UnmanagedType.IUnknown)] object Object, Guid TypeCast)
        {
            Type objtype = (Object as ITypeCast).GetOriginalObject().GetType();
            Type interfa = objtype.GetInterface(ConvertGuidToWrapperNameInterface(TypeCast));
            if (interfa == null) return false;
            return interfa.IsAssignableFrom(objtype);
        }

        [return: MarshalAs(UnmanagedType.IUnknown)]
        public object As([In, MarshalAs(UnmanagedType.IUnknown)] object Object, Guid TypeCast)
        {

            try
            {
                // Example: the Guid at index 19 maps to ISectionT, which gives
                // WrapperSteelSections.CISectionT. If no class of the built name exists, GetType
                // returns null and CreateInstance then throws.
                Type TypeToCreate = Type.GetType("WrapperSteelSections.C" + ConvertGuidToWrapperNameInterface(TypeCast));
                // The new wrapper is built around the same library object, so it and the old
                // wrapper read and write the same values.
                object[] parameters = { (Object as ITypeCast).GetOriginalObject() };
                // CreateInstance picks the constructor that takes the library object. If the
                // object does not implement the interface that constructor expects, no constructor
                // matches and it throws.
                return Activator.CreateInstance(TypeToCreate, parameters);
            }
            catch (Exception)
            {
                // Every failure inside the try ends here, and the caller gets null instead of an
                // error. That includes an unknown Guid, a missing wrapper class, an argument
                // without ITypeCast, or an object that fits no constructor.
                return null;
            }
        }

        public string ConvertGuidToWrapperNameInterface(Guid guid)
        {
            // BinarySearch returns the position of a listed Guid and a negative number otherwise,
            // so unknown Guids fall to the default case.
            int index = Array.BinarySearch<Guid>(guids, guid);
            switch (index)
            {
                case 0: return "ISectionZ";
                    
                case 1: return "ISectionBox" ;
                case 2: return "ISectionL";
                case 3: return "ISectionBuiltUp" ;
                case 4: return "ISectionIWeldedWithCoverPlates";
                case 5: return "ISectionBuiltUpBox";
                case 6: return "ISectionDoubleAngle";
                case 7: return "ISectionCover";
                case 8: return "ISectionIWithChannelCap";
                case 9: return "ISection";
                case 10: return "ISectionIWithCoverPlates";
                case 11: return "ISectionI";
                case 12: return "ISectionCustomSegment";
                case 13: return "ISectionBuiltUpC";
                case 14: return "ISectionRectangularBar";
                case 15: return "ISectionCH";
                case 16: return "ISectionCircularBar";
                case 17: return "ISectionBuiltUpHaunchedI";
                case 18: return "ISectionBuiltUpI";
                case 19: return "ISectionT";
                case 20: return "IPoint";
                case 21: return "ISectionCustom";
                case 22: return "ISectionC";
                case 23: return "ISectionI2C";
                case 24: return "ISectionBuiltUpProperties";
                // Is lets this exception reach its caller, while As catches it and returns null.
                default: throw new Exception("Guid doesn't exist");
            }
        }

    }
}
