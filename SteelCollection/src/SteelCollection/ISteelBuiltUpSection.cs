using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    /// <summary>
    /// Common base for the built-up sections; it supplies two sets of built-up properties that
    /// differ in the assumed web thickness.
    /// </summary>
    [Guid("E8B0DB64-1720-4FD1-8535-8B0B8E38682C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelBuiltUpSection : ISteelSection
    {
        /// <summary>
        /// Built up properties to be used with the formulas given in the 2010 edition of the american code of steel construction.
        /// Considers that the thickness in the web direction is the overall web thickness.
        /// Multiply Ri and A to get the built up section Ri and A. Multiply Rib to get the built up section Rib.
        /// </summary>
        [DispId(1)]
        ISectionBuiltUpProperties BuiltUpPropertiesr { get; }

        /// <summary>
        /// Built up properties to be used with the formulas given in the 2010 edition of the american code of steel construction.
        /// Considers that the thickness in the web direction is the sum of two connected plates.
        /// Multiply Ri and A to get the built up section Ri and A. Multiply Rib to get the built up section Rib.
        /// </summary>
        [DispId(2)]
        ISectionBuiltUpProperties BuiltUpPropertiest { get; }     
    } 
}
