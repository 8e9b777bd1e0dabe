using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Geometry
{
	/// <summary>
	/// A generic class to cast lists from one class to another.
	/// </summary>
	/// <typeparam name="SourceType">Source type for a list</typeparam>
	/// <typeparam name="ResultType">Result type for a list</typeparam>
	public class ListCaster<SourceType, ResultType> : IList<ResultType>
	{
		//! List with source elements.
		IList<SourceType> m_sourceList;

		/// <summary>
		/// Constructor storing source list.
		/// </summary>
		/// <param name="sourceList">Source list</param>
		public ListCaster(IList<SourceType> sourceList)
		{
			// The source list is held by reference, not copied, so every change made through this
			// wrapper lands in the caller's list and changes made there show up here.
			m_sourceList = sourceList;
		}

		#region IList<ResultType> Members

		/// <summary>
		/// Returns index of given item.
		/// </summary>
		/// <param name="item">Item for which to find index</param>
		/// <returns>Index of the item</returns>
		public int IndexOf(ResultType item)
		{
			// Casting through object does a runtime reference or unboxing conversion; an item that
			// is not a SourceType throws InvalidCastException instead of returning -1.
			return m_sourceList.IndexOf((SourceType) (object) item);
		}

		/// <summary>
		/// Inserts item to the list at index specified .
		/// </summary>
		/// <param name="index">Index where to insert the item</param>
		/// <param name="item">New item</param>
		public void Insert(int index, ResultType item)
		{
			m_sourceList.Insert(index, (SourceType) (object) item);
		}

		/// <summary>
		/// Removes item from given index.
		/// </summary>
		/// <param name="index">Index where to remove the item</param>
		public void RemoveAt(int index)
		{
			m_sourceList.RemoveAt(index);
		}

		/// <summary>
		/// Indexer with get and set methods.
		/// </summary>
		/// <param name="index">Item index</param>
		/// <returns></returns>
		public ResultType this[int index]
		{
			get
			{
				// Elements are cast one at a time on each access, so a source element that is not
				// a ResultType fails only when it is read.
				return (ResultType) (object) m_sourceList[index];
			}
			set
			{
				m_sourceList[index] = (SourceType) (object) value;
			}
		}

		#endregion

		#region ICollection<ResultType> Members

		/// <summary>
		/// Adds new item to the end of the collection.
		/// </summary>
		/// <param name="item"></param>
		public void Add(ResultType item)
		{
			m_sourceList.Add((SourceType) (object) item);
		}

		/// <summary>
		/// Clears the internal collection.
		/// </summary>
		public void Clear()
		{
			m_sourceList.Clear();
		}

		/// <summary>
		/// Returns true if the collection contains given item.
		/// </summary>
		/// <param name="item">Item to find</param>
		/// <returns>True if the collection contains this item</returns>
		public bool Contains(ResultType item)
		{
			return (m_sourceList.Contains((SourceType) (object) item));
		}

		/// <summary>
		/// Copies the source list into given array.
		/// </summary>
		/// <param name="array">Target array</param>
		/// <param name="arrayIndex">Target array index</param>
		public void CopyTo(ResultType[] array, int arrayIndex)
		{
			for (int i = 0; i < m_sourceList.Count; i++)
			{
				// The array must have room for Count elements from arrayIndex on; a short array
				// throws IndexOutOfRangeException after some slots have already been written.
				array[arrayIndex + i] = (ResultType) (object) m_sourceList[i];
			}
		}

		/// <summary>
		/// Returns count of items in the source list.
		/// </summary>
		public int Count
		{
			get
			{
				return m_sourceList.Count;
			}
		}

		/// <summary>
		/// Returns true if the source list is read only.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return m_sourceList.IsReadOnly;
			}
		}

		/// <summary>
		/// Removes specified item from the source list.
		/// </summary>
		/// <param name="item">Item to remove</param>
		/// <returns>True if the item was found in the source list</returns>
		public bool Remove(ResultType item)
		{
			return m_sourceList.Remove((SourceType) (object) item);
		}

		#endregion

		#region IEnumerable<ResultType> Members

		/// <summary>
		/// Returns enumerator for the source list.
		/// </summary>
		/// <returns>Enumerator with result types</returns>
		public IEnumerator<ResultType> GetEnumerator()
		{
			// Enumerable.Cast is lazy, so a bad element throws only when the enumerator reaches
			// it, and editing the source list during enumeration follows that list's own rules.
			return m_sourceList.Cast<ResultType>().GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Returns enumerator for the source list.
		/// </summary>
		/// <returns>Enumerator</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
