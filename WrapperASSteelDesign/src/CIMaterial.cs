/*
 * Wraps an ASSteelDesignLibrary material so it can be used both as the AS-specific IMaterial and
 * as the general WrapperSteelDesign.IMaterial, with every member delegating to the one inner
 * material. E, Mu and G read and write straight through, and Name is read-only. The three array
 * properties t, Fy and Fu each return a new Cdouble_Array around the inner array on every read, or
 * null when the inner array is null.
 */
using ASSteelDesignLibrary;
using WrapperSteelDesign;
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    [ComVisibleAttribute(false)]
    public class CIMaterial : ITypeCast, IMaterial, WrapperSteelDesign.IMaterial
    {
        private ASSteelDesignLibrary.IMaterial mIMaterial;

        public CIMaterial(ASSteelDesignLibrary.IMaterial IMaterial)
        {
            this.mIMaterial = IMaterial;
        }

        [ComVisibleAttribute(false)]
        public ASSteelDesignLibrary.IMaterial GetInterface()
        {
            return this.mIMaterial;
        }

        public string Name
        {
            get
            {
                return this.mIMaterial.Name;

            }
        }

        public double E
        {
            get
            {
                return this.mIMaterial.E;

            }

            // Writes go to the inner material at once and no value is kept here, so a later read
            // reflects the inner object.
            set
            {
                this.mIMaterial.E = value;

            }
        }

        public double Mu
        {
            get
            {
                return this.mIMaterial.Mu;

            }

            set
            {
                this.mIMaterial.Mu = value;

            }
        }

        public double G
        {
            get
            {
                return this.mIMaterial.G;

            }

            set
            {
                this.mIMaterial.G = value;

            }
        }

        WrapperSystem.double_Array IMaterial.t
        {
            get
            {
                double[] t = mIMaterial.t;

                if (t == null)
                    return null;

                return new WrapperSystem.Cdouble_Array(t);
            }
        }

        WrapperSystem.double_Array IMaterial.Fy
        {
            get
            {
                double[] t = mIMaterial.Fy;

                if (t == null)
                    return null;

                return new WrapperSystem.Cdouble_Array(t);
            }
        }

        WrapperSystem.double_Array IMaterial.Fu
        {
            get
            {
                double[] t = mIMaterial.Fu;

                if (t == null)
                    return null;

                return new WrapperSystem.Cdouble_Array(t);
            }
        }

        /// <summary>
        /// Explicit implementation for the general interface, handing back the same inner material
        /// as the public GetInterface but typed as SteelDesignLibrary.IMaterial; this return
        /// compiles only because the inner type is assignable to that interface.
        /// </summary>
        [ComVisibleAttribute(false)]
        SteelDesignLibrary.IMaterial WrapperSteelDesign.IMaterial.GetInterface()
        {
            return mIMaterial;
        }

        [ComVisibleAttribute(false)]
        public object GetOriginalObject()
        {
            return mIMaterial;
        }
    }
}
