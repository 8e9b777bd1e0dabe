/*
 * Converts points between a global frame and a local frame whose axes u, v, w and origin are kept
 * as rows of a 4x4 array inside the nested STransformationMatrix. ToLocal subtracts the origin and
 * projects onto each axis. ToGlobal sums the axes weighted by the local coordinates, then adds the
 * origin back. Rotate changes the 3x3 axis block in place, so later conversions use the rotated
 * axes while the origin row stays as it was.
 */
using System;

namespace MathExtensions.XYZ;

public class CAxis
{
    private struct STransformationMatrix
    {
        private readonly double[,] mValues;

        /// <summary>
        /// Only the top-left 3x3 axis blocks take part: both are copied out, combined as
        /// Matrixes.Multiply(current, other) with the current axes on the left, and the product is
        /// written back into mValues, leaving row 3 (the origin) and column 3 untouched.
        /// </summary>
        private void Multiply(STransformationMatrix Matrix)
        {
            double[,] current = new double[3, 3];
            double[,] other = new double[3, 3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    current[i, j] = mValues[i, j];
                    other[i, j] = Matrix[i, j];
                }
            }
            double[,] product = Matrixes.Multiply(current, other);
            for (int k = 0; k < 3; k++)
            {
                for (int l = 0; l < 3; l++)
                {
                    mValues[k, l] = product[k, l];
                }
            }
        }

        /// <summary>
        /// Rows 0 to 2 hold the axes u, v and w with 0 in column 3. Row 3 holds the origin with 1
        /// in its last column.
        /// </summary>
        public STransformationMatrix(xyz u, xyz v, xyz w, xyz Origin)
        {
            mValues = new double[4, 4];
            mValues[0, 0] = u.x;
            mValues[0, 1] = u.y;
            mValues[0, 2] = u.z;
            mValues[0, 3] = 0.0;
            mValues[1, 0] = v.x;
            mValues[1, 1] = v.y;
            mValues[1, 2] = v.z;
            mValues[1, 3] = 0.0;
            mValues[2, 0] = w.x;
            mValues[2, 1] = w.y;
            mValues[2, 2] = w.z;
            mValues[2, 3] = 0.0;
            mValues[3, 0] = Origin.x;
            mValues[3, 1] = Origin.y;
            mValues[3, 2] = Origin.z;
            mValues[3, 3] = 1.0;
        }

