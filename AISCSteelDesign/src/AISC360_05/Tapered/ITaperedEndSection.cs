using SteelCollection;
using System.Runtime.InteropServices;

namespace AISCSteelDesign.AISC360_05.Tapered
{
    /// <summary>
    /// Properties of tapered ends of the built up section
    /// </summary>
    [Guid("2C96F741-6BE5-45E5-8206-946C49685CF7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITaperedEndSection
    {
        /// <summary>
        /// Elastic stress range modulus
        /// </summary>
        [DispId(1)]
        double SrrPos { get; set; }

        /// <summary>
        /// Elastic stress range modulus
        /// </summary>
        [DispId(2)]
        double SrrNeg { get; set; }

        /// <summary>
        /// depth of built up I section 
        /// </summary>
        [DispId(3)]
        double d { get; set; }
    }
}
