/*
 * Extends the shared material contract with an array of yield strengths, an ultimate strength Fu
 * and a thickness limit.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary
{
	public interface IMaterial : SteelDesignLibrary.IMaterial
	{
		#region properties

		double ThicknessLimit { get; set; }

		double[] Fy { get; }

		double Fu { get; set; }

		#endregion
	}
}
