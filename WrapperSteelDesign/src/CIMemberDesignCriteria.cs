/*
 * Wraps a library IMemberDesignCriteria for the wrapper interface and exposes only its Length,
 * which is read through to the library object on every access. GetOriginalObject hands back the
 * held library object, which TypeCasting.Is inspects and TypeCasting.As rewraps.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIMemberDesignCriteria : ITypeCast, IMemberDesignCriteria
    {
        SteelDesignLibrary.IMemberDesignCriteria mIMemberDesignCriteria;

        public CIMemberDesignCriteria(SteelDesignLibrary.IMemberDesignCriteria IMemberDesignCriteria)
        {
            mIMemberDesignCriteria = IMemberDesignCriteria;
        }
        public double Length
        {

            get { return mIMemberDesignCriteria.Length; }
        }


        [ComVisible(false)]
        public SteelDesignLibrary.IMemberDesignCriteria GetInterface()
        {
            return mIMemberDesignCriteria;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIMemberDesignCriteria;
        }

        #region InterfaceProperty
        #endregion InterfaceProperty

    }
}
