using System;
using Bentley.Structural.GeometryApi1;

using Bentley.GeometryNET;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
{
	/// <summary>
	/// Gives 2D shapes default transforms, each built as a DTransform3d and routed through
	/// InternalTransformed; subclasses override the Internal methods for shortcuts.
	/// </summary>
	public abstract class Geometric2D : Geometric, IGeometric2D
	{
		// Implements IGeometric.
		public override Int32 Dimensions
		{
			get
			{
				return 2;
			}
		}

		// Implements IGeometric2D. This is the abstract base class, so it leaves
		// the required methods to subclasses.
		public abstract BoundingBox2D BoundingBox();

		// Design:
		// Default implementations of the transformations all use general transformations
		// and should be overridden to provide shortcuts when available. When classes
		// support these operations, they should reexport the methods so that they can
		// return the classes themselves instead of the IGeometric2D interface type.

		protected abstract Geometric2D InternalTransformed(DTransform3d transform);
		IGeometric2D IGeometric2D.MirroredAboutYAxis()
		{
			return MirroredAboutYAxis();
		}
		protected virtual Geometric2D InternalMirroredAboutYAxis()
		{
			// This negates x only, which mirrors the shape across the line x = 0.
			DTransform3d transform = new DTransform3d(-1, 0, 0,  // x' = -x
													   0, 1, 0,  // y' = y
													   0, 0, 1); // z' = z

			return InternalTransformed(transform);
		}
		/// <summary>
		/// The angle is in radians, positive counter-clockwise, and the rotation is about the Z
		/// axis through center.
		/// </summary>
		protected virtual Geometric2D InternalRotatedAbout(Point2D center, double angle)
		{
			DPoint3d centerPoint = center.ToDPoint3d();
			DVector3d axis = DVector3d.UnitZ;
			Angle radAngle = Angle.FromRadians(angle);
			DTransform3d transform = DTransform3d.FromRotationAroundLine(centerPoint,
																		 axis,
																		 radAngle);
			return InternalTransformed(transform);
		}
		protected virtual Geometric2D InternalRotated(double angle)
		{
			// Rotates about the origin, not about the shape's own center.
			DPoint3d centerPoint = DPoint3d.Zero;
			DVector3d axis = DVector3d.UnitZ;
			Angle radAngle = Angle.FromRadians(angle);
			DTransform3d transform = DTransform3d.FromRotationAroundLine(centerPoint,
																		 axis,
																		 radAngle);
			return InternalTransformed(transform);
		}
		protected virtual Geometric2D InternalScaled(double scaleFactor)
		{
			// Scaling is uniform and about the origin, so a shape away from the origin also moves.
			// For example, (2,0) scaled by 3 becomes (6,0).
			DTransform3d transform = DTransform3d.Scale(scaleFactor);
			return InternalTransformed(transform);
		}
		protected virtual Geometric2D InternalTranslated(Vector2D distance)
		{
			DTransform3d transform = DTransform3d.FromTranslation(distance.ToDVector3d());
			return InternalTransformed(transform);
		}

		// Public methods for callers of more specific classes like Geometric2D.
		public Geometric2D Transformed(DTransform3d transform)
		{
			return InternalTransformed(transform);
		}
		public Geometric2D MirroredAboutYAxis()
		{
			return InternalMirroredAboutYAxis();
		}
		public Geometric2D Rotated(double angle)
		{
			return InternalRotated(angle);
		}
		public Geometric2D RotatedAbout(Point2D center, double angle)
		{
			return InternalRotatedAbout(center, angle);
		}
		public Geometric2D Scaled(double scaleFactor)
		{
			return InternalScaled(scaleFactor);
		}
		public Geometric2D Translated(Vector2D distance)
		{
			return InternalTranslated(distance);
		}
		// From IGeometric2D
		IGeometric2D IGeometric2D.Translated(IVector2D distance)
		{
			return Translated(SC.Cast(distance));
		}

		IGeometric2D IGeometric2D.RotatedAbout(IPoint2D center, double angle)
		{
			return RotatedAbout(SC.Cast(center), angle);
		}

		IGeometric2D IGeometric2D.Rotated(double angle)
		{
			return Rotated(angle);
		}

		IGeometric2D IGeometric2D.Scaled(double scaleFactor)
		{
			return Scaled(scaleFactor);
		}

		IBoundingBox2D IGeometric2D.BoundingBox()
		{
			return this.BoundingBox();
		}

		// Constructor
		protected Geometric2D() {}
	}

	/// <summary>
	/// T names the concrete subclass; each override of InternalTransformed must return a T, or
	/// these casts throw InvalidCastException.
	/// </summary>
	public abstract class Geometric2D<T> : Geometric2D where T : Geometric2D
	{
		// Reexports the transformations so that they return the class itself
		// instead of Geometric2D.
		public T Transformed(DTransform3d transform)
		{
			return (T)InternalTransformed(transform);
		}
		public T MirroredAboutYAxis()
		{
			return (T)InternalMirroredAboutYAxis();
		}
		public T Rotated(double angle)
		{
			return (T)InternalRotated(angle);
		}
		public T RotatedAbout(Point2D center, double angle)
		{
			return (T)InternalRotatedAbout(center, angle);
		}
		public T Scaled(double scaleFactor)
		{
			return (T)InternalScaled(scaleFactor);
		}
		public T Translated(Vector2D distance)
		{
			return (T)InternalTranslated(distance);
		}

		// Constructor
		protected Geometric2D() {}
	}
	}
