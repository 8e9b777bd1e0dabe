/*
 * Extends the base material with three arrays: t, Fy and Fu.
 */
using SteelDesignLibrary;

namespace ASSteelDesignLibrary
{
    public interface IMaterial : SteelDesignLibrary.IMaterial
    {
        double[] t { get; }
        double[] Fy { get; }
        double[] Fu { get; }
    }
}
