/*
 * Keeps a process-wide sorted set of integer warning codes, ignoring repeats, and copies them in
 * ascending order into a caller's list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace SteelDesignLibrary
{
    internal static class WarningList
    {
        /// <summary>
        /// Static, so every caller shares one list until Clear is called; only the keys carry
        /// meaning, each stored with a value of 0.
        /// </summary>
        private static SortedList<int, byte> mList = new SortedList<int, byte>();
        public static void Add(int Warning)
        {
            if (mList.ContainsKey(Warning))
            {
                return;
            }
            mList.Add(Warning, 0);
        }
        public static void Clear()
        {
            mList.Clear();
        }
        public static void CopyUniqueWarningsTo(IList<int> Target)
        {
            // Clears the target first so it holds only the current codes; adding 7, 3 and 7 yields
            // 3 and 7.
            Target.Clear();
            IList<int> Keys = mList.Keys;
            int k;
            k = Keys.Count;
            for (int i = 0; i < k; i++)
            {
                Target.Add(Keys[i]);
            }
        }

    }
}
