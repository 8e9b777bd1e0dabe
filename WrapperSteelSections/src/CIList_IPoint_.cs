/*
 * Adapts a generic list of library point objects to the wrapper's point-list interface. Callers
 * add, read and remove wrapper points, while the storage holds only library objects. Each write
 * unwraps its argument through GetInterface, and each read wraps the stored element in a fresh
 * CIPoint.
 */
namespace WrapperSteelSections
{
    using System;

    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class CIList_IPoint_ : IList_IPoint_
    {
        /// <summary>
        /// Shared, not copied. With the second constructor, changes made here show in the caller's
        /// list, and changes made there show here.
        /// </summary>
        private readonly System.Collections.Generic.IList<SteelSectionsLibrary.IPoint> mAnyIListItem;

        public CIList_IPoint_() {
                mAnyIListItem = new System.Collections.Generic.List<SteelSectionsLibrary.IPoint>();
        }

        public CIList_IPoint_(System.Collections.Generic.IList<SteelSectionsLibrary.IPoint> AnyIListItem) {
                mAnyIListItem = AnyIListItem;
        }

        public  System.Collections.Generic.IList<SteelSectionsLibrary.IPoint> GetInterface() {
            return mAnyIListItem;
        }

        /// <summary>
        /// Each get builds a new CIPoint, so two reads of one slot give different wrappers over the
        /// same library point.
        /// </summary>
        public IPoint this[int Index] 
        { 
            get 
            { 
                   return new CIPoint(mAnyIListItem[Index]);
            } 
            set 
            { 
                       mAnyIListItem[Index] = value.GetInterface();
            } 
        } 

        public void Insert(int Index, IPoint Item) {   
                      mAnyIListItem.Insert(Index, Item.GetInterface());
        } 
        /// <summary>
        /// The search compares unwrapped library objects using the held list's own equality, so any
        /// wrapper of a stored point finds it. A null Item throws a NullReferenceException before
        /// the search starts.
        /// </summary>
        public int IndexOf(IPoint Item) {   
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

        public void Add(IPoint Item) {   
                      mAnyIListItem.Add(Item.GetInterface());
        } 

        public void Clear() { 
                      mAnyIListItem.Clear();
        } 

        public bool Contains(IPoint Item) {   
                   return mAnyIListItem.Contains(Item.GetInterface());
        } 
        public bool Remove(IPoint Item) {   
                   return mAnyIListItem.Remove(Item.GetInterface());
        } 
    }
}
