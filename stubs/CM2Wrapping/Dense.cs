// A stand-in for the outside mesher's dense containers (namespace CM2Wrapping), written from the calls in
// 032 Stresses/Mesher/CurvesMesher.cs: rows of values that are pushed, read back and cleared.
using System.Collections.Generic;

namespace CM2Wrapping
{
    /// <summary>
    /// Matrix stored row by row; each PushBack appends one row.
    /// </summary>
    public class CDense2D<T>
    {
        private readonly List<T[]> m_rows = new List<T[]>();

        public void Clear()
        {
            m_rows.Clear();
        }

        public void PushBack(T[] row)
        {
            m_rows.Add((T[])row.Clone());
        }

        public T get_Value(uint row, uint col)
        {
            return m_rows[(int)row][col];
        }

        public uint Rows()
        {
            return (uint)m_rows.Count;
        }

        public uint Cols()
        {
            return m_rows.Count == 0 ? 0U : (uint)m_rows[0].Length;
        }

        internal T[] Row(int row)
        {
            return m_rows[row];
        }

        internal void SetRows(List<T[]> rows)
        {
            m_rows.Clear();
            m_rows.AddRange(rows);
        }
    }

    /// <summary>
    /// Vector of values.
    /// </summary>
    public class CDense1D<T>
    {
        private readonly List<T> m_values = new List<T>();

        public void Clear()
        {
            m_values.Clear();
        }

        public void PushBack(T value)
        {
            m_values.Add(value);
        }

        public T get_Value(uint index)
        {
            return m_values[(int)index];
        }

        public uint Size()
        {
            return (uint)m_values.Count;
        }
    }
}
