/*
 * Version returns only the executing assembly's major version number, as a double. CurrentUnits
 * reads and writes the static Units.Current setting.
 */
using System;
using System.Reflection;
using UnitConversions;

namespace ASSteelDesignLibrary
{
    internal class CConfiguration : IConfiguration
    {
        public double Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.Major;
            }
        }

        public EUnits CurrentUnits
        {
            get
            {
                return Units.Current;
            }
            set
            {
                Units.Current = value;
            }
        }
    }
}
