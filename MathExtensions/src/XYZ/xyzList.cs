/*
 * A list of Ixyz points, built from an xyz array and grown by Add; its indexer and Count pass
 * straight through to the inner List.
 */
using System;
using System.Collections.Generic;

namespace MathExtensions.XYZ
{
	public class xyzList : IxyzList
	{
		private readonly List<Ixyz> mList = new List<Ixyz>();

		public Ixyz this[int index] => mList[index];

		public int Count => mList.Count;

		public xyzList(xyz[] Array)
		{
			// Adds the array's elements in order; a null array throws when foreach reads it.
			foreach (xyz item in Array)
			{
				mList.Add(item);
			}
		}

		public void Add(double x, double y, double z)
		{
			mList.Add(new xyz(x, y, z));
		}

		public void Add(double x, double y)
		{
			mList.Add(new xyz(x, y));
		}

		public void Add(Ixyz Point)
		{
			mList.Add(Point);
		}

		public List<Ixyz>.Enumerator GetEnumarator()
		{
			return mList.GetEnumerator();
		}
	}
}
