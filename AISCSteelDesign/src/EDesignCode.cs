/*
 * Chooses ASD or LRFD.
 */
using System;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    [System.Runtime.InteropServices.Guid("FD5E50FE-8D86-47c2-BEF0-A88660E36247")]
    public enum EDesignCode
    {
        eAISC_ASD,
        eAISC_LRFD,
        /// <summary>
        /// Alias with the same value as eAISC_ASD, so a switch cannot have case labels for both.
        /// </summary>
        eASD = eAISC_ASD
    }
}
