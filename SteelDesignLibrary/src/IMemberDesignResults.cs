/*
 * Holds the outcome of a design run: integer warning codes, the governing capacities overall and
 * per force, and the force collection the results refer to.
 */
using System.Collections.Generic;
using SteelDesignLibrary.References;
namespace SteelDesignLibrary
{
    public interface IMemberDesignResults<F, FS> where F : IForceBase where FS : IForces<F, FS>
    {
        IList<int> Warnings
        {
            get;
        }
        ICapacityList Critical
        {
            get;
        }
        ICriticalCapacityPerForce CriticalPerForce
        {
            get;
        }
        FS Forces
        {
            get;
        }
    }
}
