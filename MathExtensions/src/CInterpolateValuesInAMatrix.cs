/*
 * Looks up values in a table held as a double[,]: row 0 holds the column headers from index 1,
 * column 0 holds the row headers from index 1, and the data starts at [1,1]. InterpolateFromATable
 * finds the two rows whose headers bracket the row value. It interpolates each of them at the
 * column value through InterpolateFromARow, then interpolates between the two results by the row
 * headers. Values outside a header range are clamped to the first or last row or column.
 */
namespace MathExtensions {
    /// <summary>
    /// Used to interpolate a value in a matrix with some values.
    /// Only applied to linear interpolation
    /// If the row or the column of the matrix doesn't have the exact value,
    /// then return the nearest of that column or row
    /// </summary>
    internal class CInterpolateValuesInAMatrix {

        /// <summary>
        /// The lookup table shared by every method. Only the reference is stored, so the caller's
        /// later edits show up here. Headers must be in ascending order for the bracket tests to
        /// work.
        /// </summary>
        private double[,] mMatrix;

        private bool IsBetweenColumnValues(double ColumnValue, int j) {
            return MathEx.IsGreaterThan(ColumnValue, mMatrix[0, j]) && MathEx.IsLessThan(ColumnValue, mMatrix[0, j + 1]);
        }
        private bool IsGreaterThanTheLastColumnValue(double ColumnValue) {
            return MathEx.IsGreaterOrEqualThan(ColumnValue, mMatrix[0, mMatrix.GetLength(1) - 1]);
        }
        private bool IsLessThanTheFirstColumnValue(double ColumnValue) {
            return MathEx.IsLessOrEqualThan(ColumnValue, mMatrix[0, 1]);
        }

        private bool IsBetweenRowValues(double RowValue, int i) {
            return MathEx.IsGreaterThan(RowValue, mMatrix[i, 0]) && MathEx.IsLessThan(RowValue, mMatrix[i + 1, 0]);
        }
        private bool IsGreaterThanTheLastRowValue(double RowValue) {
            return MathEx.IsGreaterThan(RowValue, mMatrix[mMatrix.GetLength(0) - 1, 0]);
        }
        private bool IsLessThanTheFirstRowValue(double RowValue) {
            return MathEx.IsLessOrEqualThan(RowValue, mMatrix[1, 0]);
        }


        public CInterpolateValuesInAMatrix(double[,] Matrix) {
            mMatrix = Matrix;
        }

        public double Value(int Row, int Column) {
            return mMatrix[Row, Column];
        }

        public double InterpolateFromARow(int Row, double Value) {            
            // A value at or below the first header returns the first data column, and one at or
            // above the last header returns the last column. The loop below therefore only sees
            // values strictly inside the header range.
            if (IsLessThanTheFirstColumnValue(Value)) {
                return mMatrix[Row, 1];
            } else if (IsGreaterThanTheLastColumnValue(Value)) {
                return mMatrix[Row, mMatrix.GetLength(1) - 1];
            }

            // Stays 0.0 when no exact match or bracket is found, and that is then returned.
            double returnValue = 0.0;
            for (int j = 1; j < mMatrix.GetLength(1); j++) {
                if (MathEx.IsEqual(Value, mMatrix[0, j])) {
                    returnValue = mMatrix[Row, j];
                    break;
                }

                if (IsBetweenColumnValues(Value, j)) {
                    // For example, headers 10 and 20 with cells 1 and 3 and a Value of 15 give 2
                    // under the linear interpolation the class summary describes.
                    returnValue = MathEx.Interpolate(Value, mMatrix[0, j], mMatrix[0, j + 1], mMatrix[Row, j], mMatrix[Row, j + 1]);
                    break;
                }
            }

            return returnValue;
        }

        public double InterpolateFromATable(double RowValue, double ColumnValue) {
            // Unlike the column test, a row value equal to the last row header is not clamped
            // here. The exact-match test in the loop finds it instead.
            if (IsLessThanTheFirstRowValue(RowValue)) {
                return InterpolateFromARow(1, ColumnValue);
            } else if (IsGreaterThanTheLastRowValue(RowValue)) {
                return InterpolateFromARow(mMatrix.GetLength(0) - 1, ColumnValue);
            }

            double returnValue = 0.0;
            for (int i = 1; i < mMatrix.GetLength(0); i++) {
                if (MathEx.IsEqual(RowValue, mMatrix[i, 0])) {
                    returnValue = InterpolateFromARow(i, ColumnValue);
                    break;
                }

                if (IsBetweenRowValues(RowValue, i)) {
                    // For example, if the bracketing rows with headers 100 and 200 give 4 and 8 at
                    // ColumnValue, a RowValue of 150 yields 6.
                    double value1 = InterpolateFromARow(i, ColumnValue);
                    double value2 = InterpolateFromARow(i + 1, ColumnValue);
                    returnValue = MathEx.Interpolate(RowValue, mMatrix[i, 0], mMatrix[i + 1, 0], value1, value2);
                    break;
                }
            }
            return returnValue;
        }

    }
}
