/*
 * Provides static helpers for dense double[,] matrices: products, transpose, a cofactor
 * determinant, and two in-place linear solvers. One solver is plain Gaussian elimination; the
 * other is Gauss-Jordan with row swaps. Both overwrite the matrix and the vector and leave the
 * solution in the vector. GetR builds minors for Determinant, while Swap and VerifyPivot serve the
 * pivoting solver.
 */
using System;
using System.Security;


namespace MathExtensions
{
    /// <summary>
    /// Define Matrixes Functions
    /// </summary>
    public static class Matrixes
    {
        #region Private Functions
        /// <summary>
        /// Builds the minor of M without row Row and column Col: k counts output rows and advances
        /// only for kept rows, while j restarts at 0 for each. Both sizes come from GetLength(0),
        /// so M is taken as square.
        /// </summary>
        private static double[,] GetR(double[,] M, int Row, int Col)
        {
            int k = 0;
            double[,] R = new double[M.GetLength(0) - 1, M.GetLength(0) - 1];
            for (int i = 0; i < M.GetLength(0); i++)
                if (Row != i)
                {
                    int j = 0;
                    for (int l = 0; l < M.GetLength(0); l++)
                        if (Col != l)
                        {
                            R[k, j] = M[i, l]; j++;
                        }
                    k++;
                }
            return R;
        }

        /// <summary>
        /// Exchanges rows Row1 and Row2 of M together with their V and Indexes entries. It refuses,
        /// returning false with nothing changed, when the rows are the same, when Row2 lies above
        /// Row1, or when M[Row2, Row1] is below MathEx.ZERO in magnitude. A true result therefore
        /// always brings a usable pivot into place.
        /// </summary>
        private static bool Swap(ref double[,] M, ref double[] V, int N, int[] Indexes, int Row1, int Row2)
        {
            if (Row1 == Row2)
            {
                return false;
            }

            if (Math.Abs(M[Row2, Row1]) < MathEx.ZERO)
            {
                return false;
            }

            if (Row2 < Row1)
            {
                return false;
            }

            double dtmp;
            int ltmp;

            for (int K = 0; K < N; K++)
            {
                dtmp = M[Row1, K];
                M[Row1, K] = M[Row2, K];
                M[Row2, K] = dtmp;
            }

            dtmp = V[Row1];
            V[Row1] = V[Row2];
            V[Row2] = dtmp;

            ltmp = Indexes[Row1];
            Indexes[Row1] = Indexes[Row2];
            Indexes[Row2] = ltmp;

            return true;
        }

