namespace CSASteelDesignLibrary
{
	/// <summary>
	/// A container of forces acting on a steel member
	/// </summary>
	internal class CForces : SteelDesignLibrary.CForces<CForce, IForce, IForces>, IForces
	{

	}
}
