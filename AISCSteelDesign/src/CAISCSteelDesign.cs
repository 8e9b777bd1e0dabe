/*
 * COM-registered entry point of the library. Each Get call builds a new code object around a new
 * design-code object for the chosen EDesignCode, so returned objects share no state. Configuration
 * reports the assembly's major version.
 */
using System;

using System.Runtime.InteropServices;
using AISCSteelDesign.AISC360_05;
using AISCSteelDesign.AISC360_05.DesignCode;
using AISCSteelDesign.AISC341_05;
using AISCSteelDesign.AISC341_05.DesignCode;
using AISCSteelDesign.AISC360_10;
using AISCSteelDesign.AISC360_10.DesignCode;


namespace AISCSteelDesign
{
    /// <summary>
    /// Main class of the AISC design library.
    /// </summary>
    [Guid("3F1975AD-57F2-4E3F-93B3-7D5BC29025A7")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("Bentley.AISCSteelDesignLibrary.AISCSteelDesign.1")]
    public class CAISCSteelDesign : IAISCSteelDesign
    {
        private CConfiguration mConfiguration = new CConfiguration();
        public IConfiguration Configuration
        {
            get
            {
                return mConfiguration;
            }
        }

        public IAISC360_05Code Get360_05Code(EDesignCode DesignCode)
        {
            return new CAISC360_05Code(new CDesignCode360_05(DesignCode));
        }

        public IAISC341_05Code Get341_05Code(EDesignCode DesignCode)
        {
            return new CAISC341_05Code(new CDesignCode341_05(DesignCode));
        }

        public IAISC360_10Code Get360_10Code(EDesignCode DesignCode)
        {
            // The 360-10 interface is served by the same wrapper class; only the design-code
            // object differs, and the constructor accepts it as a CDesignCode360_05.
            return new CAISC360_05Code(new CDesignCode360_10(DesignCode));
        }
    }

    internal class CConfiguration : IConfiguration
    {
        public double Version
        {
            get
            {
                // Only the major part is returned, converted to double: assembly version 8.1.2
                // gives 8.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
            }

        }
    }
}