        /// <summary>
        /// Returns true only to signal failure: the pivot and V[Row] are both zero and no lower row
        /// can be swapped in. A zero pivot with a nonzero V[Row] becomes MathEx.ZERO instead, so
        /// the division that follows is not by zero.
        /// </summary>
        static private bool VerifyPivot(ref double[,] M, ref double[] V, int N, int[] Indexes, int Row)
        {
            if (MathEx.IsZero(M[Row, Row]) && (!MathEx.IsZero(V[Row])))
            {
                M[Row, Row] = MathEx.ZERO;
            }
            else if (MathEx.IsZero(M[Row, Row]))
            {
                for (int J = 0; J < N; J++)
                {
                    if (Swap(ref M, ref V, N, Indexes, Row, J))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        #endregion
        #region Special Operations Over Matrixes
        public static double[,] Multiply(double[,] A, double[,] B)
        {
            int RowsA = A.GetLength(0);
            int ColsA = A.GetLength(1);
            int RowsB = B.GetLength(0);
            int ColsB = B.GetLength(1);
            // Returns null rather than throwing when the inner dimensions differ; for example, 2x3
            // times 3x4 gives 2x4, while 2x3 times 2x3 gives null.
            if (ColsA != RowsB)
            {
                return null;
            }

            double[,] Result = new double[RowsA, ColsB];
            for (int i = 0; i < RowsA; i++)
            {
                for (int j = 0; j < ColsB; j++)
                {
                    for (int k = 0; k < ColsA; k++)
                    {
                        Result[i, j] = Result[i, j] + A[i, k] * B[k, j];
                    }
                }
            }
            return Result;
        }

        public static double[] Multiply(double[,] Matrix, double[] Vector)
        {
            int Rows = Matrix.GetLength(0);
            int Cols = Matrix.GetLength(1);
            if (Cols != Vector.Length)
            {
                return null;
            }

            double[] Result = new double[Rows];
            for (int i = 0; i < Rows; i++)
            {
                for (int j = 0; j < Cols; j++)
                {
                    Result[i] = Result[i] + Matrix[i, j] * Vector[j];
                }
            }
            return Result;
        }

        /// <summary>
        /// Solves a Matrix of NxN, using Gauss Method
        /// </summary>
        /// <param name="Matrix">The Matrix to Solve</param>
        /// <param name="Vector">The Results Vector</param>
        public static void SolverGauss(ref double[,] Matrix, ref double[] Vector)
        {
            // Forward elimination without row exchanges, sized by Vector.Length. Entries below the
            // diagonal are never zeroed, since back substitution reads only the upper triangle.
            for (int i = 0; i < Vector.Length; i++)
            {
                for (int k = i + 1; k < Vector.Length; k++)
                {
                    if (MathEx.IsZero(Matrix[i, i]))
                    {
                        // A near-zero pivot becomes MathEx.ZERO so the division below does not
                        // fail.
                        Matrix[i, i] = MathEx.ZERO;
                    }
                    double factor = Matrix[k, i] / Matrix[i, i];
                    for (int j = i + 1; j < Vector.Length; j++)
                    {
                        Matrix[k, j] -= factor * Matrix[i, j];
                    }
                    Vector[k] -= factor * Vector[i];
                }
            }
            for (int i = Vector.Length - 1; i >= 0; i--)
            {
                double sum = Vector[i];
                for (int j = i + 1; j < Vector.Length; j++)
                {
                    sum -= Matrix[i, j] * Vector[j];
                }
                // Near-zero sums are snapped to exactly 0; on return Matrix holds the upper
                // triangle.
                if (MathEx.IsZero(sum))
                {
                    Vector[i] = 0;
                }
                else
                {
                    Vector[i] = sum / Matrix[i, i];
                }
            }
        }

        /// <summary>
        /// Gauss-Jordan elimination in place: each pivot row is scaled so its pivot is 1, then that
        /// column is cleared from every other row. This leaves V as the solution. Returns false
        /// when VerifyPivot reports a zero pivot that no swap fixes.
        /// </summary>
        public static bool SolverGaussPivot(ref double[,] M, ref double[] V)
        {
            int N = M.GetLength(0);
            int[] Indexes = new int[N];
            int I, J;
            for (J = 0; J < N; J++)
            {
                Indexes[J] = J;
            }
 
            for (I = 0; I <= N - 1; I++) // pivots
            {
                if (VerifyPivot(ref M, ref V, N, Indexes, I))
                {
                    return false;
                }
 
                // Saved first because the loop turns M[I, I] into 1 partway through.
                double DTemp = M[I, I];
                for (J = 0; J < N; J++)
                {
                    M[I, J] = M[I, J] / DTemp;
                }
                V[I] = V[I] / DTemp;

                for (J = 0; J < N; J++)
                {
                    if (J != I)
                    {
                        // Read before the K loop, which overwrites M[J, I] when K equals I.
                        DTemp = M[J, I];
                        int K;
                        for (K = 0; K < N; K++)
                        {
                            M[J, K] = M[J, K] - DTemp * M[I, K];
                        }
                        V[J] = V[J] - DTemp * V[I];
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Cofactor expansion along row 0, recursing through GetR down to the 2x2 formula, with
        /// signs +, -, + from Math.Pow(-1, i + 2). For 3x3, D = m00·det(minor00) − m01·det(minor01)
        /// + m02·det(minor02).
        /// </summary>
        public static double Determinant(double[,] M)
        {
            int N = M.GetLength(1);
            if (N == 2)
            {
                return M[0, 0] * M[1, 1] - M[0, 1] * M[1, 0];
            }
            else
            {
                double D = 0;
                for (int i = 0; i < N; i++)
                {
                    D += Math.Pow(-1, (double)(i + 2)) * M[0, i] * Determinant(GetR(M, 0, i));
                }
                return D;
            }
        }

        public static double[,] Transpose(double[,] Matrix)
        {
            double[,] Result = new double[Matrix.GetLength(1), Matrix.GetLength(0)];
            for (int i = 0; i < Matrix.GetLength(1); i++)
            {
                int j = 0;
                for (; j < Matrix.GetLength(0); j++)
                {
                    Result[i, j] = Matrix[j, i];
                }
            }
            return Result;
        }

        #endregion
    }

}
