using SteelCollection;
using System.Runtime.InteropServices;

namespace AISCSteelDesign.AISC360_05.Tapered
{
    /// <summary>
    /// Every field is settable, so values from a section calculator can be overwritten by the
    /// caller. The interface does not check consistency between them, for example rr against Ir and
    /// Area.
    /// </summary>
    [Guid("B93AE421-ECE7-4376-8DD2-CD4F7F12BCCB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITaperedMiddleSection
    {
        /// <summary>
        /// Area of the built up section
        /// </summary>
        [DispId(1)]
        double Area { get; set; }

        /// <summary>
        /// St. Venant torsional constant of the built up section
        /// </summary>
        [DispId(2)]
        double J { get; set; }

        /// <summary>
        /// Moment of inertia about the r axis
        /// </summary>
        [DispId(3)]
        double Ir { get; set; }

        /// <summary>
        /// Moment of inertia about the t axis
        /// </summary>
        [DispId(4)]
        double It { get; set; }

        /// <summary>
        /// Warping constant
        /// </summary>
        [DispId(5)]
        double Cw { get; set; }

        /// <summary>
        /// Polar radius of gyration
        /// </summary>
        [DispId(6)]
        double r0 { get; set; }

        /// <summary>
        /// Radius of gyration about the r axis
        /// </summary>
        [DispId(7)]
        double rr { get; set; }

        /// <summary>
        /// Radius of gyration about the t axis
        /// </summary>
        [DispId(8)]
        double rt { get; set; }

        /// <summary>
        /// Cross sectional constant for monosymmetric section
        /// </summary>
        [DispId(9)]
        double Y { get; set; }

        /// <summary>
        /// distance from shear center to centroid along x axis
        /// </summary>
        [DispId(10)]
        double x0 { get; set; }

        /// <summary>
        /// distance from shear center to centroid along y axis
        /// </summary>
        [DispId(11)]
        double y0 { get; set; }

        /// <summary>
        /// Elastic stress range modulus
        /// </summary>
        [DispId(12)]
        double SrrPos { get; set; }

        /// <summary>
        /// Elastic stress range modulus
        /// </summary>
        [DispId(13)]
        double SrrNeg { get; set; }

        /// <summary>
        /// depth of built up I section 
        /// </summary>
        [DispId(14)]
        double d { get; set; }
    }
}
