/*
 * Maps points between global coordinates and a local frame made of three axis vectors and an
 * origin, and turns that frame by rotations. A private struct keeps the axes as the rows of a 3x3
 * array plus the origin. Going to local subtracts the origin and takes the dot product with each
 * row; going back multiplies by the transpose and adds the origin. Axis holds one such struct in a
 * mutable field and forwards every call to it, so a rotation changes the frame in place and
 * affects all later conversions, while the origin stays as constructed.
 */
namespace MathExtensions.XYZ
{
	public class Axis
	{
		/// <summary>
		/// Rows 0, 1 and 2 of mMatrix are the local X, Y and Z axes in global coordinates; mOrigin
		/// is the local origin in global coordinates.
		/// </summary>
		private struct STransformationMatrix
		{
			private readonly double[,] mMatrix;

			private readonly xyz mOrigin;

			public double this[int Row, int Column] => mMatrix[Row, Column];

			/// <summary>
			/// Stores the caller's array reference rather than a copy, so Identity and any later
			/// write to that array act on the same storage.
			/// </summary>
			public STransformationMatrix(double[,] Matrix, xyz Origin)
			{
				mMatrix = Matrix;
				mOrigin = Origin;
			}

			public STransformationMatrix(xyz u, xyz v, xyz w, xyz Origin)
			{
				mMatrix = new double[3, 3];
				mMatrix[0, 0] = u.x;
				mMatrix[0, 1] = u.y;
				mMatrix[0, 2] = u.z;
				mMatrix[1, 0] = v.x;
				mMatrix[1, 1] = v.y;
				mMatrix[1, 2] = v.z;
				mMatrix[2, 0] = w.x;
				mMatrix[2, 1] = w.y;
				mMatrix[2, 2] = w.z;
				mOrigin = Origin;
			}

			public void Identity()
			{
				for (int i = 0; i < 3; i++)
				{
					for (int j = 0; j < 3; j++)
					{
						mMatrix[i, j] = ((i != j) ? 0.0 : 1.0);
					}
				}
			}

			/// <summary>
			/// The angle is negated before the Rodrigues matrix is built so that, after
			/// post-multiplication, each local axis turns by +AngleDeg about the global axis. Point
			/// gives only a direction: it is normalised, and its position plays no part.
			/// </summary>
			public void Rotate(double AngleDeg, xyz Point)
			{
				double sin = MathEx.SinDeg(0.0 - AngleDeg);
				double cos = MathEx.CosDeg(0.0 - AngleDeg);
				xyz axis = Point.Unitary();
				double[,] rotation = new double[3, 3];
				rotation[0, 0] = 1.0 + (1.0 - cos) * (axis.x * axis.x - 1.0);
				rotation[0, 1] = 0.0 - axis.z * sin + (1.0 - cos) * axis.x * axis.y;
				rotation[0, 2] = axis.y * sin + (1.0 - cos) * axis.x * axis.z;
				rotation[1, 0] = axis.z * sin + (1.0 - cos) * axis.x * axis.y;
				rotation[1, 1] = 1.0 + (1.0 - cos) * (axis.y * axis.y - 1.0);
				rotation[1, 2] = 0.0 - axis.x * sin + (1.0 - cos) * axis.y * axis.z;
				rotation[2, 0] = 0.0 - axis.y * sin + (1.0 - cos) * axis.x * axis.z;
				rotation[2, 1] = axis.x * sin + (1.0 - cos) * axis.y * axis.z;
				rotation[2, 2] = 1.0 + (1.0 - cos) * (axis.z * axis.z - 1.0);
				// Post-multiplication applies the rotation about an axis given in global
				// coordinates. The origin does not move.
				this *= new STransformationMatrix(rotation, mOrigin);
			}

			public void RotateAboutX(double AngleDeg)
			{
				double sin = MathEx.SinDeg(0.0 - AngleDeg);
				double cos = MathEx.CosDeg(0.0 - AngleDeg);
				double[,] matrix = new double[3, 3];
				matrix[0, 0] = 1.0;
				matrix[0, 1] = 0.0;
				matrix[0, 2] = 0.0;
				matrix[1, 0] = 0.0;
				matrix[1, 1] = cos;
				matrix[1, 2] = 0.0 - sin;
				matrix[2, 0] = 0.0;
				matrix[2, 1] = sin;
				matrix[2, 2] = cos;
				// Post-multiplication rotates about the global X axis, as Rotate does about its
				// global axis.
				this *= new STransformationMatrix(matrix, xyz.ZERO);
			}

			public void RotateAboutY(double AngleDeg)
			{
				double sin = MathEx.SinDeg(0.0 - AngleDeg);
				double cos = MathEx.CosDeg(0.0 - AngleDeg);
				double[,] matrix = new double[3, 3];
				matrix[0, 0] = cos;
				matrix[0, 1] = 0.0;
				matrix[0, 2] = sin;
				matrix[1, 0] = 0.0;
				matrix[1, 1] = 1.0;
				matrix[1, 2] = 0.0;
				matrix[2, 0] = 0.0 - sin;
				matrix[2, 1] = 0.0;
				matrix[2, 2] = cos;
				this *= new STransformationMatrix(matrix, xyz.ZERO);
			}

