namespace CSASteelDesignLibrary
{
	/// <summary>
	/// The CSA load cases of a member.
	/// </summary>
	public interface IForces : SteelDesignLibrary.IForces<IForce, IForces> { }
}
