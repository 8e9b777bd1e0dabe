/*
 * Declares a COM-creatable entry point, fixed by its ProgId and Guid, that forwards to static
 * members of the library's CSASteelDesign class. Because that state is static, every instance sees
 * the same Configuration; each call wraps the library result anew and passes null through
 * unwrapped.
 */
using System.Runtime.InteropServices;
using CSASteelDesignLibrary;

namespace WrapperCSASteelDesign
{
    [ProgId("WrapperCSASteelDesign.CSASteelDesign")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("D7B615FF-5468-4273-832C-DC03E9AEDC84")]
    public class CSASteelDesign
    {
        public IConfiguration Configuration
        {
            get
            {
                CSASteelDesignLibrary.IConfiguration Configuration = CSASteelDesignLibrary.CSASteelDesign.Configuration;
                if (Configuration == null)
                    return null;
                else
                    return new CIConfiguration(Configuration);
            }
        }
        public ICSA_S16_09Code CreateCSA_S16_09Code()
        {
            CSASteelDesignLibrary.CSA_S16_09.ICSA_S16_09Code CSA_S16_09Code = CSASteelDesignLibrary.CSASteelDesign.CreateCSA_S16_09Code();
            if (CSA_S16_09Code == null)
                return null;
            else
                return new CICSA_S16_09Code(CSA_S16_09Code);
        }
    }
}
