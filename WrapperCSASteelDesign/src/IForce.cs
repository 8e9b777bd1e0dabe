using System;
using System.Runtime.InteropServices;
using WrapperSystem;
using CSASteelDesignLibrary;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface with the forces in design code specific properties of a force object
    /// </summary>
    [Guid("85D00802-883B-4432-9A0B-B11729408410")]
    public interface IForce : IForceBase
    {
        /// <summary>
        /// Force-type tag stored with each force.
        /// </summary>
        EForceType LoadType { get; set; }
        /// <summary>
        /// Largest absolute value of the moment in a segment.
        /// </summary>
        double Ma { get; set; }
        /// <summary>
        /// Absolute value of the moment at quarter-point of the segment.
        /// </summary>
        double Mb { get; set; }
        /// <summary>
        /// Absolute value of the moment at centreهpoint of the segment.
        /// </summary>
        double Mc { get; set; }
        /// <summary>
        /// Maximum absolute value of the moment in a segment.
        /// </summary>
        double Mmax { get; set; }
        /// <summary>
        /// End moments for each axis, used to compute k and omega1.
        /// </summary>
        double M1r { get; set; }
        double M2r { get; set; }
        double M1t { get; set; }
        double M2t { get; set; }
        /// <summary>
        /// Transverse load kind for each axis, which Omega1 takes as input.
        /// </summary>
        ETransverseLoad TransverseLoadr { get; set; }
        ETransverseLoad TransverseLoadt { get; set; }
        /// <summary>
        /// Moment pairs and sway inputs for each axis, which feed U2 and AmplifiedDesignMoment.
        /// </summary>
        double Mfgr { get; set; }
        double Mftr { get; set; }
        double Mfgt { get; set; }
        double Mftt { get; set; }
        double SumCf { get; set; }
        double SumVfr { get; set; }
        double SumVft { get; set; }
        double Deltafr { get; set; }
        double Deltaft { get; set; }
        /// <summary>
        /// Read-only values derived from the moments set above. They are nullable, so they may have
        /// no value.
        /// </summary>
        INullableDouble omega2 { get; }
        INullableDouble omega3 { get; }
        INullableDouble omega1r { get; }
        INullableDouble omega1t { get; }
        /// <summary>
        /// Read-only; set by the code from the stored moments.
        /// </summary>
        bool IsSingleCurvature { get; }
        INullableDouble Mserr { get; }
        INullableDouble Msert { get; }

        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        new CSASteelDesignLibrary.IForce GetInterface();
    }
    #endregion
}
