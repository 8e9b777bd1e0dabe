/*
 * Wraps a generic list of library custom segments so that code using the wrapper segment interface
 * can edit it. Every method forwards to the held list. Segment arguments are turned into library
 * objects through GetInterface, and indexed reads hand back a CISectionCustomSegment built on the
 * spot. Index rules and exceptions are those of the held list.
 */
namespace WrapperSteelSections
{
    using System;

    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class CIList_ISectionCustomSegment_ : IList_ISectionCustomSegment_
    {
        /// <summary>
        /// Set once by a constructor, either to a new List owned here or to the caller's list
        /// shared by reference.
        /// </summary>
        private readonly System.Collections.Generic.IList<SteelSectionsLibrary.ISectionCustomSegment> mAnyIListItem;

        public CIList_ISectionCustomSegment_() {
                mAnyIListItem = new System.Collections.Generic.List<SteelSectionsLibrary.ISectionCustomSegment>();
        }

        public CIList_ISectionCustomSegment_(System.Collections.Generic.IList<SteelSectionsLibrary.ISectionCustomSegment> AnyIListItem) {
                mAnyIListItem = AnyIListItem;
        }

        public  System.Collections.Generic.IList<SteelSectionsLibrary.ISectionCustomSegment> GetInterface() {
            return mAnyIListItem;
        }

        public ISectionCustomSegment this[int Index] 
        { 
            get 
            { 
                   // A null stored element is not returned as null; it is wrapped like any other
                   // element.
                   return new CISectionCustomSegment(mAnyIListItem[Index]);
            } 
            set 
            { 
                       mAnyIListItem[Index] = value.GetInterface();
            } 
        } 

        /// <summary>
        /// Item is unwrapped first, so a null Item throws a NullReferenceException here and the
        /// list is left unchanged.
        /// </summary>
        public void Insert(int Index, ISectionCustomSegment Item) {   
                      mAnyIListItem.Insert(Index, Item.GetInterface());
        } 
        public int IndexOf(ISectionCustomSegment Item) {   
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

        public void Add(ISectionCustomSegment Item) {   
                      mAnyIListItem.Add(Item.GetInterface());
        } 

        public void Clear() { 
                      mAnyIListItem.Clear();
        } 

        public bool Contains(ISectionCustomSegment Item) {   
                   return mAnyIListItem.Contains(Item.GetInterface());
        } 
        public bool Remove(ISectionCustomSegment Item) {   
                   return mAnyIListItem.Remove(Item.GetInterface());
        } 
    }
}
