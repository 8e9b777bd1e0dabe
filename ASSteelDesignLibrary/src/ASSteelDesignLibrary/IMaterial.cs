/*
 * Adds the array properties t, Fy and Fu to the shared material contract.
 */
namespace ASSteelDesignLibrary
{
    public interface IMaterial : SteelDesignLibrary.IMaterial
    {
        double[] t { get; }
        double[] Fy { get; }
        double[] Fu { get; }
    }
}