        /// <summary>
        /// Resets rows 0 to 2 to the unit axes with 0 in column 3; row 3, the origin, is not
        /// touched.
        /// </summary>
        public void Identity()
        {
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    mValues[i, j] = ((i == j) ? 1.0 : 0.0);
                }
            }
        }

        /// <summary>
        /// Angle is in degrees and is negated before conversion to radians. Each component of Point
        /// whose magnitude exceeds MathEx.ZERO adds a rotation about that global axis, with its
        /// sine and cosine entries scaled by the component, applied in x, y, z order.
        /// </summary>
        public void Rotate(double Angle, xyz Point)
        {
            double sin = Math.Sin(-Angle * Math.PI / 180.0);
            double cos = Math.Cos(-Angle * Math.PI / 180.0);
            if (Math.Abs(Point.x) > MathEx.ZERO)
            {
                Multiply(new STransformationMatrix(xyz.UNITARY_X, new xyz(0.0, Point.x * cos, Point.x * -sin), new xyz(0.0, Point.x * sin, Point.x * cos), xyz.ZERO));
            }
            if (Math.Abs(Point.y) > MathEx.ZERO)
            {
                Multiply(new STransformationMatrix(new xyz(Point.y * cos, 0.0, Point.y * sin), xyz.UNITARY_Y, new xyz(Point.y * -sin, 0.0, Point.y * cos), xyz.ZERO));
            }
            if (Math.Abs(Point.z) > MathEx.ZERO)
            {
                Multiply(new STransformationMatrix(new xyz(Point.z * cos, Point.z * -sin, 0.0), new xyz(Point.z * sin, Point.z * cos, 0.0), xyz.UNITARY_Z, xyz.ZERO));
            }
        }

        /// <summary>
        /// Local coordinates are the dot products of the shifted point with each axis row, e.g.
        /// u=(0,1,0), v=(-1,0,0), w=(0,0,1), origin (1,0,0): point (1,2,0) becomes (0,2,0), then
        /// (2,0,0).
        /// </summary>
        public xyz MultiplyBy(xyz Point, bool Translate)
        {
            xyz result = default(xyz);
            if (Translate)
            {
                Point.x -= mValues[3, 0];
                Point.y -= mValues[3, 1];
                Point.z -= mValues[3, 2];
            }
            result.x = Point.x * mValues[0, 0] + Point.y * mValues[0, 1] + Point.z * mValues[0, 2];
            result.y = Point.x * mValues[1, 0] + Point.y * mValues[1, 1] + Point.z * mValues[1, 2];
            result.z = Point.x * mValues[2, 0] + Point.y * mValues[2, 1] + Point.z * mValues[2, 2];
            return result;
        }

        public xyz MultiplyBy(xyz Point)
        {
            return MultiplyBy(Point, true);
        }

        /// <summary>
        /// Uses the transpose of the axis block, x*u + y*v + z*w, then adds the origin, e.g.
        /// (2,0,0) with the axes above gives (0,2,0) plus (1,0,0) = (1,2,0). It undoes MultiplyBy
        /// when the axes are orthonormal.
        /// </summary>
        public xyz DivideBy(xyz Point, bool Translate)
        {
            xyz result = default(xyz);
            result.x = Point.x * mValues[0, 0] + Point.y * mValues[1, 0] + Point.z * mValues[2, 0];
            result.y = Point.x * mValues[0, 1] + Point.y * mValues[1, 1] + Point.z * mValues[2, 1];
            result.z = Point.x * mValues[0, 2] + Point.y * mValues[1, 2] + Point.z * mValues[2, 2];
            if (Translate)
            {
                result.x += mValues[3, 0];
                result.y += mValues[3, 1];
                result.z += mValues[3, 2];
            }
            return result;
        }

        public xyz DivideBy(xyz Point)
        {
            return DivideBy(Point, true);
        }

        public double this[int Row, int Column] => mValues[Row, Column];
    }

    /// <summary>
    /// Every conversion and Rotate goes through this field.
    /// </summary>
    private STransformationMatrix mMatrix;

    private void InitializeMatrix(xyz u, xyz v, xyz w, xyz Origin)
    {
        mMatrix = new STransformationMatrix(u, v, w, Origin);
    }

    public CAxis()
    {
        InitializeMatrix(xyz.UNITARY_X, xyz.UNITARY_Y, xyz.UNITARY_Z, xyz.ZERO);
    }

    public CAxis(xyz Origin)
    {
        InitializeMatrix(xyz.UNITARY_X, xyz.UNITARY_Y, xyz.UNITARY_Z, Origin);
    }

    public CAxis(xyz u, xyz v, xyz w, xyz Origin)
    {
        InitializeMatrix(u, v, w, Origin);
    }

    public xyz ToGlobal(xyz Point)
    {
        return mMatrix.DivideBy(Point);
    }

    public xyz ToGlobal(xyz Point, bool Translate)
    {
        return mMatrix.DivideBy(Point, Translate);
    }

    public xyz ToLocal(xyz Point)
    {
        return mMatrix.MultiplyBy(Point);
    }

    public xyz ToLocal(xyz Point, bool Translate)
    {
        return mMatrix.MultiplyBy(Point, Translate);
    }

    /// <summary>
    /// Converts each point with translation into a new array of the same length. An empty input
    /// gives an empty array, and a null input throws on Points.Length.
    /// </summary>
    public xyz[] ToLocal(xyz[] Points)
    {
        xyz[] array = new xyz[Points.Length];
        for (int i = 0; i < Points.Length; i++)
        {
            array[i] = ToLocal(Points[i]);
        }
        return array;
    }

    /// <summary>
    /// The rotation changes this axis system in place for all later ToLocal and ToGlobal calls.
    /// </summary>
    public void Rotate(double Alfa, xyz Point)
    {
        mMatrix.Rotate(Alfa, Point);
    }
}
