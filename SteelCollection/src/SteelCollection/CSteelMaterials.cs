/*
 * Keeps materials in a list in insertion order and hands them out through the ISteelMaterial
 * interface.
 */
using System;
using System.Collections.Generic;

namespace SteelCollection
{
    internal class CSteelMaterials : ISteelMaterials
    {
        List<CSteelMaterial> mMaterials = new List<CSteelMaterial>();

        public CSteelMaterials()
        {
        }

        #region ISteelMaterials Members

        public void Reset()
        {
            mMaterials.Clear();
        }

        public int Count
        {
            get { return mMaterials.Count; }
        }

        /// <summary>
        /// Valid indexes run from 0 to Count - 1; the List indexer throws
        /// ArgumentOutOfRangeException for any other index.
        /// </summary>
        public ISteelMaterial this[int Index]
        {
            get { return mMaterials[Index]; }
        }

        /// <summary>
        /// Does not check for an existing name, so duplicate names can be added.
        /// </summary>
        public ISteelMaterial Add(string Name)
        {
            CSteelMaterial Result = new CSteelMaterial(Name);
            mMaterials.Add(Result);
            return Result;
        }

        /// <summary>
        /// Matching ignores case; with duplicate names the first one added wins, and no match
        /// returns null.
        /// </summary>
        public ISteelMaterial Get(string Name)
        {
            foreach (ISteelMaterial ThisMaterial in mMaterials)
            {
                if (ThisMaterial.Name.Equals(Name, StringComparison.OrdinalIgnoreCase))
                {
                    return ThisMaterial;
                }
            }
            return null;
        }
        #endregion
    }
}
