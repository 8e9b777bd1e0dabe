using CSASteelDesignLibrary.CSA_S16_09.Member;

namespace CSASteelDesignLibrary.CSA_S16_09
{
	/// <summary>
	/// Designs a member to CSA S16-09.
	/// </summary>
	public interface IMemberDesign09 : SteelDesignLibrary.IMemberDesign<IMemberDesignCriteria09, IForce, IForces, IMemberDesignResults09> { }
}
