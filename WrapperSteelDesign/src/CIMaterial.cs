/*
 * Wraps a library IMaterial for the wrapper IMaterial interface and keeps no state beyond the held
 * library object. Name is read-only, while E, Mu and G each read and write straight through.
 * Setting any of the three changes the library object at once.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIMaterial : ITypeCast, IMaterial
    {
        SteelDesignLibrary.IMaterial mIMaterial;

        public CIMaterial(SteelDesignLibrary.IMaterial IMaterial)
        {
            mIMaterial = IMaterial;
        }
        /// <summary>
        /// There is no setter here or on the interface, so the name can only change on the library
        /// side.
        /// </summary>
        public string Name
        {

            get { return mIMaterial.Name; }
        }

        #region WrappedProperty
        public double E
        {
            get { return mIMaterial.E; }
            set { mIMaterial.E = value; }
        }

        public double Mu
        {
            get { return mIMaterial.Mu; }
            set { mIMaterial.Mu = value; }
        }

        public double G
        {
            get { return mIMaterial.G; }
            set { mIMaterial.G = value; }
        }
        #endregion WrappedProperty


        [ComVisible(false)]
        public SteelDesignLibrary.IMaterial GetInterface()
        {
            return mIMaterial;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIMaterial;
        }

        #region InterfaceProperty
        #endregion InterfaceProperty

    }
}
