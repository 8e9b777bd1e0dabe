using System.Runtime.InteropServices;
using SteelCollection;
using AISCSteelDesign.AISC360_05;

namespace AISCSteelDesign.AISC341_05
{
    /// <summary>
    /// Rigid frame joint for seismic design
    /// </summary>
    [Guid("DE7C0A59-94EF-47FE-BA8E-606F7A0D9DB8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC341RigidFrameJoint
    {
        /// <summary>
        /// Gets or sets the type of the frame.
        /// </summary>
        /// <value>The type of the frame.</value>
        [DispId(1)]
        EFrameType FrameType
        {
            // The joint keeps its own frame type, separate from the FrameType of the members it
            // was created from.
            get;
            set;
        }

        /// <summary>
        /// Gets the width of the panel zone.
        /// </summary>
        /// <value>The width of the panel zone.</value>
        [DispId(2)]
        double PanelZoneWidth
        {
            get;
        }

        /// <summary>
        /// Gets the depth of the panel zone.
        /// </summary>
        /// <value>The depth of the panel zone.</value>
        [DispId(3)]
        double PanelZoneDepth
        {
            get;
        }

        /// <summary>
        /// Gets the minimum individual required thickness.
        /// </summary>
        /// <value>The minimum individual required thickness.</value>
        [DispId(4)]
        double MinimumIndividualRequiredThickness
        {
            get;
        }

        /// <summary>
        /// Gets the amplification due to shear moment
        /// </summary>
        /// <value>The amplification due to shear moment.</value>
        [DispId(5)]
        double Beam1AdditionalMomentDueToShearAmplification
        {
            get;
        }

        /// <summary>
        /// Second-beam counterpart of DispId 5. The joint is created with Beam1 and Beam2, and each
        /// beam's amplification is reported on its own.
        /// </summary>
        [DispId(6)]
        double Beam2AdditionalMomentDueToShearAmplification
        {
            get;
        }

        /// <summary>
        /// Gets the column beam moment ratio.
        /// </summary>
        /// <value>The column beam moment ratio.</value>
        [DispId(7)]
        double ColumnBeamMomentRatio
        {
            // Ratio of column to beam moments at the joint. It combines the two columns and two
            // beams passed to CreateJoint.
            get;
        }

        /// <summary>
        /// Read-only outcome. The joint exposes no setter that forces continuity plates on or off.
        /// </summary>
        [DispId(8)]
        bool RequireContinuityPlates
        {
            get;
        }
    }
}
