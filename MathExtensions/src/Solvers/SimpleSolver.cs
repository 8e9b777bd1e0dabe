/*
 * Closed-form real roots of quadratic and cubic polynomials. ThirdGradeEquation falls back to
 * SecondGradeEquation when the cubic coefficient is near zero. Otherwise it reduces the cubic to
 * depressed form and picks Cardano's formula or the trigonometric form from a normalized
 * discriminant.
 */
using System;

namespace MathExtensions.Solvers {
    
    public static class SimpleSolver {

        public static void SecondGradeEquation(double A, double B, double C, out double Root0, out double Root1) {
            double aux = 0.0;
            double Δ = MathEx.Sqr(B) - 4.0 * A * C;
            // A negative discriminant is clamped to zero, so a complex pair comes back as the
            // double real root -B/(2A).
            if (Δ < 0.0) {
                Δ = 0.0;
            }
            if (Math.Abs(A) > MathEx.ZERO) {
                Root1 = (-B - Math.Sqrt(Δ)) / 2 / A;
                aux = (-B + Math.Sqrt(Δ)) / 2 / A;
            } else {
                // With A near zero the equation is linear, so aux holds -C/B and Root1 stays 0.
                Root1 = 0.0;

                if (Math.Abs(B) > MathEx.ZERO) {
                    aux = -C / B;
                } else {
                    aux = 0.0;
                }
            }

            // Root0 takes the smaller root only when that root is non-negative. For example, x² -
            // 5x + 6 gives 2 and 3, while x² - x - 6 gives Root0 = 3 and Root1 = -2.
            if (Root1 > -MathEx.ZERO && Root1 < aux) {
                Root0 = Root1;
                Root1 = aux;
            } else {
                Root0 = aux;
            }
        }

        public static void ThirdGradeEquation(double A, double B, double C, double D, out double Root0, out double Root1, out double Root2) {
            double p = 0, q = 0;
            double Δ = 0;
            double Δ1 = 0;
            double M = 0, N = 0;
            double u = 0, v = 0;
            double φ = 0;
            double Root0L = 0;
            double aux = 0;

            Root0 = 0; Root1 = 0; Root2 = 0;

            if (Math.Abs(A) < MathEx.ZERO) {
                Root0 = 0;
                SecondGradeEquation(B, C, D, out Root1, out Root2);
                return;
            }

            // p and q define the depressed cubic t³ + pt + q, with x = t - B/(3A). Δ1 divides Δ by
            // the size of its two terms, which makes the sign test independent of scale.
            p = (3.0 * C / A - MathEx.Sqr(B / A)) / 3.0;
            q = (2.0 * (B * B * B) / (A * A * A) - 9.0 * B * C / (A * A) + 27.0 * D / A) / 27.0;
            Δ = (q * q) / 4.0 + (p * p * p) / 27.0;

            if (Math.Abs(q) > MathEx.ZERO || Math.Abs(p) > MathEx.ZERO) {
                Δ1 = Δ / (Math.Abs((q * q) / 4) + Math.Abs((p * p * p) / 27));
            }

            if (Δ1 > MathEx.ZERO) {
                /// == 1 Raiz real, 2 imaginárias
                M = -(q / 2) + Math.Sqrt(Δ);
                if (Math.Abs(M) > MathEx.ZERO) {
                    // Math.Pow cannot take the cube root of a negative number, so the root of |M|
                    // is taken and the sign restored.
                    u = Math.Pow(Math.Abs(M), (1.0 / 3.0)) * M / Math.Abs(M);
                }
                N = -(q / 2) - Math.Sqrt(Δ);

                if (Math.Abs(N) > MathEx.ZERO) {
                    v = Math.Pow(Math.Abs(N), (1.0 / 3.0)) * N / Math.Abs(N);
                }

                // Only one root is real, so Root1 and Root2 repeat it instead of returning the
                // complex pair.
                Root0 = u + v - B / (3.0 * A);
                Root1 = Root0;
                Root2 = Root0;
                return;
            }

            /// Todas raízes são zero
            if (Math.Abs(p) < MathEx.ZERO && Math.Abs(q) < MathEx.ZERO && Math.Abs(Δ1) <= MathEx.ZERO) {
                if (Math.Abs(D / A) > MathEx.ZERO) {
                    // With p and q zero the cubic is A(x + B/3A)³, and -∛(D/A) equals -B/(3A). For
                    // example, x³ - 3x² + 3x - 1 gives 1.
                    Root0 = -Math.Pow(Math.Abs(D / A), 1.0 / 3.0) * (D / A) / Math.Abs(D / A);
                } else {
                    Root0 = 0;
                }
                Root1 = Root0;
                Root2 = Root0;
                return;
            }

            /// 3 resultados reais, iguais ou não
            if (Δ1 <= MathEx.ZERO) {
                M = Math.Sqrt((q * q) / 4 - Δ);
                u = Math.Pow(M, 1.0 / 3.0);
                aux = -q / 2 / M;

                // Clamps rounding error so Math.Acos gets a value in [-1, 1].
                if (Math.Abs(aux) > 1) {
                    aux = aux / Math.Abs(aux);
                }

                N = Math.Acos(aux);
                φ = Math.Cos(N / 3);
                v = Math.Sqrt(3) * Math.Sin(N / 3);
                Root0L = -B / 3 / A;

                double rootA = (2 * u * φ - B / 3 / A);
                double rootB = -u * (φ + v) + Root0L;
                double rootC = -u * (φ - v) + Root0L;

                if (rootA < rootB && rootA < rootC) {
                    Root0 = rootA;
                    Root1 = Math.Min(rootB, rootC);
                    Root2 = Math.Max(rootB, rootC);
                } else if (rootB < rootA && rootB < rootC) {
                    Root0 = rootB;
                    Root1 = Math.Min(rootA, rootC);
                    Root2 = Math.Max(rootA, rootC);
                } else {
                    Root0 = rootC;
                    Root1 = Math.Min(rootA, rootB);
                    Root2 = Math.Max(rootA, rootB);
                }

                // Rotates the sorted roots until Root0 is non-negative, at most three times. For
                // example, -1, 2, 3 becomes 2, 3, -1, while three negative roots come back in
                // sorted order.
                for (int i = 0; Root0 < 0 && i < 3; i++) {
                    aux = Root0;
                    Root0 = Root1;
                    Root1 = Root2;
                    Root2 = aux;
                }
            }
        }

        /// <summary>
        /// Returns only Root0, which in the three-root case is the first root after that rotation.
        /// </summary>
        public static void ThirdGradeEquation(double A, double B, double C, double D, out double Root0) {
            double Root1 = 0, Root2 = 0;
            ThirdGradeEquation(A, B, C, D, out Root0, out Root1, out Root2);
        }

    }
}
