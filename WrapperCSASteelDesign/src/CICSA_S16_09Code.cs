/*
 * Adapts the library's design-code object to the wrapper interfaces. Each factory call forwards to
 * the wrapped library object and, when the result is not null, wraps it in the matching wrapper
 * class. Wrapper arguments are unwrapped through GetInterface before they are forwarded.
 */
using WrapperSteelDesign;
using WrapperSteelSections;

namespace WrapperCSASteelDesign
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CICSA_S16_09Code : ICSA_S16_09Code, ITypeCast
    {
        /// <summary>
        /// Set once by the constructor and never replaced. A null argument is stored as is and only
        /// fails on the first forwarded call.
        /// </summary>
        private CSASteelDesignLibrary.CSA_S16_09.ICSA_S16_09Code mICSA_S16_09Code;
        public CICSA_S16_09Code(CSASteelDesignLibrary.CSA_S16_09.ICSA_S16_09Code ICSA_S16_09Code)
        {
            mICSA_S16_09Code = ICSA_S16_09Code;
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.ICSA_S16_09Code GetInterface()
        {
            return mICSA_S16_09Code;
        }
        IMaterial ICSA_S16_09Code.CreateMaterial(string Name)
        {
            CSASteelDesignLibrary.IMaterial tmp = mICSA_S16_09Code.CreateMaterial(Name);
            return tmp == null ? null : new CIMaterial(tmp);
        }
        IForces ICSA_S16_09Code.CreateForces()
        {
            CSASteelDesignLibrary.IForces tmp = mICSA_S16_09Code.CreateForces();
            return tmp == null ? null : new CIForces(tmp);
        }
        IMemberDesign09 ICSA_S16_09Code.CreateMember(WrapperSteelSections.ISection Section, IMaterial Material, double Length)
        {
            // A null Section or Material throws NullReferenceException here, before the library is
            // called, because GetInterface is invoked on it directly.
            CSASteelDesignLibrary.CSA_S16_09.IMemberDesign09 tmp = mICSA_S16_09Code.CreateMember(Section.GetInterface(), Material.GetInterface(), Length);
            return tmp == null ? null : new CIMemberDesign09(tmp);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        {
            return mICSA_S16_09Code;
        }
    }
}
