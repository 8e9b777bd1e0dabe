using System;
using System.Windows.Forms;

namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    /// <summary>
    /// A window known only by its handle, as the owner of the link's dialogs.
    /// </summary>
    internal class Win32Window : IWin32Window
    {
        public Win32Window(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }
    }
}
