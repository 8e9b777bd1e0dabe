using SteelDesignLibrary;

namespace ASSteelDesignLibrary
{
    /// <summary>
    /// This class is an abstraction layer for AS design.
    /// </summary>
    public static class ASSteelDesign
    {
        /// <summary>
        /// Returns a design code for AS 4100 - 1998.
        /// </summary>
        public static AS4100_98.IAS4100_98Code Get4100_98Code()
        {
            // Each call returns a new code instance with its own references, so a prefix setting
            // on one instance does not reach another.
            return new AS4100_98.CAS4100_98Code();
        }

        /// <summary>
        /// Returns the current configuration for ASS. 
        /// </summary>
        public static IConfiguration Configuration
        {
            get
            {
                return mConfiguration;
            }
        }

        /// <summary>
        /// A single configuration is shared by the whole process. Its units live in the static
        /// Units.Current.
        /// </summary>
        private static CConfiguration mConfiguration = new CConfiguration();

    }
}
