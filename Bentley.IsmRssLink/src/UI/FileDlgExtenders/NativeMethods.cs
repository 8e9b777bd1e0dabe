using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Bentley.IsmRssLink.UI.FileDlgExtenders
{
    /// <summary>
    /// The window calls of the link: registered window messages, sending a message to a window and
    /// testing a handle. Written over WinForms, so they reach the windows of this process on any
    /// platform; a host registers the same message names here to receive the link's messages.
    /// </summary>
    public static class NativeMethods
    {
        private static readonly Dictionary<string, uint> s_RegisteredMessages = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase);

        private static readonly MethodInfo s_WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(Message).MakeByRefType() }, null);

        /// <summary>
        /// Returns the message id of a name: the same id for the same name, from 0xC000 upwards.
        /// </summary>
        public static uint RegisterWindowMessage(string lpString)
        {
            lock (s_RegisteredMessages)
            {
                uint id;
                if (!s_RegisteredMessages.TryGetValue(lpString, out id))
                {
                    id = (uint)(0xC000 + s_RegisteredMessages.Count);
                    s_RegisteredMessages.Add(lpString, id);
                }
                return id;
            }
        }

        /// <summary>
        /// Delivers a message to the window procedure of the window with this handle, on the window's
        /// own thread, and returns its result; a handle that is no window gives zero.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            var control = hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
            if (control == null || control.IsDisposed)
                return IntPtr.Zero;
            Func<IntPtr> deliver = () =>
            {
                var args = new object[] { Message.Create(hWnd, msg, wParam, lParam) };
                s_WndProc.Invoke(control, args);
                return ((Message)args[0]).Result;
            };
            return control.InvokeRequired ? (IntPtr)control.Invoke(deliver) : deliver();
        }

        /// <summary>
        /// True when the handle belongs to a live window.
        /// </summary>
        public static bool IsWindow(IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
                return false;
            var control = Control.FromHandle(hWnd);
            return control != null && !control.IsDisposed;
        }
    }
}
