using System;

namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    //
    // Summary:
    //     Identifies flags used by ChildWindowFromPointEx method.
    [Flags]
    internal enum ChildFromPointFlags
    {
        /// <summary>
        /// Flags combine bitwise. None searches every child window, including invisible, disabled
        /// and transparent ones.
        /// </summary>
        None = 0,
        //
        // Summary:
        //     Does not search child windows that are invisible.
        CWP_SKIPINVISIBLE = 0x0001,
        //
        // Summary:
        //     Does not search child windows that are disabled.
        CWP_SKIPDISABLED = 0x0002,
        //
        // Summary:
        //     Does not search child windows that are transparent.
        CWP_SKIPTRANSPARENT= 0x0004
    }
}
