namespace Bentley.Structural.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using System.Xml;
    using Bentley.Structural.GeometryApi1;
    using SC = Bentley.Structural.Geometry.StaticCaster;

    /// <summary>
    /// A Perimeter Surface is surface which has a perimeter and optionally a set of "holes". The
    /// holes are well-contained within the perimeter but are not attached to the perimeter.
    /// </summary>
    public class PerimeterSurface2D : Surface2D<PerimeterSurface2D>, Bentley.Structural.GeometryApi1.IPerimeterSurface2D
    {
        #region private
        /// <summary>
        /// The outer perimeter
        /// </summary>
        private Curve2D m_outerPerimeter;

        /// <summary>
        /// The holes in the perimeter
        /// </summary>
        private Curve2D[] m_holes;

        #region IPerimeterSurface2D Members

        Bentley.Structural.GeometryApi1.IPerimeterSurface2D Bentley.Structural.GeometryApi1.IPerimeterSurface2D.Translated(Bentley.Structural.GeometryApi1.IVector2D distance)
        {
            return Translated(SC.Cast(distance));
        }

        Bentley.Structural.GeometryApi1.IPerimeterSurface2D Bentley.Structural.GeometryApi1.IPerimeterSurface2D.RotatedAbout(Bentley.Structural.GeometryApi1.IPoint2D center, double angle)
        {
            return RotatedAbout(SC.Cast(center), angle);
        }

        Bentley.Structural.GeometryApi1.IPerimeterSurface2D Bentley.Structural.GeometryApi1.IPerimeterSurface2D.Rotated(double angle)
        {
            return Rotated(angle);
        }

        Bentley.Structural.GeometryApi1.IPerimeterSurface2D Bentley.Structural.GeometryApi1.IPerimeterSurface2D.MirroredAboutYAxis()
        {
            return MirroredAboutYAxis();
        }

        Bentley.Structural.GeometryApi1.IPerimeterSurface2D Bentley.Structural.GeometryApi1.IPerimeterSurface2D.Scaled(double scaleFactor)
        {
            return Scaled(scaleFactor);
        }
        #endregion

        #endregion


        #region public
        /// <summary>
        /// Don't verify closures.
        /// </summary>
        public static double DontCheckClosure = double.MaxValue;

        /// <summary>
        /// Initializes a new instance of the PerimeterSurface2D class.  Precondition: if
        /// closureTolerance is not DontCheckClosure then the outer perimeter
        /// must be closed within closureTolerance.
        /// </summary>
        /// <param name="outerPerimeter">The outer 2D perimeter.</param>
        /// <param name="closureTolerance">
        /// Tolerance for imprecise closure, or DontCheckClosure to skip the check.
        /// </param>
        public PerimeterSurface2D(Curve2D outerPerimeter, double closureTolerance)
            : this(outerPerimeter, null, closureTolerance)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PerimeterSurface2D class.
        /// </summary>
        /// <param name="outerPerimeter">The outer 2D perimeter.</param>
        /// <param name="holes">The 2D holes.</param>
        /// <param name="closureTolerance">
        /// Tolerance for imprecise closure, or DontCheckClosure to skip the check.
        /// </param>
        public PerimeterSurface2D(Curve2D outerPerimeter, Curve2D[] holes, double closureTolerance)
        {
            // The decision to check is made once and applies to both the outer perimeter and every
            // hole.
            bool checkClosure = closureTolerance != DontCheckClosure;

            // The first argument passed to IsClosed is 0 and the second is the caller's tolerance.
            if (checkClosure && !outerPerimeter.IsClosed(0, closureTolerance))
            {
                ExceptionHelper.ThrowArgumentInvalid("outerPerimeter", "Outer perimeter of Perimeter Surface must be closed curve.");
            }

            this.m_outerPerimeter = outerPerimeter;
            // A null hole array is treated as no holes, so HoleCount is 0 rather than the
            // constructor throwing.
            int numHoles = (holes != null) ? holes.Length : 0;
            // The holes are copied into a private array, so the caller's array can change later
            // without affecting this surface.
            this.m_holes = new Curve2D[numHoles];

            for (int i = 0; i < numHoles; ++i)
            {
                // A null hole element throws NullReferenceException here when closure is checked.
                // When checking is skipped, it is stored as is.
                if (checkClosure && !holes[i].IsClosed(0, closureTolerance))
                {
                    // The message gives the zero-based index of the first hole that fails; no
                    // later holes are checked.
                    ExceptionHelper.ThrowArgumentInvalid("holes", "Hole #" + i + " perimeter is not a closed curve.");
                }

                this.m_holes[i] = holes[i];
            }
        }

        /// <summary>
        /// Returns a polygon shape using the given x and y coordinates.
        /// </summary>
        /// <param name="x">The x coordinates of the vertices.</param>
        /// <param name="y">The y coordinates of the vertices.</param>
        /// <returns>The polygon shape.</returns>
        public static Surface2D NewPolygon2D(double[] x, double[] y)
        {
            // AddPointToClose is passed so that the polyline gets a closing point, which is why
            // the closure check is skipped here.
            Polyline2D boundary = new Polyline2D(x, y, PolylineCreationFlags.AddPointToClose);
            return new PerimeterSurface2D(boundary, DontCheckClosure);
        }

        /// <summary>
        /// Returns a polygon shape using the given point array.
        /// </summary>
        /// <param name="points">The points array.</param>
        /// <returns>The polygon shape.</returns>
        public static Surface2D NewPolygon2D(Point2D[] points)
        {
            Polyline2D boundary = new Polyline2D(points, PolylineCreationFlags.AddPointToClose);
            return new PerimeterSurface2D(boundary, PerimeterSurface2D.DontCheckClosure);
        }

        /// <summary>
        /// Returns a circular Perimeter Surface2D with given center and radius.
        /// </summary>
        /// <param name="centerX">Circle center X</param>
        /// <param name="centerY">Circle center Y</param>
        /// <param name="radius">Radius</param>
        /// <returns>Perimeter surface representing a circle</returns>
        public static Surface2D NewCircle2D(double centerX, double centerY, double radius)
        {
            return NewCircle2D(new Point2D(centerX, centerY), radius);
        }

        /// <summary>
        /// Returns a circular Perimeter Surface2D with given center and radius.
        /// </summary>
        /// <param name="center">circle center</param>
        /// <param name="radius">Radius</param>
        /// <returns>Perimeter surface representing a circle</returns>
        public static Surface2D NewCircle2D(Point2D center, double radius)
        {
            const double START_ANGLE = 0.0;
            // A full sweep of 2π gives a complete circle, so it is treated as closed without any
            // check.
            const double SWEEP_ANGLE = 2.0 * System.Math.PI;

            EllipticalArc2D arc = new EllipticalArc2D(center, radius, START_ANGLE, SWEEP_ANGLE);

            return new PerimeterSurface2D(arc, DontCheckClosure);
        }

        /// <summary>
        /// Return the PerimeterSurface from an Xml stream.
        /// </summary>
        /// <param name="reader">Xml reader positioned at a PerimeterSurface2D element</param>
        /// <returns>Perimeter Surface decoded from xml</returns>
        public static PerimeterSurface2D New(XmlReader reader)
        {
            Geometric.CheckAtElementType(reader, "PerimeterSurface2D");
            reader.ReadStartElement();

            // The first child element is always the outer perimeter, and every following child is
            // a hole. This matches the order ToXml writes them in.
            Curve2D perimeter = (Curve2D) GeometryParser.ParseXml(reader);
            List<Curve2D> holes = new List<Curve2D>();

            // Reads children up to the closing tag. If the perimeter is the only child, the result
            // has no holes.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                holes.Add((Curve2D) GeometryParser.ParseXml(reader));
            }

            reader.ReadEndElement();
            // Closure is not checked for XML input, so curves that were stored unclosed are
            // accepted as read.
            return new PerimeterSurface2D(perimeter, holes.ToArray(), DontCheckClosure);
        }

        #region Geometric
        /// <summary>
        /// Compares this perimeter surface with any other object to determine if the other object is
        /// derived from the same perimeter surface class and
        /// numerically identical.
        /// </summary>
        /// <param name="other">The other object to compare.</param>
        /// <returns>True if this object equals the other parameter, false otherwise.</returns>
        public override bool Equals(object other)
        {
            // Zero tolerances give exact comparison. The inherited tolerant Equals from Surface2D
            // performs the actual comparison.
            return Equals(other as PerimeterSurface2D, 0.0, 0.0);
        }

        /// <summary>
        /// Evaluates a hashcode for this perimeter surface.
        /// </summary>
        /// <returns>The hashcode for this perimeter surface.</returns>
        public override int GetHashCode()
        {
            int numHoles = this.HoleCount;
            int hash = 11;

            hash = 17 * hash + numHoles;
            // The outer perimeter is always hashed, while holes are sampled as in MultiSurface2D.
            // For example, 12 holes give skip 3, hashing indices 0, 3, 6 and 9.
            hash = 17 * hash + m_outerPerimeter.GetHashCode();

            int skip = Math.Max(numHoles / 4, 1);
            for (int i = 0; i < numHoles; i += skip)
            {
                hash = 17 * hash + m_holes[i].GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Make an XML string from this object.
        /// </summary>
        /// <param name="significantFigures">Number of significant decimal digits to include in output.</param>
        /// <returns>XML string describing this object</returns>
        public override string ToXml(int significantFigures)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<PerimeterSurface2D>");
            // The outer perimeter must be written before the holes, because New treats the first
            // child as the perimeter.
            builder.Append(m_outerPerimeter.ToXml(significantFigures));

            foreach (Curve2D h in m_holes)
            {
                builder.Append(h.ToXml(significantFigures));
            }

            builder.Append("</PerimeterSurface2D>");
            return builder.ToString();
        }

        #endregion

        #region Geometric2D

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "Bentley.Structural.Geometry.PerimeterSurface2D.#InternalTransformed(Bentley.GeometryNET.DTransform3d)", Justification = "Curve2D objects do not hold unmanaged memory that should be disposed.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Translated is only called internally, and from public base class functions, which check for null.")]
        protected override Geometric2D InternalTransformed(Bentley.GeometryNET.DTransform3d transform)
        {
            // Closure is not checked again after transforming, on the assumption that the
            // transform keeps closed curves closed.
            Curve2D outer = this.Perimeter.Transformed(transform);
            int numHoles = this.HoleCount;
            Curve2D[] holes = new Curve2D[numHoles];
            for (int i = 0; i < numHoles; ++i)
            {
                holes[i] = this.HolePerimeter(i).Transformed(transform);
            }

            return new PerimeterSurface2D(outer, holes, DontCheckClosure);
        }
        #endregion

        #region StructGeometry2D
        /// <summary>
        /// Calculates the bounding box.
        /// </summary>
        /// <returns>The bounding box of the outer perimeter.</returns>
        protected override BoundingBox2D CalcBoundingBox()
        {
            // Only the outer perimeter is used, because the holes are expected to lie inside it.
            return this.Perimeter.BoundingBox();
        }
        #endregion

        #region Surface2D
        /// <summary>
        /// Gets the surface type.
        /// </summary>
        public override Bentley.Structural.GeometryApi1.Surface2DType SurfaceType
        {
            get
            {
                return Bentley.Structural.GeometryApi1.Surface2DType.PerimeterSurface2D;
            }
        }

        /// <summary>
        /// Gets the number of holes in this surface.
        /// </summary>
        public override int HoleCount
        {
            get { return this.m_holes.Length; }
        }

        /// <summary>
        /// Gets the perimeter of the hole at the given index.
        /// </summary>
        /// <param name="index">The index of the hole to retrieve.</param>
        public override Curve2D HolePerimeter(int index)
        {
            // A surface with no holes rejects every index.
            if (index < 0 || index >= HoleCount)
            {
                ExceptionHelper.ThrowArgumentInvalid("index", "Index must be non-negative and less than HoleCount.");
            }

            return this.m_holes[index];
        }

        /// <summary>
        /// Gets the shape perimeter.
        /// </summary>
        public override Curve2D Perimeter
        {
            get { return this.m_outerPerimeter; }
        }
        #endregion
        #endregion
    }
}
