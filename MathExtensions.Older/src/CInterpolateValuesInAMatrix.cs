/*
 * Interpolates values in a two-way table whose keys sit in the table itself. Row 0 from index 1
 * holds ascending column keys, column 0 from index 1 holds ascending row keys, and the data sits
 * at [i ≥ 1, j ≥ 1]. InterpolateFromATable finds the two rows whose keys bracket the row value. It
 * asks InterpolateFromARow for the value at the column key in each of those rows, then
 * interpolates between the two results along the row keys. Keys beyond either end clamp to the
 * edge row or column; nothing is extrapolated.
 */
namespace MathExtensions
{
    internal class CInterpolateValuesInAMatrix
    {
        /// <summary>
        /// Held by reference, not copied, so later changes to the caller's array show through; cell
        /// [0,0] is never read.
        /// </summary>
        private double[,] mMatrix;

        private bool IsBetweenColumnValues(double ColumnValue, int j)
        {
            return (MathEx.IsGreaterThan(ColumnValue, mMatrix[0, j]) &&
                    MathEx.IsLessThan(ColumnValue, mMatrix[0, j+1]));
        }

        private bool IsGreaterThanTheLastColumnValue(double ColumnValue)
        {
            return MathEx.IsGreaterOrEqualThan(ColumnValue, mMatrix[0, mMatrix.GetLength(1) - 1]);
        }

        private bool IsLessThanTheFirstColumnValue(double ColumnValue)
        {
            // The first key is at index 1, because index 0 of row 0 is the corner cell, not a key.
            return MathEx.IsLessOrEqualThan(ColumnValue, mMatrix[0, 1]);
        }

        private bool IsBetweenRowValues(double RowValue, int i)
        {
            return (MathEx.IsGreaterThan(RowValue, mMatrix[i, 0]) &&
                    MathEx.IsLessThan(RowValue, mMatrix[i + 1, 0]));
        }

        private bool IsGreaterThanTheLastRowValue(double RowValue)
        {
            // This test is strict, unlike the column side's >=; a row value equal to the last key
            // reaches the loop's equality branch instead, which picks the same row.
            return MathEx.IsGreaterThan(RowValue, mMatrix[mMatrix.GetLength(0) - 1, 0]);
        }

        private bool IsLessThanTheFirstRowValue(double RowValue)
        {
            return MathEx.IsLessOrEqualThan(RowValue, mMatrix[1, 0]);
        }

        public CInterpolateValuesInAMatrix(double[,] Matrix)
        {
            mMatrix = Matrix;
        }

        public double Value(int Row, int Column)
        {
            return mMatrix[Row, Column];
        }

        public double InterpolateFromARow(int Row, double Value)
        {
            if (IsLessThanTheFirstColumnValue(Value))
            {
                return mMatrix[Row, 1];
            }
            if (IsGreaterThanTheLastColumnValue(Value))
            {
                return mMatrix[Row, mMatrix.GetLength(1) - 1];
            }

            // Stays 0.0 only if the loop finds neither an equal key nor a bracketing pair.
            double Result = 0.0;
            // Example: with column keys 10, 20, 30 at [0,1..3] and Value 15, i = 1 is not equal
            // but brackets 10..20. The result then interpolates between mMatrix[Row,1] and
            // mMatrix[Row,2].
            for (int i = 1; i < mMatrix.GetLength(1); i++)
            {
                if (MathEx.IsEqual(Value, mMatrix[0, i]))
                {
                    Result = mMatrix[Row, i];
                    break;
                }
                else if (IsBetweenColumnValues(Value, i))
                {
                    Result = MathEx.Interpolate(Value,
                                        mMatrix[0, i], mMatrix[0, i + 1],
                                        mMatrix[Row, i], mMatrix[Row, i + 1]);
                    break;
                }
            }
            return Result;
        }

        public double InterpolateFromATable(double RowValue, double ColumnValue)
        {
            if (IsLessThanTheFirstRowValue(RowValue))
            {
                return InterpolateFromARow(1, ColumnValue);
            }
            if (IsGreaterThanTheLastRowValue(RowValue))
            {
                return InterpolateFromARow(mMatrix.GetLength(0) - 1, ColumnValue);
            }

            double Result = 0.0;
            for (int i = 1; i < mMatrix.GetLength(0); i++)
            {
                if (MathEx.IsEqual(RowValue, mMatrix[i, 0]))
                {
                    Result = InterpolateFromARow(i, ColumnValue);
                    break;
                }
                else if (IsBetweenRowValues(RowValue, i))
                {
                    double Value1 = InterpolateFromARow(i, ColumnValue);
                    double Value2 = InterpolateFromARow(i+1, ColumnValue);
                    Result = MathEx.Interpolate(RowValue,
                                                mMatrix[i, 0], mMatrix[i + 1, 0], 
                                                Value1, Value2);
                    break;
                }
            }
            return Result;
        }
    }
}
