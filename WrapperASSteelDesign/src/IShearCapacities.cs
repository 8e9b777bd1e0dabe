/*
 * Publishes four shear capacity lists, on top of ICapacities, as a COM interface whose fixed Guid
 * identifies it to COM clients.
 */
using System;
using System.Runtime.InteropServices;
using WrapperSteelDesign;

namespace WrapperASSteelDesign
{
    [Guid("AA420058-7610-4D1C-83F3-90EE1E8E8B8B")]
    public interface IShearCapacities : ICapacities
    {
        ICapacityList PhiVvr { get; }
        ICapacityList PhiVvt { get; }
        ICapacityList PhiVvmr { get; }
        ICapacityList PhiVvmt { get; }

        /// <summary>
        /// Hidden from COM and returns the AS4100_98 counterpart.
        /// </summary>
        [ComVisible(false)]
        AS4100_98.IShearCapacities GetInterface();
    }
}
