namespace Bentley.Structural.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using System.Xml;

    using Bentley.GeometryNET;
    using Bentley.GeometryNET.Structs;
    using SC = Bentley.Structural.Geometry.StaticCaster;

    /// <summary>
    /// Implements the multi-surface shape which is a shape whose perimeter is composed of
    /// multiple adjacent closed 2D surfaces.  Each surface can possibly have holes.
    /// The surfaces must be non-overlapping. The surfaces may share
    /// part of their perimeters, sharing an edge but must not overlap
    /// each other.
    /// </summary>
    public class MultiSurface2D : Shape2D<MultiSurface2D>,
                                  Bentley.Structural.GeometryApi1.IMultiSurface2D
    {
        /// <summary>
        /// Holds a private copy of the caller's array, so replacing an element of the array passed
        /// in does not change this shape. The copy is shallow, so the surfaces themselves are
        /// shared.
        /// </summary>
        private Surface2D[] m_surfaces;

        #region Private

        #region IMultiSurface2D Members

        Bentley.Structural.GeometryApi1.IMultiSurface2D Bentley.Structural.GeometryApi1.IMultiSurface2D.Translated(Bentley.Structural.GeometryApi1.IVector2D distance)
        {
            // Explicit interface members only convert the interface argument and forward to the
            // strongly typed public method. The result is still a MultiSurface2D, so the implicit
            // reference conversion to the interface is enough.
            return Translated(SC.Cast(distance));
        }

        Bentley.Structural.GeometryApi1.IMultiSurface2D Bentley.Structural.GeometryApi1.IMultiSurface2D.RotatedAbout(Bentley.Structural.GeometryApi1.IPoint2D center, double angle)
        {
            return RotatedAbout(SC.Cast(center), angle);
        }

        Bentley.Structural.GeometryApi1.IMultiSurface2D Bentley.Structural.GeometryApi1.IMultiSurface2D.Rotated(double angle)
        {
            return Rotated(angle);
        }

        Bentley.Structural.GeometryApi1.IMultiSurface2D Bentley.Structural.GeometryApi1.IMultiSurface2D.MirroredAboutYAxis()
        {
            return MirroredAboutYAxis();
        }

        Bentley.Structural.GeometryApi1.IMultiSurface2D Bentley.Structural.GeometryApi1.IMultiSurface2D.Scaled(double scaleFactor)
        {
            return Scaled(scaleFactor);
        }
        #endregion

        #endregion


        #region Public
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSurface2D"/> class. This shape
        /// is constructed from a collection of adjacent closed 2D surfaces which may not overlap.
        /// </summary>
        /// <param name="surfaces">The surfaces.</param>
        public MultiSurface2D(Surface2D[] surfaces)
        {
            // A null array throws from the Length read before the count check runs. Null elements
            // are not rejected here and would fail later, on first use.
            int num = surfaces.Length;
            // An empty group is rejected because CalcBoundingBox and the other members assume at
            // least one surface.
            if (num < 1)
            {
                ExceptionHelper.ThrowArgumentInvalid("surfaces", "MultiSurface2D requires at least 1 surface");
            }

            this.m_surfaces = new Surface2D[num];
            for (int i = 0; i < num; ++i)
            {
                this.m_surfaces[i] = surfaces[i];
            }
        }

        /// <summary>
        /// Return the MultiSurface from an Xml stream.
        /// </summary>
        /// <param name="reader">Xml reader positioned at a MultiSurface element</param>
        /// <returns>Multi Surface decoded from xml</returns>
        public static MultiSurface2D New(XmlReader reader)
        {
            // The reader must be positioned on a MultiSurface2D start element. Every child element
            // up to the matching end tag is read as one surface.
            Geometric.CheckAtElementType(reader, "MultiSurface2D");
            reader.ReadStartElement();
            List<Surface2D> surfaces = new List<Surface2D>();

            // The loop ends at the first end element. An empty element such as <MultiSurface2D/>
            // or one with no children yields no surfaces, and the constructor then throws.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // The cast throws InvalidCastException if a child parses to a geometric that is
                // not a Surface2D.
                surfaces.Add((Surface2D) GeometryParser.ParseXml(reader));
            }

            reader.ReadEndElement();
            return new MultiSurface2D(surfaces.ToArray());
        }


        #region Geometric
        /// <summary>
        /// Compares this multi surface with any other object to determine if the other object is
        /// derived from the same multisurface class and
        /// numerically identical.
        /// </summary>
        /// <param name="other">The other object to compare.</param>
        /// <returns>True if this object equals the other parameter, false otherwise.</returns>
        public override bool Equals(object other)
        {
            // Zero tolerances make this exact equality. A null or a non-MultiSurface2D argument
            // reaches the tolerant overload as null.
            return Equals(other as MultiSurface2D, 0.0, 0.0);
        }

        /// <summary>
        /// Evaluates a hashcode for this multi surface.
        /// </summary>
        /// <returns>The hashcode for this multi surface.</returns>
        public override int GetHashCode()
        {
            int numSurfaces = this.SurfaceCount;

            int hash = 11;
            // The count is mixed in first, so groups that differ only in size tend to hash
            // differently.
            hash = 17*hash + numSurfaces;

            // Only about four surfaces are sampled to keep hashing cheap for large groups. For
            // example, 10 surfaces give skip 2, hashing indices 0, 2, 4, 6 and 8. Below 8
            // surfaces, skip is 1 and every surface is hashed.
            int skip = Math.Max(numSurfaces/4, 1);
            for (int i = 0; i < numSurfaces; i += skip)
            {
                // Uses unchecked int arithmetic by default, so the hash may wrap around, which is
                // harmless for a hash code.
                hash = 17*hash + this.m_surfaces[i].GetHashCode();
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
            // Surfaces are written in index order with no separators. New reads them back in the
            // same order, so a round trip keeps the surface indices.
            builder.Append("<MultiSurface2D>");

            foreach (Surface2D s in this.m_surfaces)
            {
                builder.Append(s.ToXml(significantFigures));
            }

            builder.Append("</MultiSurface2D>");

            return builder.ToString();
        }

        #endregion

        #region Geometric2D
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Translated is only called internally, and from public base class functions, which check for null.")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "Bentley.Structural.Geometry.MultiSurface2D.#InternalTransformed(Bentley.GeometryNET.DTransform3d)", Justification = "Surface2D do not hold unmanaged memory that should be disposed.")]
        protected override Geometric2D InternalTransformed(DTransform3d transform)
        {
            // Each surface is transformed independently and the result is wrapped in a new group.
            // The original shape is left unchanged.
            int num = this.SurfaceCount;
            Surface2D[] newSurfaces = new Surface2D[num];
            for (int i = 0; i < num; ++i)
            {
                // Surface(i) returns a Surface2D, so this calls the base-class Transformed of
                // Shape2D<Surface2D>, which keeps each element's own concrete type.
                newSurfaces[i] = this.Surface(i).Transformed(transform);
            }

            return new MultiSurface2D(newSurfaces);
        }
        #endregion

        #region Shape2D
        /// <summary>
        /// Gets the type of this shape.
        /// </summary>
        public override Bentley.Structural.GeometryApi1.Shape2DType ShapeType
        {
            get
            {
                return Bentley.Structural.GeometryApi1.Shape2DType.MultiSurface2D;
            }
        }

        /// <summary>
        /// Return the base surfaces of the given index.
        /// </summary>
        /// <param name="index">Zero-based surface index</param>
        /// <returns>Surface2D object at the given index</returns>
        public override Surface2D Surface(int index)
        {
            // Both bounds are checked so a bad index produces the library's argument error instead
            // of IndexOutOfRangeException.
            if(index < 0 || index >= SurfaceCount)
            {
                ExceptionHelper.ThrowArgumentInvalid("index", "Index must be non-negative and less than SurfaceCount.");
            }

            return this.m_surfaces[index];
        }



        /// <summary>
        /// Returns the number of surfaces in this shape.
        /// </summary>
        public override int SurfaceCount
        {
            get { return m_surfaces.Length; }
        }
        #endregion

        #region StructGeometry2D
        /// <summary>
        /// Calculates the bounding box.
        /// </summary>
        /// <returns>The bounding box enclosing all surfaces.</returns>
        protected override BoundingBox2D CalcBoundingBox()
        {
            BoundingBox2D boundingBox = null;
            // The constructor guarantees at least one surface, so the loop always runs at least
            // once.
            Debug.Assert(this.SurfaceCount > 0);

            for (int i = 0; i < this.SurfaceCount; ++i)
            {
                BoundingBox2D curBoundingBox = this.Surface(i).BoundingBox();
                // A surface whose bounding box is null is skipped. If every surface returns null,
                // the result is null.
                if (boundingBox == null)
                {
                    boundingBox = curBoundingBox;
                }
                else if (curBoundingBox != null)
                {
                    // UnionedWith returns a new box enclosing both. Starting from the first
                    // non-null box avoids needing an "empty" box value.
                    boundingBox = boundingBox.UnionedWith(curBoundingBox);
                }
            }

            return boundingBox;
        }
        #endregion

        #endregion
    }
}
