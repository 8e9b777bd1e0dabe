/*
 * Static helpers for interaction surfaces that treat each IForceLimit as a vector of forces (Mxx,
 * Myy, P) plus c, Depth, DepthToRebar, Theta and ReductionFactor. Add, Subtract and Multiply act
 * on those fields, so the interpolators form Start + t·(End − Start) and carry neutral-axis data
 * along with the forces. Segments are cut at Myy = 0 or at a given P; CalculateMxxMyyPoints
 * applies the P cut to every angle curve, and IntersectionBetweenCurveAndLine finds where a line
 * through two forces meets a closed curve. TinyMoment and TinyForce are the tolerances.
 */
using System;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Surface
{
    internal static class SurfaceTools
    {
        /// <summary>
        /// 1e-06 kip·in in the library's units; also the concentric threshold in the
        /// stressed-section calculator.
        /// </summary>
        public static double TinyMoment = 1e-06 * UnitConversions.Force.kip
        * UnitConversions.Length.In;

        private static double TinyForce = 1e-06 * UnitConversions.Force.kip;

        private static xyz ToXYZ(IForceLimit Force)
        {
            // Maps Mxx to x, Myy to y and P to z.
            return new xyz(Force.Mxx, Force.Myy, Force.P);
        }

        public static IForceLimit[] ToArray(ICurveForcesLimit Forces)
        {
            var Array = new IForceLimit[Forces.Count];

            for (int Index = 0; Index < Forces.Count; ++Index)
            {
                Array[Index] = Forces[Index];
            }

            return Array;
        }

        /// <summary>
        /// Adds each field, Theta and ReductionFactor included.
        /// </summary>
        public static IForceLimit Add(IForceLimit Force1, IForceLimit Force2)
        {
            return new SForceLimit(
                new MathExtensions.XYZ.xyz(
                    Force1.Mxx + Force2.Mxx,
                    Force1.Myy + Force2.Myy,
                    Force1.P + Force2.P),
                Force1.c + Force2.c,
                Force1.Depth + Force2.Depth,
                Force1.DepthToRebar + Force2.DepthToRebar,
                Force1.Theta + Force2.Theta,
                Force1.ReductionFactor + Force2.ReductionFactor);
        }

        public static IForceLimit Subtract(IForceLimit Force1, IForceLimit Force2)
        {
            return new SForceLimit(
                new MathExtensions.XYZ.xyz(
                    Force1.Mxx - Force2.Mxx,
                    Force1.Myy - Force2.Myy,
                    Force1.P - Force2.P),
                Force1.c - Force2.c,
                Force1.Depth - Force2.Depth,
                Force1.DepthToRebar - Force2.DepthToRebar,
                Force1.Theta - Force2.Theta,
                Force1.ReductionFactor - Force2.ReductionFactor);
        }

        public static IForceLimit Multiply(double Scalar, IForceLimit Force)
        {
            return new SForceLimit(
                new MathExtensions.XYZ.xyz(
                    Scalar * Force.Mxx,
                    Scalar * Force.Myy,
                    Scalar * Force.P),
                Scalar * Force.c,
                Scalar * Force.Depth,
                Scalar * Force.DepthToRebar,
                Scalar * Force.Theta,
                Scalar * Force.ReductionFactor);
        }

        /// <summary>
        /// Scales only Mxx, Myy and P; the other fields are copied.
        /// </summary>
        public static IForceLimit MultiplyForce(double Scalar, IForceLimit Force)
        {
            return new SForceLimit(
                new MathExtensions.XYZ.xyz(
                    Scalar * Force.Mxx,
                    Scalar * Force.Myy,
                    Scalar * Force.P),
                Force.c,
                Force.Depth,
                Force.DepthToRebar,
                Force.Theta,
                Force.ReductionFactor);
        }

        /// <summary>
        /// Compares each field within the IsEqual tolerance, except DepthToRebar and
        /// ReductionFactor.
        /// </summary>
        public static bool Equal(IForceLimit Force1, IForceLimit Force2)
        {
            return
                Force1.Mxx.IsEqual(Force2.Mxx) &&
                Force1.Myy.IsEqual(Force2.Myy) &&
                Force1.P.IsEqual(Force2.P) &&
                Force1.c.IsEqual(Force2.c) &&
                Force1.Depth.IsEqual(Force2.Depth) &&
                Force1.Theta.IsEqual(Force2.Theta);
        }

        /// <summary>
        /// Finds the point on a segment where Myy is zero, returning false when the segment does
        /// not cross it.
        /// </summary>
        public static bool InterpolateXZPlane(
            IForceLimit StartPoint,
            IForceLimit EndPoint,
            out IForceLimit XZPoint)
        {
            // zero error zones
            double Proportion;

            IForceLimit Delta = Subtract(EndPoint, StartPoint);

            // An endpoint already on the plane is taken directly.
            if (StartPoint.Myy.IsZero())
            {
                Proportion = 0;
            }
            else if (EndPoint.Myy.IsZero())
            {
                Proportion = 1;
            }
            else
            {
                // not intersection
                if (Math.Sign(StartPoint.Myy) ==
                    Math.Sign(EndPoint.Myy))
                {
                    XZPoint = new SForceLimit();
                    return false;
                }

                if (Math.Abs(Delta.Myy) > TinyMoment)
                {
                    // For example, start Myy −2 and end Myy 6 give a delta of 8 and a proportion
                    // of 0.25.
                    Proportion = -StartPoint.Myy / Delta.Myy;
                }
                else
                {
                    // A near-zero change gives proportion 0 rather than dividing by it.
                    Proportion = 0;
                }
            }

            XZPoint = Add(StartPoint, Multiply(Proportion, Delta));

            return true;
        }

        /// <summary>
        /// Finds the point on a segment where P equals the given value; the start must have the
        /// lower P.
        /// </summary>
        public static bool InterpolateParallelToXYPlane(
            double P,
            IForceLimit StartPoint,
            IForceLimit EndPoint,
            out IForceLimit XYPoint)
        {
            // zero error zones
            double Proportion;

            IForceLimit Delta = Subtract(EndPoint, StartPoint);

            if ((P - StartPoint.P).IsZero())
            {
                Proportion = 0;
            }
            else if ((P - EndPoint.P).IsZero())
            {
                Proportion = 1;
            }
            else
            {
                //Filters points that have no intersection
                if (P < StartPoint.P ||
                    P > EndPoint.P)
                {
                    XYPoint = new SForceLimit();
                    return false;
                }

                if (Math.Abs(Delta.P) > TinyForce)
                {
                    // For example, start P 100, end P 300 and target 150 give 0.25.
                    Proportion = (P - StartPoint.P) / Delta.P;
                }
                else
                {
                    Proportion = 0;
                }
            }

            XYPoint = Add(StartPoint, Multiply(Proportion, Delta));

            return true;
        }

        public static bool IntersectionBetweenCurveAndLine(
            IForceLimit[] Curve,
            xyz Force1,
            xyz Force2,
            out IForceLimit Intersection)
        {
            xyz P1, P2, Intsect=new xyz();
            int limite;

            for (int Index = 0; Index < Curve.Length; ++Index)
            {
                P1 = ToXYZ(Curve[Index]);
                // The last point pairs with the first, so the curve is treated as closed.
                limite = Index == Curve.Length - 1 ? 0 : Index + 1;
                P2 = ToXYZ(Curve[limite]);

                if (MathXYZ.CoplanarIntersection(
                    P1,
                    P2,
                    Force1,
                    Force2,
                    out Intsect))
                {
                    // Kept only when Force1.SubtractU gives the same value toward the intersection
                    // as toward Force2.
                    if (Force1.SubtractU(Intsect) == Force1.SubtractU(Force2))
                    {
                        // Accepts points on the segment or within TinyMoment of either end.
                        if (MathXYZ.PointWithinLine(Intsect, P1, P2, TinyMoment) ||
                            Intsect.CloseTo(P1, TinyMoment) ||
                            Intsect.CloseTo(P2, TinyMoment))
                        {
                            IForceLimit NewP = Subtract(Curve[limite], Curve[Index]);
                            // Distance from P1 to the intersection over the Length of the segment
                            // difference, used to interpolate c, Depth and the other fields.
                            double Proportion = (Intsect - P1).Length() / NewP.Length;
                            IForceLimit Intercept = Add(Multiply(Proportion, NewP), Curve[Index]);

                            // The forces come from the exact intersection; the other fields come
                            // from the interpolation.
                            Intersection = new SForceLimit(
                                Intsect,
                                Intercept.c,
                                Intercept.Depth,
                                Intercept.DepthToRebar,
                                Intercept.Theta,
                                Intercept.ReductionFactor);

                            return true;
                        }
                    }
                }
            }

            // No segment matched, so false with a default value.
            Intersection = new SForceLimit();

            return false;
        }

        /// <summary>
        /// For each angle curve, takes the first segment that brackets P; a curve with none leaves
        /// its entry null.
        /// </summary>
        public static void CalculateMxxMyyPoints(
            double P,
            IForceLimit[][] Surface,
            out IForceLimit[] Points)
        {
            Points = new IForceLimit[Surface.Length];
            IForceLimit Candidate;

            for (int Theta = 0; Theta < Surface.Length; ++Theta)
            {
                for (int Force = 0; Force < Surface[Theta].Length - 1; ++Force)
                {
                    if (InterpolateParallelToXYPlane(
                        P,
                        Surface[Theta][Force],
                        Surface[Theta][Force + 1],
                        out Candidate))
                    {
                        Points[Theta] = Candidate;

                        break;
                    }
                }
            }
        }
    }
}
