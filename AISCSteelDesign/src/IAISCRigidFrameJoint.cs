/*
 * Describes a rigid joint with top and bottom column forces and two beam forces. The caller sets
 * these, plus the beam slopes in radians, the doubler thickness and the panel-zone deformation
 * flag. The joint then exposes panel-zone strengths, minimum thickness, beam flange forces, story
 * shear and panel-zone shears, all as read-only values.
 */
using System;
using System.Runtime.InteropServices;
using SteelCollection;

namespace AISCSteelDesign
{
    [System.Runtime.InteropServices.Guid("65E55528-57F8-4016-A72C-6A1211FFB942"),
    System.Runtime.InteropServices.ComVisible(true),
    System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAISCRigidFrameJoint
    {
        [DispId(1)]
        [ComVisible(true)]
        bool PanelZoneDeformation { get; set; }
        [DispId(2)]
        [ComVisible(true)]
        IForce TopColumnForce { get; set; }
        [DispId(3)]
        [ComVisible(true)]
        IForce Beam1Force { get; set; }
        [DispId(4)]
        [ComVisible(true)]
        IForce Beam2Force { get; set; }
        [DispId(5)]
        [ComVisible(true)]
        IForce BottomColumnForce { get; set; }
        /// <summary>
        /// The Rad suffix marks these angles as radians.
        /// </summary>
        [DispId(6)]
        [ComVisible(true)]
        double Beam1SlopeAngleRad { get; set; }
        [DispId(7)]
        [ComVisible(true)]
        double Beam2SlopeAngleRad { get; set; }
        [DispId(8)]
        [ComVisible(true)]
        double DoublerThickness { get; set; }
        /// <summary>
        /// Two separate getters, so both strengths can be read for the same joint.
        /// </summary>
        [DispId(9)]
        [ComVisible(true)]
        double PanelZoneShearStrength { get; }
        [DispId(10)]
        [ComVisible(true)]
        double PanelZoneShearStrengthWithDoubler { get; }
        [DispId(11)]
        [ComVisible(true)]
        double PanelZoneMinimumThickness { get; }
        /// <summary>
        /// Top and bottom values for each beam come first (ids 12 to 15). The combined Beam1Puf and
        /// Beam2Puf come last (ids 19 and 20).
        /// </summary>
        [DispId(12)]
        [ComVisible(true)]
        double Beam1PufTop { get; }
        [DispId(13)]
        [ComVisible(true)]
        double Beam1PufBot { get; }
        [DispId(14)]
        [ComVisible(true)]
        double Beam2PufTop { get; }
        [DispId(15)]
        [ComVisible(true)]
        double Beam2PufBot { get; }
        /// <summary>
        /// Story shear and the panel-zone shears above and below are get-only outputs.
        /// </summary>
        [DispId(16)]
        [ComVisible(true)]
        double StoryShear { get; }
        [DispId(17)]
        [ComVisible(true)]
        double PanelZoneShearTop { get; }
        [DispId(18)]
        [ComVisible(true)]
        double PanelZoneShearBot { get; }
        [DispId(19)]
        [ComVisible(true)]
        double Beam1Puf { get; }
        [DispId(20)]
        [ComVisible(true)]
        double Beam2Puf { get; }
    }
}
