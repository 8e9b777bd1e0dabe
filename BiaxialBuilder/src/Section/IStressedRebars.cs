/*
 * Read-only indexed collection of IStressedRebar items with a Count, exposed to COM by GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Section
{
    [Guid("59558F17-D325-4a5a-AFBB-71880F9400DE")]
    public interface IStressedRebars
    {
        int Count { get; }
        IStressedRebar this[int Index] { get; }
    }
}
