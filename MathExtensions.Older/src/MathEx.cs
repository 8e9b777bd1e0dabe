/*
 * Static numeric helpers: comparisons with a small tolerance built on ZERO, linear, piecewise and
 * Lagrange interpolation, rounding to a multiple, integer conversion, degree-based trigonometry
 * and min/max utilities. Every method is stateless and reads only the two readonly fields.
 * InterpolateInAMatrix passes its table to CInterpolateValuesInAMatrix and does no interpolation
 * itself.
 */
using System;
using System.Runtime.InteropServices;

namespace MathExtensions
{
  [ComVisible(true)]
  public static class MathEx
  {
    /// <summary>
    /// Absolute tolerance for every comparison here: doubles closer than 1e-8 count as equal, and
    /// the ordering tests shift their bound by this amount.
    /// </summary>
    public static readonly double ZERO = 1.0E-8;
    public static readonly double INFINITE = 1E+30;

    public static bool IsZero(double Value)
    {
      return Math.Abs(Value) <= MathEx.ZERO;
    }

    public static bool IsEqual(double Value1, double Value2)
    {
      return MathEx.IsEqual(Value1, Value2, MathEx.ZERO);
    }

    public static bool IsEqual(double Value1, double Value2, double Tolerance)
    {
      return Math.Abs(Value1 - Value2) < Tolerance;
    }

    public static bool IsLessThan(double Value1, double Value2)
    {
      // The strict tests shift the bound against the caller, so 1.0 is not less than 1.0 + 5e-9.
      return Value1 < Value2 - MathEx.ZERO;
    }

    public static bool IsGreaterThan(double Value1, double Value2)
    {
      return Value1 > Value2 + MathEx.ZERO;
    }

    public static bool IsGreaterOrEqualThan(double Value1, double Value2)
    {
      // The or-equal tests widen the bound instead, so 1.0 counts as >= 1.0 + 5e-9.
      return Value1 >= Value2 - MathEx.ZERO;
    }

    public static bool IsLessOrEqualThan(double Value1, double Value2)
    {
      return Value1 <= Value2 + MathEx.ZERO;
    }

    public static bool IsApproximatelyEqual(double Value1, double Value2, double tolerance)
    {
      // When both values are clearly non-zero the error is relative to Value2, so 100.4 against
      // 100 gives 0.4/100 = 0.004, under the default 0.005. Near zero a relative error has no
      // meaning, so the absolute ZERO test is used.
      if (Math.Abs(Value1) > MathEx.ZERO && Math.Abs(Value2) > MathEx.ZERO)
        return Math.Abs((Value1 - Value2) / Value2) < tolerance;
      return Math.Abs(Value1 - Value2) <= MathEx.ZERO;
    }

    public static bool IsApproximatelyEqual(double Value1, double Value2)
    {
      return MathEx.IsApproximatelyEqual(Value1, Value2, 0.005);
    }

    public static double Interpolate(double X, double Xleft, double Xright, double Yleft, double Yright)
    {
      double d;
      // The endpoints are returned exactly. Coincident Xleft and Xright would divide by zero, so
      // they give the mean of the two Y values. Example: X 5 between (0,2) and (10,4) gives 2 +
      // 2*5/10 = 3.
      if (Math.Abs(X - Xleft) < MathEx.ZERO)
        d = Yleft;
      else if (Math.Abs(X - Xright) < MathEx.ZERO)
        d = Yright;
      else if (Math.Abs(Xright - Xleft) < MathEx.ZERO)
        d = (Yleft + Yright) / 2.0;
      else
        d = Yleft + (Yright - Yleft) * (X - Xleft) / (Xright - Xleft);
      return d;
    }

    public static double InterpolationLagrange(double X, double[] XArray, double[] FunctionX)
    {
      // Each FunctionX[i] is weighted by the product of (X−XArray[j])/(XArray[i]−XArray[j]) over
      // every j≠i. A repeated XArray value makes a denominator zero.
      double result = 0.0;
      for (int i = 0; i < XArray.Length; ++i)
      {
        double term = FunctionX[i];
        for (int j = 0; j < XArray.Length; ++j)
        {
          if (j != i)
            term = term * (X - XArray[j]) / (XArray[i] - XArray[j]);
        }
        result += term;
      }
      return result;
    }

    public static double InterpolationMultipleLine(double X, double[] XArray, double[] FunctionX)
    {
      // XArray is read as ascending breakpoints, and the first segment that holds X (with a ZERO
      // margin) is interpolated. Outside the range the end value is held. Example: XArray
      // {0,10,20}, FunctionX {0,5,6}, X 15 gives 5.5.
      double result = FunctionX[0];
      for (int index = 0; index < XArray.Length - 1; ++index)
      {
        if (X > XArray[index] - MathEx.ZERO && X < XArray[index + 1] + MathEx.ZERO)
          return MathEx.Interpolate(X, XArray[index], XArray[index + 1], FunctionX[index], FunctionX[index + 1]);
      }
      if (X > XArray[XArray.Length - 1])
        result = FunctionX[XArray.Length - 1];
      return result;
    }

    public static double InterpolateInAMatrix(double[,] Matrix, double RowValue, double ColumnValue)
    {
      return new CInterpolateValuesInAMatrix(Matrix).InterpolateFromATable(RowValue, ColumnValue);
    }

