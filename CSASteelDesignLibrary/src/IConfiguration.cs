/*
 * Holds the design settings: the code version, the active unit system and whether seismic design
 * is included.
 */
using UnitConversions;
using SteelDesignLibrary;

namespace CSASteelDesignLibrary
{
	public interface IConfiguration
	{
		double Version { get; }

		EUnits CurrentUnits { get; set; }

		bool IncludeSeismicDesign { get; set; }
	}
}
