using CSASteelDesignLibrary.CSA_S16_09;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.Members;
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace CSASteelDesignLibrary
{
    ///<summary>
    ///Provides methods for creating steel design objects,
    /// and gets the interface to configure units system and seismic design settings
    ///</summary>
    public static class CSASteelDesign
    {
        #region Fields
        /// <summary>
        /// One shared configuration for the whole process; changing it affects every code object
        /// created afterwards.
        /// </summary>
        private static CConfiguration mConfiguration = new CConfiguration();
        #endregion

        #region Public Methods
        ///<summary>
        ///Creates an instance of CCSA_S16_09Code configured as indicated.
        ///</summary>
        ///<returns>An instance of CCSA_S16_09Code</returns>
        public static ICSA_S16_09Code CreateCSA_S16_09Code()
        {
            // The seismic setting is read at creation time, so a code object keeps the setting it
            // was built with even if the configuration changes later.
            return new CCSA_S16_09Code(mConfiguration.IncludeSeismicDesign);
        }
        #endregion

        #region Properties
        ///<summary>
        /// Gets an instance of IConfiguration used to configure the CSA steel design library.
        ///</summary>
        public static IConfiguration Configuration
        {
            get { return mConfiguration; }
        }
        #endregion
    }
}
