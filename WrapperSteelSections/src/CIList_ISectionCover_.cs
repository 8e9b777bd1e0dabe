/*
 * Presents a list of library section covers through the wrapper's cover-list interface,
 * translating at each boundary. Arguments are unwrapped with GetInterface before they reach the
 * list, and elements read by index come back inside a new CISectionCover. Count, IsReadOnly, Clear
 * and RemoveAt pass straight through to the held list.
 */
namespace WrapperSteelSections
{
    using System;

    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class CIList_ISectionCover_ : IList_ISectionCover_
    {
        private readonly System.Collections.Generic.IList<SteelSectionsLibrary.ISectionCover> mAnyIListItem;

        /// <summary>
        /// Starts with an empty, writable List, so IsReadOnly reports false.
        /// </summary>
        public CIList_ISectionCover_() {
                mAnyIListItem = new System.Collections.Generic.List<SteelSectionsLibrary.ISectionCover>();
        }

        /// <summary>
        /// Keeps the given list by reference and copies nothing. Whether a mutating call is
        /// accepted or refused is left to that list, and IsReadOnly reports its answer.
        /// </summary>
        public CIList_ISectionCover_(System.Collections.Generic.IList<SteelSectionsLibrary.ISectionCover> AnyIListItem) {
                mAnyIListItem = AnyIListItem;
        }

        public  System.Collections.Generic.IList<SteelSectionsLibrary.ISectionCover> GetInterface() {
            return mAnyIListItem;
        }

        public ISectionCover this[int Index] 
        { 
            get 
            { 
                   // Builds a new wrapper on every read, so keep the result if identity between
                   // reads matters.
                   return new CISectionCover(mAnyIListItem[Index]);
            } 
            set 
            { 
                       mAnyIListItem[Index] = value.GetInterface();
            } 
        } 

        public void Insert(int Index, ISectionCover Item) {   
                      mAnyIListItem.Insert(Index, Item.GetInterface());
        } 
        public int IndexOf(ISectionCover Item) {   
                   return mAnyIListItem.IndexOf(Item.GetInterface());
        } 
        public void RemoveAt(int Index) { 
                      mAnyIListItem.RemoveAt(Index);
        } 

        public int Count { 
            get {
                   return mAnyIListItem.Count;
            }
        }

        public bool IsReadOnly { 
            get {
                   return mAnyIListItem.IsReadOnly;
            }
        }

        public void Add(ISectionCover Item) {   
                      mAnyIListItem.Add(Item.GetInterface());
        } 

        public void Clear() { 
                      mAnyIListItem.Clear();
        } 

        public bool Contains(ISectionCover Item) {   
                   return mAnyIListItem.Contains(Item.GetInterface());
        } 
        /// <summary>
        /// Returns the held list's result, which is false when no stored cover equals the unwrapped
        /// argument.
        /// </summary>
        public bool Remove(ISectionCover Item) {   
                   return mAnyIListItem.Remove(Item.GetInterface());
        } 
    }
}