    /// <summary>
    /// Steps through multiples of the largest number up to the product of all the numbers. It
    /// returns the first multiple that every number divides, or 0 if none is found. Example: {4, 6}
    /// tries 6 and then returns 12.
    /// </summary>
    public static int LeastCommonMultiple(int[] Numbers)
    {
      int length = Numbers.Length;
      int maxNumber = Numbers[0];
      for (int index = 0; index < length; ++index)
      {
        if (Numbers[index] >= maxNumber)
          maxNumber = Numbers[index];
      }
      int minNumber = Numbers[0];
      for (int index = 0; index < length; ++index)
      {
        if (Numbers[index] < minNumber)
          minNumber = Numbers[index];
      }
      int index1 = 0;
      int product = 1;
      for (; index1 < length; ++index1)
        product *= Numbers[index1];
      int multiple = maxNumber;
      while (multiple <= product)
      {
        int dividingCount = 0;
        for (int index2 = 0; index2 < length; ++index2)
        {
          if (multiple % Numbers[index2] == 0)
            ++dividingCount;
        }
        if (dividingCount == length)
          return multiple;
        multiple += maxNumber;
      }
      return 0;
    }

    public static double Sqr(double Value)
    {
      return Value * Value;
    }

    public static void RotateCoords(double X, double Y, double Angle, out double XRotated, out double YRotated)
    {
      // Rotates counterclockwise by Angle radians about the origin; with π/2, (1, 0) becomes (0,
      // 1).
      double cosAngle = Math.Cos(Angle);
      double sinAngle = Math.Sin(Angle);
      XRotated = X * cosAngle + Y * -sinAngle;
      YRotated = X * sinAngle + Y * cosAngle;
    }

    public static double Max(params double[] Array)
    {
      // An empty argument list returns 0, here and in Min.
      if (Array.Length == 0)
        return 0.0;
      double result = Array[0];
      for (int index = 1; index < Array.Length; ++index)
        result = Math.Max(result, Array[index]);
      return result;
    }

    public static double Min(params double[] Array)
    {
      if (Array.Length == 0)
        return 0.0;
      double result = Array[0];
      for (int index = 1; index < Array.Length; ++index)
        result = Math.Min(result, Array[index]);
      return result;
    }

    public static double MaxAbs(double Value1, double Value2)
    {
      // On equal magnitudes Value2 wins, so MaxAbs(-3, 3) and MinAbs(-3, 3) both return 3.
      if (Math.Abs(Value1) > Math.Abs(Value2))
        return Value1;
      return Value2;
    }

    public static double MinAbs(double Value1, double Value2)
    {
      if (Math.Abs(Value1) < Math.Abs(Value2))
        return Value1;
      return Value2;
    }

    public static double DegToRad(double AngleDeg)
    {
      return AngleDeg * Math.PI / 180.0;
    }

    public static double RadToDeg(double AngleRad)
    {
      return AngleRad * 180.0 / Math.PI;
    }

    public static int Trunc(double d)
    {
      // Convert.ToInt32 throws OverflowException outside the int range; Ceil, Floor and
      // Round(double) do the same.
      return Convert.ToInt32(Math.Truncate(d));
    }

    public static int Ceil(double d)
    {
      return Convert.ToInt32(Math.Ceiling(d));
    }

    public static int Floor(double d)
    {
      return Convert.ToInt32(Math.Floor(d));
    }

    public static double Round(ERoundingType RoundingType, double Value, double RoundingValue)
    {
      // A step below ZERO, including zero and negatives, returns Value unchanged, so nothing
      // divides by zero.
      if (RoundingValue < MathEx.ZERO)
        return Value;
      switch (RoundingType)
      {
        case ERoundingType.Top:
          // Adding 0.999 and flooring keeps a quotient just above a whole step from climbing: 2.3
          // to 0.5 gives 4.6 → 5 → 2.5, but a quotient of 4.0005 stays 4.
          return Math.Floor(Value / RoundingValue + 0.999) * RoundingValue;
        case ERoundingType.Round:
          // Math.Round's default is banker's rounding, so a quotient of 2.5 gives 2.
          return Math.Round(Value / RoundingValue) * RoundingValue;
        case ERoundingType.Bottom:
          // The 0.0001 bias lifts float noise such as 3.99999 to 4 before flooring; 2.3 to 0.5
          // gives 2.0.
          return Math.Floor(Value / RoundingValue + 0.0001) * RoundingValue;
        default:
          return Value;
      }
    }

    public static double Round(double d)
    {
      return Convert.ToInt32(Math.Round(d));
    }

    public static double CosDeg(double AngleDeg)
    {
      return Math.Cos(MathEx.DegToRad(AngleDeg));
    }

    public static double SinDeg(double AngleDeg)
    {
      return Math.Sin(MathEx.DegToRad(AngleDeg));
    }

    public static double TanDeg(double AngleDeg)
    {
      return Math.Tan(MathEx.DegToRad(AngleDeg));
    }

    public static bool IsOdd(int Number)
    {
      // Tests for a non-zero remainder because -3 % 2 is -1, not 1.
      return Number % 2 != 0;
    }
  }
}
