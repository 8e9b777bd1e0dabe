using System.Runtime.InteropServices;
using SteelCollection;
using AISCSteelDesign.AISC360_05;

namespace AISCSteelDesign.AISC360_10
{
    [Guid("1B99B4C6-E9FC-4918-BCA3-353611FA19D0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC360_10Code : IAISCCode
    {
        /// <summary>
        /// Creates a Design Member for AISC Code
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
