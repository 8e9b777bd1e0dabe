/*
 * Static dense-matrix helpers on double[,] arrays: products, transpose, a cofactor determinant and
 * two linear solvers that work in place. SolverGauss does forward elimination and back
 * substitution with no row exchanges. SolverGaussPivot does Gauss-Jordan elimination and calls
 * VerifyPivot before each column, which calls the row Swap to bring up a non-zero pivot. Both
 * solvers leave the solution in the vector argument and overwrite the matrix.
 */
using System;

namespace MathExtensions {
    public static class Matrixes {
        /// <summary>
        /// Builds the minor of M with row Row and column Col removed, for Determinant. Both sizes
        /// come from GetLength(0), so M is taken as square.
        /// </summary>
        private static double[,] GetR(double[,] M, int Row, int Col) {
            int indexRow = 0;
            int indexCol;

            double[,] R = new double[M.GetLength(0)-1, M.GetLength(0)-1];

            for (int i = 0; i < M.GetLength(0); i++) {
                if (Row != i)	{
                    indexCol = 0;
                    for (int j = 0; j < M.GetLength(0); j++) {
                        if (Col != j) {
                            R[indexRow,indexCol]= M[i,j];
                            indexCol++;
                        }
                    }
                    indexRow++;
                }
            }

            return R;
        }

        private static void Swap<T>(ref T var1, ref T var2) {
            T var = var1;
            var1 = var2;
            var2 = var;
        }

        /// <summary>
        /// Swaps rows Row1 and Row2 across the first N columns, and swaps V and Indexes with them
        /// so all three stay in step. Returns false without swapping when the rows are the same,
        /// when M[Row2, Row1] is near zero, or when Row2 is an earlier row whose M[Row2, Row2] is already 1.
        /// </summary>
        private static bool Swap(ref double[,] M, ref double[] V, int N, int[] Indexes, int Row1, int Row2) {
            if (Row1 == Row2) {
                return false;
            }

            if (Math.Abs(M[Row2, Row1]) < MathEx.ZERO) {
                return false;
            }
            // SolverGaussPivot divides each processed row by its pivot, so a diagonal of 1 on an
            // earlier row marks it as already eliminated. Leaving that row in place keeps the work
            // already done.
            if (Row2 < Row1 && Math.Abs(M[Row2, Row2] - 1) < MathEx.ZERO) {
                return false;
            }

            for (int i = 0; i < N; i++) {
                Swap(ref M[Row1, i], ref M[Row2, i]);
            }

            Swap(ref V[Row1], ref V[Row2]);
            Swap(ref Indexes[Row1], ref Indexes[Row2]);
            
            return true;
        }

