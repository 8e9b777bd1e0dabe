using System.Runtime.InteropServices;
using SteelCollection;

namespace AISCSteelDesign.AISC360_05
{
    /// <summary>
    /// Encapsulates the AISC 360-05 design code implementation
    /// </summary>
    /// <remarks>
    /// <para>
    /// IAISC360_05Code interface exposes methods and properties to access the AISC Provisions 360-05.
    /// The SectionBuilder application exposes an instance of this interface in the corresponding property called AISC360_05.
    /// To instantiate this object in other client program, you should use the Activator and Type classes to invoke object at runtime,
    /// since this project is configured to be interoperable with the main ClassSectionCalculator through COM.
    /// </para> <para>
    /// Code is implemented in this library for general steel shapes - Compact I-sections (hot rolled, welded), channels, Tee's, Double Angle,
    /// Single Angle, Hollow structural sections, pipes, built up box sections etc. 
    /// </para> <para>
    /// Provisions are established for following limit states of failure - 
    /// </para>
    /// <list type="bullet">
    ///     <item>Tensile yielding and tensile rupture</item>
    ///     <item>Compressive buckling</item>
    ///     <item>Shear failure mode - yield, rupture or buckling</item>
    ///     <item>Torsion failure modes - yield, rupture or buckling</item>
    ///     <item>Bending - failure limit states of yield, bucking - Lateral Torsional, Flange Local Buckling, Web Local Buckling</item>
    ///     <item>Combined Axial and Bending limit states check</item>
    ///     <item>Combined Axial, Torsion and Shear search limit states check. Combined axial and bending check must also be done for capacity check</item>
    /// </list>
    /// Advanced code checks are also exposed:
    /// <list type="bullet">
    ///     <item>Maximum slenderness request and check</item>
    /// </list>
    /// </remarks>
    [Guid("C4ACF601-F348-4D8F-A976-B435F6D24412")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360_05Code : IAISCCode
    {
        /// <summary>
        /// Creates a Design Member for AISC Code.
        /// </summary>
        /// <param name="Section">The Section.</param>
        /// <param name="Material">The Material.</param>
        /// <returns>Design Member</returns>
        /// <remarks>Created member is handled by garbage collector. Do not insert the member in your own data collection</remarks>
        [DispId(1)]
        IAISC360DesignMember CreateMember(ISteelSection Section, ISteelMaterial Material);

        /// <summary>
        /// Creates a design member for design of tapered sections as per the AISC 360 provisions
        /// </summary>
        /// <param name="Section">The section.</param>
        /// <param name="Material">The material.</param>
        /// <returns>Design member</returns>
        /// <remarks>
        /// 	<para>Important restrictions on input - </para>
        /// 	<list type="bullet">
        /// 		<item>The section must be a BuiltUpI section</item><item>The web and bottom / top flanges must have same thickness</item>
        /// </list>
        /// </remarks>
        [DispId(2)]
        IAISC360DesignTaperedMember CreateTaperedMember(ISteelBuiltUpISection Section, ISteelMaterial Material);
    }
}
