namespace Bentley.IsmRssLink
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.IO;
    #endregion

    /// <summary>
    /// Provides static methods to access and manipulate the array of the most recently used pairs of 
    /// RSS and ISM models paths to store it in Windows Registry.
    /// </summary>
    /// <remarks>
    /// More recently used pairs are kept nearer to the start of the list.
    /// </remarks>
    internal static class MruList
    {
        /// <summary>
        /// Specifies the size of the MRU list.
        /// </summary>
        private const int MruListSize = 10;

        /// <summary>
        /// Specifies the prefix of the RSS path entry in the Windows Registry.
        /// </summary>
        private const string RssEntryPrefix = "RssFilePath_";

        /// <summary>
        /// Specifies the prefix of the ISM path entry in the Windows Registry.
        /// </summary>
        private const string IsmEntryPrefix = "IsmFilePath_";

        /// <summary>
        /// Contains the list of pairs of RSS and ISM files paths.
        /// </summary>
        static List<string[]> mruList;

        /// <summary>
        /// Initializes the static members of the <see cref="MruList"/> class.
        /// </summary>
        static MruList()
        {
            // The list always holds exactly MruListSize pairs, missing registry values being read
            // as empty strings; SaveMruList, FindMruItemIndex and the RemoveAt in
            // SetIsmRepositoryPath all index on that fixed size.
            mruList = new List<string[]>();
            for (int i = 0; i < MruListSize; ++i)
            {
                // Entries are named by prefix plus slot index, e.g. RssFilePath_0 through
                // RssFilePath_9, so slot 0 is the most recent pair.
                string rssEntry = SettingsRegistryImpl.GetRegistryValue(GetMruRegistryKeyName(), RssEntryPrefix + i, string.Empty);
                string ismEntry = SettingsRegistryImpl.GetRegistryValue(GetMruRegistryKeyName(), IsmEntryPrefix + i, string.Empty);
                mruList.Add(new string[] { rssEntry, ismEntry });
            }
        }

        /// <summary>
        /// Saves the <see cref="mruList"/> array into Windows registry.
        /// </summary>
        static void SaveMruList()
        {
            // Every slot is rewritten, including empty ones, so the registry mirrors the in-memory
            // order after each reordering.
            for (int i = 0; i < MruListSize; ++i)
            {
                string[] mruEntry = mruList[i];
                SettingsRegistryImpl.SetRegistryValue(GetMruRegistryKeyName(), RssEntryPrefix + i, mruEntry[0]);
                SettingsRegistryImpl.SetRegistryValue(GetMruRegistryKeyName(), IsmEntryPrefix + i, mruEntry[1]);
            }
        }

        /// <summary>
        /// Gets the name of a Windows Registry key where MRU list is located.
        /// </summary>
        /// <returns>Windows Registry key name where MRU list is located.</returns>
        static string GetMruRegistryKeyName()
        {
            return "MRU";
        }

        /// <summary>
        /// Finds the top-most Mru Item index by a given path to the RSS model.
        /// </summary>
        /// <param name="rssFilePath">A path to the RSS model file.</param>
        /// <returns>Index of the Mru Item or -1 if nothing was found.</returns>
        static int FindMruItemIndex(string rssFilePath)
        {
            for (int i = 0; i < MruListSize; ++i)
            {
                string[] mruItem = mruList[i];
                string mruRssPath = mruItem[0];
                string rssModelPath = rssFilePath;
                // Paths are normalised only when both are non-empty, because Path.GetFullPath
                // throws on an empty string; an empty search path therefore matches the first
                // empty slot.
                if ((mruRssPath != string.Empty) && (rssModelPath != string.Empty))
                {
                    mruRssPath = Path.GetFullPath(mruRssPath);
                    rssModelPath = Path.GetFullPath(rssFilePath);
                }
                
                // Comparison ignores case, matching the case-insensitive file system, so
                // "C:\A.rss" and "c:\a.rss" find the same slot.
                if (mruRssPath.Equals(rssModelPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Scanning from slot 0 returns the most recent match when a path appears
                    // twice.
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Bring the Mru item with the specified index to the start of the array.
        /// </summary>
        /// <param name="mruItemIndex">Index of the Mru item in the array to bring to the start of the array.</param>
        static void BringMruItemToTop(int mruItemIndex)
        {
            // Out-of-range indices, including -1 from a failed search, are ignored so callers need
            // not check first.
            if (mruItemIndex < 0 || mruItemIndex > mruList.Count - 1)
            {
                return;
            }

            string[] mruItem = mruList[mruItemIndex];
            // Removing then inserting keeps the count unchanged, e.g. moving slot 3 shifts slots 0
            // to 2 down by one.
            mruList.RemoveAt(mruItemIndex);
            mruList.Insert(0, mruItem);
        }

        /// <summary>
        /// Retrieves the ISM model path that is associated with a given RSS model.
        /// </summary>
        /// <param name="rssFilePath">A path to the RSS model file.</param>
        /// <returns>A path to the ISM model file that is associated with a path <paramref name="rssFilePath"/>.</returns>
        static string RetrieveMruItem(string rssFilePath)
        {
            int foundMruIndex = FindMruItemIndex(rssFilePath);
            // A match with an empty ISM path is returned as empty without reordering, so the slot
            // keeps its place.
            if (-1 != foundMruIndex)
            {
                string[] foundMruItem = mruList[foundMruIndex];

                if (string.Empty != foundMruItem[1])
                {
                    BringMruItemToTop(foundMruIndex);
                    SaveMruList();
                }

                return foundMruItem[1];
            }

            //Taking the ism path from the first Mru entry.
            //Guess that only the most recent will be actual.
            if ((mruList[0])[1] != string.Empty)
            {
                // With no match, only the directory of the newest ISM path is offered, with a
                // trailing separator so it reads as a folder and not a file.
                return Path.GetDirectoryName((mruList[0])[1]) + Path.DirectorySeparatorChar;
            }

            //if there is no MRU information at all for current RSS path.
            return string.Empty;
        }

        /// <summary>
        /// Returns a path to the ISM model that must be associated with specific RSS model.
        /// </summary>
        /// <param name="rssFilePath">A path to the RSS model.</param>
        /// <returns>A path to the ISM model associated with RSS model that is specified by the path <paramref name="rssFilePath"/>.</returns>
        /// <remarks>This method is used on RSS to ISM conversion to get the expected ISM model path fom the user.</remarks>
        public static string GetIsmRepositoryPath(string rssFilePath)
        {
            return RetrieveMruItem(rssFilePath);
        }

        /// <summary>
        /// Associates an ISM model with a specified RSS model.
        /// </summary>
        /// <param name="rssFilePath">A path to the RSS model.</param>
        /// <param name="ismRepositoryPath">A path to the ISM model.</param>
        public static void SetIsmRepositoryPath(string rssFilePath, string ismRepositoryPath)
        {
            int foundMruIndex = FindMruItemIndex(rssFilePath);
            if (-1 != foundMruIndex)
            {
                // After bringing to top the matched pair is at slot 0, so the ISM path is written
                // there and not at foundMruIndex.
                BringMruItemToTop(foundMruIndex);
                (mruList[0])[1] = ismRepositoryPath;
            }
            else
            {
                // The oldest slot is dropped before inserting so the list keeps exactly
                // MruListSize entries.
                mruList.RemoveAt(mruList.Count - 1);
                mruList.Insert(0, new string[] { rssFilePath, ismRepositoryPath });
            }

            SaveMruList();
        }
    }
}
