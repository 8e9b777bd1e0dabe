using CSASteelDesignLibrary.CSA_S16_09.Member;

namespace CSASteelDesignLibrary.CSA_S16_09
{
	/// <summary>
	/// Creates the materials, forces and members designed according to CSA S16-09.
	/// </summary>
	public interface ICSA_S16_09Code : ICSA_S16Code<IMemberDesign09, IMemberDesignCriteria09, IForce, IForces, IMemberDesignResults09> { }
}
