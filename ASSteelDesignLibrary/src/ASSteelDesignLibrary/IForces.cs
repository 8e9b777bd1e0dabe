namespace ASSteelDesignLibrary
{
    /// <summary>
    /// The forces of this standard, added per load case.
    /// </summary>
    public interface IForces : SteelDesignLibrary.IForces<IForce, IForces>
    {
    }
}
