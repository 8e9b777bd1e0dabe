/*
 * Adapts the library configuration object to the wrapper IConfiguration interface. The version
 * read and the units get and set are forwarded straight to the object passed to the constructor,
 * and that object is exposed through the ITypeCast members.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    [ComVisible(false)]
    public class CIConfiguration : ITypeCast<ASSteelDesignLibrary.IConfiguration>, IConfiguration
    {
        private ASSteelDesignLibrary.IConfiguration mIConfiguration;

        public CIConfiguration(ASSteelDesignLibrary.IConfiguration IConfiguration)
        {
            mIConfiguration = IConfiguration;
        }

        #region IConfiguration Members
        public double Version
        {
            get { return mIConfiguration.Version; }
        }
        /// <summary>
        /// Both sides use the same UnitConversions.EUnits type, so the value passes through with no
        /// cast. A set is forwarded to the library object and nothing is stored here.
        /// </summary>
        UnitConversions.EUnits IConfiguration.CurrentUnits
        {
            get
            {
                return mIConfiguration.CurrentUnits;
            }
            set
            {
                mIConfiguration.CurrentUnits = value;
            }
        }
        #endregion
        #region ITypeCast Members
        [ComVisible(false)]
        public ASSteelDesignLibrary.IConfiguration GetInterface()
        {
            // Returns the same reference as GetOriginalObject, but with its library interface
            // type.
            return this.mIConfiguration;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return this.mIConfiguration;
        }
        #endregion
    }
}
