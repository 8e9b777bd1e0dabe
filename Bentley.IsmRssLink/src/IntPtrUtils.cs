/*
 * Reads native memory reached through a pointer to a pointer. GetPtrToNullPtr allocates a slot
 * holding null, GetStructAt reads the i-th struct of the array the slot points to, and
 * FreeMemPtrToPtr releases that array with FreeCoTaskMem.
 */
using System;
using System.Runtime.InteropServices;

namespace Bentley.IsmRssLink
{
    internal static class IntPtrUtils
    {
        public static IntPtr DerefPtrToPtr(this IntPtr ptr)
        {
            return (IntPtr)Marshal.PtrToStructure(ptr, typeof(IntPtr));
        }

        public static T GetStructAt<T>(this IntPtr ptr, int i)
        {
            var t = default(T);
            long ptrToPtr = DerefPtrToPtr(ptr).ToInt64();
            // Element i sits at base + i * SizeOf(T); with an 8-byte struct, i = 3 is read 24
            // bytes past the array start.
            var ptr1 = new IntPtr(ptrToPtr + i * Marshal.SizeOf(t));
            return (T)Marshal.PtrToStructure(ptr1, typeof(T));
        }

        public static IntPtr GetPtrToNullPtr()
        {
            var ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
            Marshal.WriteIntPtr(ptr, IntPtr.Zero);
            return ptr;
        }

        public static void FreeMemPtrToPtr(this IntPtr ptr, int count)
        {
            var ptrToPtr = DerefPtrToPtr(ptr).ToInt64();
            // Only the array the slot points to is released here, not the slot itself.
            Marshal.FreeCoTaskMem(new IntPtr(ptrToPtr));
        }
    }
}
