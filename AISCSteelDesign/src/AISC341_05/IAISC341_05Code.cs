using SteelCollection;
using System;
using System.Runtime.InteropServices;
using AISCSteelDesign.AISC360_05;

namespace AISCSteelDesign.AISC341_05
{
    /// <summary>
    /// Encapsulates the AISC 341-05 Seismic design code implementation
    /// </summary>
    [Guid("A11FC9CC-0C45-42A8-8D8A-1ED080EA1892")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC341_05Code : IAISCCode
    {
        /// <summary>
        /// Creates a Design Member for Seismic Design using AISC 341
        /// </summary>
        /// <param name="Section">The Section.</param>
        /// <param name="Material">The Material.</param>
        /// <returns>Design Member</returns>
        /// <remarks>Created member is handled by garbage collector. Do not insert the member in your own data collection</remarks>
        [DispId(1)]
        IAISC341DesignMember CreateMember(ISteelSection Section, ISteelMaterial Material);

        /// <summary>
        /// Creates a rigid frame joint.
        /// </summary>
        /// <param name="BotColumn">The bot column.</param>
        /// <param name="TopColumn">The top column.</param>
        /// <param name="Beam1">The beam1.</param>
        /// <param name="Beam2">The beam2.</param>
        [DispId(2)]
        IAISC341RigidFrameJoint CreateJoint(IAISC341DesignMember BotColumn, IAISC341DesignMember TopColumn, IAISC341DesignMember Beam1, IAISC341DesignMember Beam2);
    }
}