        /// <summary>
        /// Returns true only when the pivot at [Row, Row] is zero and no row can be swapped in,
        /// which the caller treats as a singular system. False means the pivot is usable, either as
        /// it was or after the first successful swap, whose new pivot Swap has checked to be
        /// non-zero.
        /// </summary>
        private static bool VerifyPivot(ref double[,] M, ref double[] V, int N, int[] Indexes, int Row) {
            if (MathEx.IsZero(M[Row, Row])) {
                for (int i = 0; i < N; i++) {
                    if (Swap(ref M, ref V, N, Indexes, Row, i))	{
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary> Multiplicação de duas matrizes (a multiplicação é possível se o número de colunas de Matrix1 é igual ao número de linhas de Matrix2)</summary>
        /// <param name="A">Matrix primeira idxA</param>
        /// <param name="B">Matrix segunda idxB</param>
        /// <returns>Matrix resultante da multiplicação das duas matrizes</returns>
        public static Double[,] Multiply(Double[,] A, Double[,] B) {
            int rowA = A.GetLength(0);
            int colA = A.GetLength(1);

            int rowB = B.GetLength(0);
            int colB = B.GetLength(1);

            // Returns null instead of throwing when the sizes do not match. For example, 2x3 times
            // 3x4 gives a 2x4 matrix, while 2x3 times 2x3 gives null.
            if (colA != rowB) {
                return null;
            }

            double[,] C = new double[rowA, colB];

            for (int i = 0; i < rowA; i++) {
                for (int j = 0; j < colB; j++) {
                    for (int k = 0; k < colA; k++) {
                        C[i, j] = C[i, j] + A[i, k] * B[k, j];
                    }
                }
            }

            return C;
        }

        /// <summary> Multiplicação matriz-vector (Vector = Matrix * Vector)</summary>
        /// <param name="Matrix">Matrix</param>
        /// <param name="Vector">Vector</param>
        /// <returns>Vector resultante da multiplicação</returns>
        public static Double[] Multiply(Double[,] Matrix, Double[] Vector) {
            int rowsMatrix = Matrix.GetLength(0);
            int colsMatrix = Matrix.GetLength(1);

            // Null on a size mismatch, as in the matrix product.
            if (colsMatrix != Vector.Length) {
                return null;
            }

            double[] vectorResult = new double[rowsMatrix];

            for (int i = 0; i < rowsMatrix; i++) {
                for (int j = 0; j < colsMatrix; j++) {
                    vectorResult[i] = vectorResult[i] + Matrix[i, j] * Vector[j];
                }
            }

            return vectorResult;
        }

        /// <summary>
        /// The lower triangle is never zeroed, because back substitution reads only the diagonal
        /// and the entries above it.
        /// </summary>
        public static void SolverGauss(ref double[,] Matrix, ref double[] Vector) {
            for (int i = 0; i < Vector.Length; i++) {
                for (int j = (i + 1); j < Vector.Length; j++) {
                    // A near-zero pivot is replaced by MathEx.ZERO so the division below never
                    // divides by zero. The factors it produces can then be very large.
                    if (MathEx.IsZero(Matrix[i, i])) {
                        Matrix[i, i] = MathEx.ZERO;
                    }
                    double factor = Matrix[j, i] / Matrix[i, i];                    
                    for (int k = (i + 1); k < Vector.Length; k++) {
                        Matrix[j, k] = Matrix[j, k] - factor * Matrix[i, k];
                    }
                    Vector[j] = Vector[j] - factor * Vector[i];
                }
            }
            
            for (int i = (Vector.Length - 1); i >= 0; i--) {
                double sum = Vector[i];
                for (int j = (i + 1); j < Vector.Length; j++) {
                    sum = sum - Matrix[i, j] * Vector[j];
                }

                // A near-zero numerator gives an exact 0.0 for that unknown rather than a tiny
                // quotient.
                if (MathEx.IsZero(sum)) {
                    Vector[i] = 0.0;
                } else {
                    Vector[i] = sum / Matrix[i, i];
                }
            }
        }

        /// <summary>
        /// Each pivot row is divided by its pivot, then that column is cleared in every other row,
        /// so M ends as the identity and V as the solution. Row swaps move V together with M, which
        /// reorders equations but not unknowns, so V needs no reordering afterwards. Returns false
        /// when a column has no usable pivot.
        /// </summary>
        public static bool SolverGaussPivot(ref double[,] M, ref double[] V) {
            int N = M.GetLength(0);
            int[] Ind = new int[N];
            for (int i = 0; i < N; i++) {
                Ind[i]=i;
            }

            for (int i = 0; i <= (N - 1); i++) {
                if (VerifyPivot(ref M, ref V, N, Ind, i)) {
                    return false;
                }

                double factor = M[i, i];
                for (int j = 0; j < N; j++) {
                    M[i, j] = M[i, j] / factor;
                }

                V[i] = V[i] / factor;
                
                for (int j = 0; j < N; j++) {
                    if (j != i)	{
                        factor = M[j, i];
                        for (int k = 0; k < N; k++) {
                            M[j, k] = M[j, k] - factor * M[i, k];
                        }

                        V[j] = V[j] - factor * V[i];
                    }
                }
            }

            return true;
        }



        /// <summary>
        /// Cofactor expansion along row 0, recursing through GetR down to the 2x2 formula. It
        /// expects a square matrix of size 2 or more, and its cost grows factorially with the size.
        /// </summary>
        public static double Determinant(double[,] M) {
            int n = M.GetLength(1);
            if (n == 2) {
                return M[0, 0] * M[1, 1] - M[0, 1] * M[1, 0];
            } else {
                double det = 0;
                for (int i = 0; i < n; i++) {
                    // Math.Pow(-1, i + 2) equals (-1)^i, the alternating cofactor sign.
                    det = det + Math.Pow(-1, i + 2) * M[0, i] * Determinant(GetR(M, 0, i));
                }
                return det;
            }
        }

        /// <summary>Transpoe Matrix</summary>
        /// <param name="Matrix">Matrix</param>
        /// <returns>Transposed Matrix</returns>
        public static double[,] Transpose(double[,] Matrix) {
            double[,] transposedMatrix = new double[Matrix.GetLength(1),Matrix.GetLength(0)];
            
            for (int i = 0; i < Matrix.GetLength(1); i++) {
                for (int j = 0; j < Matrix.GetLength(0); j++) {
                    transposedMatrix[i,j] = Matrix[j,i];
                } 
            }
            
            return transposedMatrix;  
        }
    }
}