			/// <summary>
			/// Example, starting from identity, RotateAboutZ(90): sin is -1 and cos is 0, so the
			/// rows become (0, 1, 0), (-1, 0, 0), (0, 0, 1), and local X now points along global Y.
			/// </summary>
			public void RotateAboutZ(double AngleDeg)
			{
				double sin = MathEx.SinDeg(0.0 - AngleDeg);
				double cos = MathEx.CosDeg(0.0 - AngleDeg);
				double[,] matrix = new double[3, 3];
				matrix[0, 0] = cos;
				matrix[0, 1] = 0.0 - sin;
				matrix[0, 2] = 0.0;
				matrix[1, 0] = sin;
				matrix[1, 1] = cos;
				matrix[1, 2] = 0.0;
				matrix[2, 0] = 0.0;
				matrix[2, 1] = 0.0;
				matrix[2, 2] = 1.0;
				this *= new STransformationMatrix(matrix, xyz.ZERO);
			}

			/// <summary>
			/// Returns local coordinates. With Translate the origin is subtracted first; Translate
			/// false suits directions. Example: identity axes at origin (1, 2, 3) map (4, 2, 3) to
			/// (3, 0, 0).
			/// </summary>
			public xyz MultiplyBy(xyz Point, bool Translate)
			{
				if (Translate)
				{
					Point -= mOrigin;
				}
				return new xyz(Point.x * mMatrix[0, 0] + Point.y * mMatrix[0, 1] + Point.z * mMatrix[0, 2], Point.x * mMatrix[1, 0] + Point.y * mMatrix[1, 1] + Point.z * mMatrix[1, 2], Point.x * mMatrix[2, 0] + Point.y * mMatrix[2, 1] + Point.z * mMatrix[2, 2]);
			}

			public xyz MultiplyBy(xyz Point)
			{
				return MultiplyBy(Point, Translate: true);
			}

			/// <summary>
			/// Uses the transpose of the row matrix, which undoes MultiplyBy only when the three
			/// rows are orthonormal; Axis(u, v, w, Origin) does not normalise them.
			/// </summary>
			public xyz DivideBy(xyz Point, bool Translate)
			{
				xyz result = new xyz(Point.x * mMatrix[0, 0] + Point.y * mMatrix[1, 0] + Point.z * mMatrix[2, 0], Point.x * mMatrix[0, 1] + Point.y * mMatrix[1, 1] + Point.z * mMatrix[2, 1], Point.x * mMatrix[0, 2] + Point.y * mMatrix[1, 2] + Point.z * mMatrix[2, 2]);
				if (Translate)
				{
					result += mOrigin;
				}
				return result;
			}

			public xyz DivideBy(xyz Point)
			{
				return DivideBy(Point, Translate: true);
			}

			/// <summary>
			/// Only M1's origin is kept, so a rotation leaves the origin alone whatever origin the
			/// right-hand operand carries.
			/// </summary>
			public static STransformationMatrix operator *(STransformationMatrix M1, STransformationMatrix M2)
			{
				return new STransformationMatrix(Matrixes.Multiply(M1.mMatrix, M2.mMatrix), M1.mOrigin);
			}
		}

		/// <summary>
		/// Must stay a non-readonly field: the rotation methods reassign the struct through this,
		/// and on a readonly field each call would act on a copy and lose the rotation.
		/// </summary>
		private STransformationMatrix mMatrix;

		public Axis()
		{
			mMatrix = new STransformationMatrix(xyz.UNITARY_X, xyz.UNITARY_Y, xyz.UNITARY_Z, xyz.ZERO);
		}

		public Axis(xyz Origin)
		{
			mMatrix = new STransformationMatrix(xyz.UNITARY_X, xyz.UNITARY_Y, xyz.UNITARY_Z, Origin);
		}

		public Axis(xyz u, xyz v, xyz w, xyz Origin)
		{
			mMatrix = new STransformationMatrix(u, v, w, Origin);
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

		public xyz[] ToLocal(xyz[] Points)
		{
			xyz[] array = new xyz[Points.Length];
			for (int i = 0; i < Points.Length; i++)
			{
				array[i] = ToLocal(Points[i]);
			}
			return array;
		}

		public void Rotate(double AngleDeg, xyz Point)
		{
			mMatrix.Rotate(AngleDeg, Point);
		}

		public void RotateAboutX(double AngleDeg)
		{
			mMatrix.RotateAboutX(AngleDeg);
		}

		public void RotateAboutY(double AngleDeg)
		{
			mMatrix.RotateAboutY(AngleDeg);
		}

		public void RotateAboutZ(double AngleDeg)
		{
			mMatrix.RotateAboutZ(AngleDeg);
		}
	}
}
