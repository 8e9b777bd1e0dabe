/*
 * Static numeric helpers exposed to COM, built on one absolute tolerance ZERO of 1e-8. They cover
 * tolerant comparisons, linear, piecewise and Lagrange interpolation, and a least common multiple
 * found by stepping through multiples. There are also 2D rotation, min and max helpers, degree
 * trig, integer conversions and rounding to a step chosen by ERoundingType.
 * InterpolationMultipleLine hands each segment to Interpolate, and the xyz type and polygon code
 * reuse ZERO for their own equality.
 */
using System;
using System.Runtime.InteropServices;

namespace MathExtensions
{
  /// <summary>
  /// COM clients pass these integers, and Round(ERoundingType, ...) maps Top to rounding up, Round
  /// to nearest and Bottom to rounding down to a whole number of steps.
  /// </summary>
  [ComVisible(true)]
  public enum ERoundingType : int
  {
    Top    = 0,
    Round  = 1,
    Bottom = 2
  }

  [ComVisible(true)]
  public static class MathEx
  {
    // Tolerance
    public static readonly double ZERO     = 1e-8;
    public static readonly double INFINITE = 1e+30;
    
    public static bool IsZero(this double Value)
    {
      return Math.Abs(Value) <= ZERO;
    }

    /// <summary>
    /// This uses a strict &lt; while IsZero uses &lt;=, so a difference of exactly ZERO counts as
    /// zero but not as equal: IsZero(1e-8) is true and IsEqual(1e-8, 0) is false.
    /// </summary>
    public static bool IsEqual(this double Value1, double Value2)
    {
      return IsEqual(Value1, Value2, ZERO);
    }

    public static bool IsEqual(this double Value1, double Value2, double Tolerance)
    {
      return Math.Abs(Value1 - Value2) < Tolerance;
    }

    /// <summary>
    /// IsLessThan and IsGreaterOrEqualThan are exact complements around Value2 - ZERO, as are
    /// IsGreaterThan and IsLessOrEqualThan around Value2 + ZERO, so a difference within ZERO is
    /// neither less nor greater.
    /// </summary>
    public static bool IsLessThan(this double Value1, double Value2)
    {
      return (Value1 < Value2-ZERO);
    }

    public static bool IsGreaterThan(this double Value1, double Value2)
    {
      return (Value1 > Value2+ZERO);
    }

    public static bool IsGreaterOrEqualThan(this double Value1, double Value2)
    {
      return (Value1 >= Value2-ZERO);
    }

    public static bool IsLessOrEqualThan(this double Value1, double Value2)
    {
      return (Value1 <= Value2+ZERO);
    }

    /// <summary>
    /// The test is relative to Value2, so it is not symmetric: with tolerance 0.005, (100.4, 100)
    /// gives 0.4 / 100 = 0.004 and passes. When either value is within ZERO of zero it falls back
    /// to the absolute ZERO test, which avoids dividing by a near-zero Value2.
    /// </summary>
    public static bool IsApproximatelyEqual(double Value1, double Value2, double tolerance)
    {
      if (Math.Abs(Value1) > ZERO && Math.Abs(Value2) > ZERO)
      {
        return (Math.Abs((Value1 - Value2) / Value2) < tolerance);
      }
      else
      {
        return (Math.Abs(Value1 - Value2) <= ZERO);
      }
    }

    public static bool IsApproximatelyEqual(double Value1, double Value2)
    {
      return IsApproximatelyEqual(Value1, Value2, 0.005);
    }

