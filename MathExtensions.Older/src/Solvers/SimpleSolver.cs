/*
 * Finds real roots of quadratics and cubics in closed form. The cubic solver uses the depressed
 * form t³ + p·t + q, choosing Cardano for one real root, a cube root for a triple root, or
 * trigonometry for three. When A is near zero it returns 0 in Root0 and the quadratic's roots in
 * the others.
 */
using System;
using System.Linq;

namespace MathExtensions.Solvers
{
    public static class SimpleSolver
    {
        public static void SecondGradeEquation(double A, double B, double C, out double Root0, out double Root1)
        {
            double aux = 0.0;
            double disc = MathEx.Sqr(B) - 4 * A * C;
            // A complex pair thus becomes a double root at −B/2A.
            if (disc < 0.0) 
                disc = 0.0;

            if (Math.Abs(A) > MathEx.ZERO)
            {
                Root1 = (- B - Math.Sqrt(disc))/2.0/A;
                aux = (-B + Math.Sqrt(disc))/2.0/A;
            }
            else
            {
                // Linear case: aux is −C/B, or 0 when B is also near zero.
                Root1 = 0;
                if (Math.Abs(B) > MathEx.ZERO)
                {
                    aux = -C / B;
                }
                else
                {
                    aux = 0;
                }
            }

            // Root0 takes the minus-branch root only if it is not negative and below aux;
            // otherwise aux. For x² − 5x + 6 that gives 2 and 3; for x² − 1 it gives 1 and −1.
            if ((Root1 > -MathEx.ZERO) && (Root1 < aux))
            {
                Root0 = Root1;
                Root1 = aux;
            }
            else
            {
                Root0 = aux;
            }
        }

        public static void ThirdGradeEquation(double A, double B, double C, double D, 
                                               out double Root0, out double Root1, out double Root2)
        {
            double Px, Qx, Discrim, Rootx, Tetha;
            double FAbsPx, FAbsQx, Proportion, Aux, Aux1, Aux2;
            double Xa1, Xa2;

            Root0 = 0.0;
            Root1 = 0.0;
            Root2 = 0.0;

            if (Math.Abs(A) < MathEx.ZERO)
            {
                Root0 = 0;
                SecondGradeEquation(B, C, D, out Root1, out Root2);
                return;
            }

            // p and q of the depressed cubic, after substituting x = t − B/(3A).
            Px = (3.0*C/A - MathEx.Sqr(B/A))/3.0;
            Qx = 2.0*B*B*B/(A*A*A) - 9.0*B*C/(A*A) + 27.0*D/A;
            Qx = Qx/27.0;

            Discrim = Qx*Qx/4.0 + Px*Px*Px/27.0;
            FAbsQx = 0.0;
            FAbsPx = 0.0;
            if ((Math.Abs(Qx) > MathEx.ZERO) || (Math.Abs(Px) > MathEx.ZERO))
            {
                FAbsQx = Math.Abs(Qx*Qx/4.0);
                FAbsPx = Math.Abs(Px*Px*Px/27.0);
                // The discriminant over the sum of its terms' magnitudes, so Proportion lies in
                // [−1, 1] whatever the coefficients' scale.
                Proportion = Discrim/(FAbsQx + FAbsPx);
            }
            else
            {
                Proportion = 0.0;
            }

            if (Proportion > MathEx.ZERO)
            {
                Xa1 = -Qx/2 + Math.Sqrt(Discrim);
                Aux1 = 0.0;
                if (Math.Abs(Xa1) > MathEx.ZERO)
                {
                    // Math.Pow returns NaN for a negative base, so the cube root is taken of the
                    // magnitude and the sign restored.
                    Aux1 = Math.Pow(Math.Abs(Xa1), 1.0/3.0)*Xa1/Math.Abs(Xa1);
                }
                Xa2 = -Qx/2 - Math.Sqrt(Discrim);
                Aux2 = 0.0;
                if (Math.Abs(Xa2) > MathEx.ZERO)
                {
                    Aux2 = Math.Pow(Math.Abs(Xa2), 1.0/3.0)*Xa2/Math.Abs(Xa2);
                }
                
                // Only the real root is reported, in all three outputs; for x³ − 1, p = 0, q = −1,
                // u = 1, v = 0, giving 1.
                Root0 = Aux1 + Aux2 - B/3.0/A;
                Root1 = Root0;
                Root2 = Root0;
            }
            else
            {
                if (Math.Abs(Px) < MathEx.ZERO && Math.Abs(Qx) < MathEx.ZERO && Math.Abs(Proportion) <= MathEx.ZERO)
                {
                    // With p and q zero the cubic is (x − r)³, so D/A = −r³ and r is the signed
                    // cube root of −D/A.
                    if (Math.Abs(D/A) > MathEx.ZERO)
                    {
                        Root0 = -Math.Pow(Math.Abs(D/A), 1.0/3.0)*(D/A)/Math.Abs(D/A);
                    }
                    else
                    {
                        Root0 = 0.0;
                    }

                    Root1 = Root0;
                    Root2 = Root0;
                    return;
                }
                if (Proportion <= MathEx.ZERO)
                {
                    // Rootx = √(−p³/27), so Aux1 = √(−p/3); Aux is clamped to [−1, 1] against
                    // rounding before Acos.
                    Rootx = Math.Sqrt(Qx*Qx/4.0 - Discrim);
                    Aux1 = Math.Pow(Rootx, 1.0/3.0);
                    Aux = -Qx/2/Rootx;
                    if (Math.Abs(Aux) > 1.0)
                    {
                        Aux = Aux/Math.Abs(Aux);
                    }
                    Tetha = Math.Acos(Aux);
                    double CosTTetha = Math.Cos(Tetha/3.0);
                    double SinTTetha = Math.Sqrt(3.0)*Math.Sin(Tetha/3.0);

                    double RootX = -(B/3.0/A);


                    double Root_0 = 2*Aux1*CosTTetha-B/3.0/A;
                    double Root_1 = -Aux1*(CosTTetha + SinTTetha) + RootX;
                    double Root_2 = -Aux1*(CosTTetha - SinTTetha) + RootX;
                    // Sorted ascending, then rotated left until Root0 is not negative, at most
                    // three times; x³ − x gives −1, 0, 1, rotated once to 0, 1, −1.
                    if ((Root_0 < Root_1) && (Root_0 < Root_2))
                    {
                        Root0 = Root_0;
                        Root1 = Math.Min(Root_1, Root_2);
                        Root2 = Math.Max(Root_1, Root_2);
                    }
                    else if ((Root_1 < Root_0) && (Root_1 < Root_2))
                    {
                        Root0 = Root_1;
                        Root1 = Math.Min(Root_0, Root_2);
                        Root2 = Math.Max(Root_0, Root_2);
                    }
                    else
                    {
                        Root0 = Root_2;
                        Root1 = Math.Min(Root_0, Root_1);
                        Root2 = Math.Max(Root_0, Root_1);
                    }
                    for (int i = 0; (Root0 < 0.0) && (i < 3); i++)
                    {
                        double Temp = Root0;
                        Root0 = Root1;
                        Root1 = Root2;
                        Root2 = Temp;
                    }
                }
            }
        }

        public static void ThirdGradeEquation(double A, double B, double C, double D,
                               out double Root0)
        {
            double Root1, Root2;
            ThirdGradeEquation(A, B, C, D, out Root0, out Root1, out Root2);
        }
    }
}
