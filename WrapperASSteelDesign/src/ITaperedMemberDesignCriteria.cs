/*
 * Extends the general member design criteria with six tapered-member values that COM clients can
 * both read and set.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    [Guid("F56541E3-30DD-439D-8E13-E40BBA7A836E")]
    public interface ITaperedMemberDesignCriteria : IMemberDesignCriteria
    {
        double dmTopFlange { get; set; }
        double dmBotFlange { get; set; }
        double TanAlpha { get; set; }
        double Theta { get; set; }
        double MinimumTaperedSectionArea { get; set; }
        double MinimumTaperedSectionMomentOfInertia { get; set; }

        /// <summary>
        /// Not exposed to COM and returns the AS4100_98 criteria interface.
        /// </summary>
        [ComVisible(false)]
        AS4100_98.ITaperedMemberDesignCriteria GetInterface();
    }
}