    /// <summary>
    /// Draws a straight line through both points and extrapolates outside them: X = 2 between 0 and
    /// 4 with Y 10 and 30 gives 10 + 20 * 2 / 4 = 20. Endpoint matches are checked first, and
    /// coinciding nodes away from X give the average instead of dividing by zero.
    /// </summary>
    public static double Interpolate(double X, double Xleft, double Xright, double Yleft, double Yright)
    {
      double Result;
      if (Math.Abs(X - Xleft) < ZERO)
      {
        Result = Yleft;
      }
      else
      {
        if (Math.Abs(X - Xright) < ZERO)
        {
          Result = Yright;
        }
        else
        {
          if (Math.Abs(Xright - Xleft) < ZERO)
          {
            Result = (Yleft + Yright) / 2;
          }
          else
          {
            Result = Yleft + (Yright - Yleft) * (X - Xleft) / (Xright - Xleft);
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Sums FunctionX[i] times its Lagrange basis product, so FunctionX needs at least
    /// XArray.Length entries. Points (1, 2) and (2, 4) at X = 1.5 give 1 + 2 = 3. An empty array
    /// gives 0, and repeated X values divide by zero into infinities or NaN.
    /// </summary>
    public static double InterpolationLagrange(double X, double[] XArray, double[] FunctionX)
    {
      double Value;
      double Result = 0;
      for (int i = 0; i < XArray.Length; i++)
      {
        Value = FunctionX[i];
        for (int j = 0; j < XArray.Length; j++)
        {
          if (j != i)
          {
            Value = Value * (X - XArray[j]) / (XArray[i] - XArray[j]);
          }
        }
        Result = Result + Value;
      }
      return Result;
    }

    /// <summary>
    /// With XArray ascending, this returns Interpolate on the first segment whose range, widened by
    /// ZERO, holds X, so a shared node uses the earlier segment. X below the first node gives
    /// FunctionX[0] and X above the last gives the last value, with no extrapolation. Nodes 0, 10,
    /// 20 with values 0, 100, 400 give 50 at X = 5.
    /// </summary>
    public static double InterpolationMultipleLine(double X, double[] XArray, double[] FunctionX)
    {
      double Result = FunctionX[0];
      for (int i = 0; i < XArray.Length-1; i++)
      {
        if (X > XArray[i] - ZERO && X < XArray[i + 1] + ZERO)
        {
          return Interpolate(X, XArray[i], XArray[i + 1], FunctionX[i], FunctionX[i + 1]);
        }
      }
      if (X > XArray[XArray.Length - 1])
      {
        Result = FunctionX[XArray.Length - 1];
      }
      return Result;
    }

    public static double InterpolateInAMatrix(double[,] Matrix, double RowValue, double ColumnValue)
    {
      CInterpolateValuesInAMatrix Interpolation = new CInterpolateValuesInAMatrix(Matrix);
      return Interpolation.InterpolateFromATable(RowValue, ColumnValue);
    }

    /// <summary>
    /// Steps through multiples of the largest number up to the product of all numbers, which is
    /// itself a common multiple, and returns the first divisible by each: {4, 6} tries 6, then 12.
    /// It returns 0 when nothing qualifies, for example when a zero beside a positive number makes
    /// the product 0.
    /// </summary>
    public static int LeastCommonMultiple(int[] Numbers)
    {
      int Count = Numbers.Length;

      int Cycle;
      int MaxNumber = Numbers[0];
      for (Cycle = 0; Cycle < Count; Cycle++)
      {
        if (Numbers[Cycle] >= MaxNumber)
        {
          MaxNumber = Numbers[Cycle];
        }
      }

      int MinNumber = Numbers[0];
      for (Cycle = 0; Cycle < Count; Cycle++)
      {
        if (Numbers[Cycle] < MinNumber)
        {
          MinNumber = Numbers[Cycle];
        }
      }

      Cycle = 0;
      int Product = 1;
      for (; Cycle < Count; Cycle++)
      {
        Product = Product * Numbers[Cycle];
      }

      int i;
      int DividingCount;
      for (Cycle = MaxNumber; Cycle <= Product; Cycle += MaxNumber)
      {
        DividingCount = 0;
        for (i = 0; i < Count; i++)
        {
          if ((Cycle % Numbers[i]) == 0)
          {
            DividingCount = DividingCount + 1;
          }
        }
        if (DividingCount == Count)
        {
          return Cycle;
        }
      }
      return 0;
    }

    public static double Sqr(this double Value)
    {
      return Value * Value;
    }

    /// <summary>
    /// Rotates (X, Y) counterclockwise by Angle in radians: (1, 0) turned by pi / 2 gives about (0,
    /// 1).
    /// </summary>
    public static void RotateCoords(double X, double Y, double Angle, out double XRotated, out double YRotated)
    {
      double CosAngle;
      double SinAngle;
      CosAngle = Math.Cos(Angle);
      SinAngle = Math.Sin(Angle);
      XRotated = X * CosAngle + Y * (-SinAngle);
      YRotated = X * SinAngle + Y * CosAngle;
    }

    public static double Max(params double[] Array)
    {
      if (Array.Length == 0)
      {
        return 0;
      }
      else
      {
        double Result = Array[0];
        for (int i = 1; i < Array.Length; i++)
        {
          Result = Math.Max(Result, Array[i]);
        }
        return Result;
      }
    }

    public static double Min(params double[] Array)
    {
      if (Array.Length == 0)
      {
        return 0;
      }
      else
      {
        double Result = Array[0];
        for (int i = 1; i < Array.Length; i++)
        {
          Result = Math.Min(Result, Array[i]);
        }
        return Result;
      }
    }

    public static double MaxAbs(double Value1, double Value2)
    {
      if (Math.Abs(Value1) > Math.Abs(Value2))
      {
        return Value1;
      }
      else
      {
        return Value2;
      }
    }

    public static double MinAbs(double Value1, double Value2)
    {
      if (Math.Abs(Value1) < Math.Abs(Value2))
      {
        return Value1;
      }
      else
      {
        return Value2;
      }
    }

    // Angle Transforms

    public static double DegToRad(double AngleDeg)
    {
      return AngleDeg * Math.PI / 180;
    }

    public static double RadToDeg(double AngleRad)
    {
      return AngleRad * 180 / Math.PI;
    }

    public static int Trunc(double d)
    {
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

    /// <summary>
    /// A step below ZERO, negative steps included, returns Value unchanged. Otherwise Value is
    /// divided by the step, rounded to a whole number and multiplied back.
    /// </summary>
    public static double Round(ERoundingType RoundingType, double Value, double RoundingValue)
    {
      if (RoundingValue < ZERO)
      {
        return Value;
      }
      switch (RoundingType)
      {
        case ERoundingType.Top:
          // Adding .999 before flooring rounds up unless the quotient is within 0.001 above a
          // whole step, e.g. 10.0005 / 1 gives 10; flooring rounds negatives up as well.
          return Math.Floor(Value / RoundingValue + .999) * RoundingValue;
        case ERoundingType.Round:
          // Math.Round rounds halves to even: 25 with step 10 gives 2.5, which becomes 2, so the
          // result is 20.
          return Math.Round(Value / RoundingValue) * RoundingValue;
        case ERoundingType.Bottom:
          // The added .0001 lifts quotients just under a whole step onto it: 2.99995 with step 1
          // becomes 3.00005 and floors to 3.
          return Math.Floor(Value / RoundingValue + .0001) * RoundingValue;
        default:
          return Value;
      }
    }

    /// <summary>
    /// Rounds halves to even, 2.5 to 2 and 3.5 to 4, and hands the int back as a double. Values
    /// outside the int range throw OverflowException.
    /// </summary>
    public static double Round(double d)
    {
      return Convert.ToInt32(Math.Round(d));
    }

    public static double CosDeg(double AngleDeg)
    {
      return Math.Cos(DegToRad(AngleDeg));
    }

    public static double SinDeg(double AngleDeg)
    {
      return Math.Sin(DegToRad(AngleDeg));
    }

    public static double TanDeg(double AngleDeg)
    {
      return Math.Tan(DegToRad(AngleDeg));
    }

    // Check if a number is odd
    public static bool IsOdd(int Number)
    {
      // A negative odd number leaves remainder -1, which is also nonzero, so -3 counts as odd.
      return Number % 2 != 0;
    }
  }
}
