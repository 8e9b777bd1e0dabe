/*
 * Defines the abstract base for single finite-area shapes, each made of an outer perimeter curve
 * plus zero or more hole curves that subclasses supply through the abstract members. The base maps
 * the ISurface2D interface onto those members and compares two surfaces perimeter first, then hole
 * by hole in index order. It also presents each surface as a shape holding exactly one surface,
 * namely itself. The generic subclass casts the untyped Internal* transform results to the
 * concrete type T, so those overrides must return a T or the cast throws InvalidCastException.
 */
using System;
using Bentley.GeometryNET;
using Bentley.Structural.GeometryApi1;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
{
    /// <summary>
    /// Represents a generic 2D shape that occupies a finite area.
    /// </summary>
    public abstract class Surface2D : Shape2D<Surface2D>,
                                      Bentley.Structural.GeometryApi1.ISurface2D
    {
        #region Public
        /// <summary>
        /// Subclasses report their kind here; the explicit ISurface2D.SurfaceType below forwards to
        /// it.
        /// </summary>
        public abstract Bentley.Structural.GeometryApi1.Surface2DType SurfaceType
        {
            get;
        }

        public abstract int HoleCount
        {
            get;
        }

        /// <summary>
        /// PerimeterSurface2D accepts indices 0 to HoleCount - 1 and throws outside that range.
        /// </summary>
        public abstract Curve2D HolePerimeter(int index);

        public abstract Curve2D Perimeter
        {
            get;
        }

        #endregion //Public

        #region private
        #region ISurface2D Members

        Bentley.Structural.GeometryApi1.Surface2DType Bentley.Structural.GeometryApi1.ISurface2D.SurfaceType
        {
            get { return this.SurfaceType; }
        }

        Bentley.Structural.GeometryApi1.ICurve2D Bentley.Structural.GeometryApi1.ISurface2D.Perimeter
        {
            get { return this.Perimeter; }
        }

        int Bentley.Structural.GeometryApi1.ISurface2D.HoleCount
        {
            get { return this.HoleCount; }
        }

        Bentley.Structural.GeometryApi1.ICurve2D Bentley.Structural.GeometryApi1.ISurface2D.HolePerimeter(int index)
        {
            return this.HolePerimeter(index);
        }

        /// <summary>
        /// The interface transform members convert their interface arguments with SC.Cast and
        /// forward to this class's own transform methods.
        /// </summary>
        Bentley.Structural.GeometryApi1.ISurface2D Bentley.Structural.GeometryApi1.ISurface2D.Translated(Bentley.Structural.GeometryApi1.IVector2D distance)
        {
            return Translated(SC.Cast(distance));
        }

        Bentley.Structural.GeometryApi1.ISurface2D Bentley.Structural.GeometryApi1.ISurface2D.RotatedAbout(Bentley.Structural.GeometryApi1.IPoint2D center, double angle)
        {
            return RotatedAbout(SC.Cast(center), angle);
        }

        Bentley.Structural.GeometryApi1.ISurface2D Bentley.Structural.GeometryApi1.ISurface2D.Rotated(double angle)
        {
            return Rotated(angle);
        }

        Bentley.Structural.GeometryApi1.ISurface2D Bentley.Structural.GeometryApi1.ISurface2D.MirroredAboutYAxis()
        {
            return MirroredAboutYAxis();
        }

        Bentley.Structural.GeometryApi1.ISurface2D Bentley.Structural.GeometryApi1.ISurface2D.Scaled(double scaleFactor)
        {
            return Scaled(scaleFactor);
        }
        #endregion
        #region Geometric2D
        /// <summary>
        /// Returns false at the first mismatch: the other object is not a Surface2D, the perimeters
        /// differ, the hole counts differ, or a hole pair differs. Holes are matched by position,
        /// so two surfaces listing the same holes in a different order compare unequal. Both
        /// tolerances pass unchanged to every curve comparison; PerimeterSurface2D.Equals(object)
        /// calls this with zero for both, demanding exact equality.
        /// </summary>
        public override bool Equals(Geometric other, double proportionalTolerance, double absoluteTolerance)
        {
            Surface2D other2 = other as Surface2D;
            if (other2 == null)
                return false;

            if (!this.Perimeter.Equals(other2.Perimeter, proportionalTolerance, absoluteTolerance))
                return false;

            int holes = this.HoleCount;
            if (holes != other2.HoleCount)
                return false;

            // The counts already match here, so HolePerimeter(i) is in range on both sides.
            for (int i = 0; i < holes; i++)
            {
                if (!this.HolePerimeter(i).Equals(other2.HolePerimeter(i), proportionalTolerance, absoluteTolerance))
                    return false;
            }

            return true;
        }
        #endregion //Geometric2D

        #region Shape2D
        /// <summary>
        /// Gets the type of this shape.
        /// </summary>
        public override Shape2DType ShapeType
        {
            get
            {
                return Shape2DType.Surface2D;
            }
        }

        /// <summary>
        /// Returns the number of solids or surfaces contained in the 2D Shape
        /// </summary>
        public override int SurfaceCount
        {
            // A lone surface always counts as one, whereas MultiSurface2D reports the length of
            // its surface array.
            get { return  1; }
        }

        /// <summary>
        /// Return the base surfaces of the given index.
        /// </summary>
        /// <param name="index">Zero-based surface index</param>
        /// <returns>Surface2D object at the given index</returns>
        public override Surface2D Surface(int index)
        {
            // Only index 0 is valid: Surface(1) throws, while Surface(0) returns this same
            // instance rather than a copy.
            if (index != 0)
            {
                ExceptionHelper.ThrowArgumentInvalid("index", "Index must be less than SurfaceCount.");
            }

            return this;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Strongly-typed Surface2D
    /// </summary>
    public abstract class Surface2D<T> : Surface2D where T : Surface2D
    {
        #region public

        /// <summary>
        /// For example, PerimeterSurface2D derives from Surface2D&lt;PerimeterSurface2D&gt; and its
        /// InternalTransformed builds a new PerimeterSurface2D, so this returns that type and
        /// callers need no cast.
        /// </summary>
        public T Transformed(DTransform3d transform)
        {
            return (T) this.InternalTransformed(transform);
        }

        public T MirroredAboutYAxis()
        {
            return (T)this.InternalMirroredAboutYAxis();
        }

        public T Rotated(double angle)
        {
           return (T)this.InternalRotated(angle);
        }



        public T RotatedAbout(Point2D center, double angle)
        {
            return (T)this.InternalRotatedAbout(center, angle);
        }

        public T Scaled(double scaleFactor)
        {
            return (T)this.InternalScaled(scaleFactor);
        }

        public T Translated(Vector2D distance)
        {
            return (T)this.InternalTranslated(distance);
        }
        #endregion
    }
}
