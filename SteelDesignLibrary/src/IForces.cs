/*
 * Describes an indexed force collection whose Add creates an entry for a given UID and whose Clone
 * returns the same collection type FS.
 */
using System;
using MathExtensions;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    public interface IForces<F, FS> where F : IForceBase where FS : IForces<F, FS>
    {
        void Clear();
        int Count
        {
            get;
        }
        F this[int Index]
        {
            get;
        }
        F Add(int UID);
        FS Clone();
    }
}
