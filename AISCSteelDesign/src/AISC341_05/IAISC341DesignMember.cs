using SteelCollection;
using System.Runtime.InteropServices;
using AISCSteelDesign.AISC360_05;
using AISCSteelDesign.AISC360_05.Tapered;

namespace AISCSteelDesign.AISC341_05
{
    /// <summary>
    /// Wrapper for Design Member for Seismic Provisions 2005
    /// </summary>
    [Guid("7700C056-A53E-46E2-B104-BCA71096D7EF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAISC341DesignMember : IAISCDesignMember
    {
        /// <summary>
        /// Section Classification implementation
        /// </summary>
        /// <value>The section classification.</value>
        [DispId(1)]
        IAISC341SectionClassification SectionClassification
        {
            // Returns the seismic classification type. It derives from
            // IAISC360SectionClassification, so compression and flexure values stay available next
            // to GetSeismicValues.
            get;
        }

        /// <summary>
        /// Member Capacities implementation
        /// </summary>
        /// <value>The capacities.</value>
        [DispId(2)]
        IAISC341MemberCapacities Capacities
        {
            // Returns the seismic capacities type, which adds the seismic-material flag and
            // seismic intermediate results on top of IAISCMemberCapacities.
            get;
        }

        /// <summary>
        /// Gets or sets the RBS a.
        /// </summary>
        /// <value>The RBS a.</value>
        [DispId(3)]
        double RBSa { get; set; }

        /// <summary>
        /// Gets or sets the RBS b.
        /// </summary>
        /// <value>The RBS b.</value>
        [DispId(4)]
        double RBSb
        {
            // RBSb has the same get/set shape as RBSa and RBSc. The intermediate results report a
            // separate CheckRBSb flag for it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the RBS c.
        /// </summary>
        /// <value>The RBS c.</value>
        [DispId(5)]
        double RBSc
        {
            get;
            set;
        }
        /// <summary>
        /// Frame type (special or intermediate moment frame)
        /// </summary>
        /// <value>The type of the frame.</value>
        [DispId(6)]
        EFrameType FrameType
        {
            // This member's frame type is independent of IAISC341RigidFrameJoint.FrameType.
            // Setting one does not set the other through these interfaces.
            get;
            set;
        }

        /// <summary>
        /// Returns the seismic results type. It extends IAISC360MemberDesignResults, so every
        /// general strength ratio is also available alongside the seismic-only ratios.
        /// </summary>
        [DispId(7)]
        IAISC341MemberDesignResults Design(IAISCDesignForces Forces, IReportLog ReportLog);


        /// <summary>
        /// Write-only property, so COM clients can assign the gravity force at the hinge but cannot
        /// read it back. A caller that needs the value later must keep its own copy.
        /// </summary>
        [DispId(8)]
        IAISCDesignForce GravityForceAtHinge { set; }




        /// <summary>
        /// DispIds on this dual interface are fixed numbers that late-bound COM clients call by.
        /// Renumbering or reusing 9, 10 or 11 breaks existing scripts even if the names stay the
        /// same.
        /// </summary>
        [DispId(9)]
        double DistanceToPlasticHinge
        {
            get;
            set;
            
        }

        /// <summary>
        /// Pairs with DistanceToPlasticHinge. Both are plain get/set lengths that the interface
        /// does not range-check.
        /// </summary>
        [DispId(10)]
        double DistanceFromSupportFaceToSupportAxis
        {
            get;
            set;
        }

        /// <summary>
        /// Write-only, like GravityForceAtHinge: the gravity force at the support can be assigned
        /// but never read back through this interface.
        /// </summary>
        [DispId(11)]
        IAISCDesignForce GravityForceAtSupport { set; }


    }
}
