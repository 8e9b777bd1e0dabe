using Bentley.GeometryNET;

namespace Bentley.Structural.Geometry
    {
    /// <summary>
    /// Represents a 2D curve.
    /// </summary>
    /// <typeparam name="T">The type of curve.</typeparam>
    public abstract class Curve2D<T> : Curve2D where T : Curve2D
        {
        /// <summary>
        /// Returns this curve with the parameterization reversed.
        /// </summary>
        /// <returns>Returns the reversed curve, of type <see cref="T"/>.</returns>
        public new T Reversed()
            {
            // The cast throws InvalidCastException unless the derived InternalReversed returns a
            // T.
            return (T)InternalReversed();
            }

        /// <summary>
        /// Returns this curve transformed with the given <see cref="DTransform3d"/>. 
        /// </summary>
        /// <param name="transform">The transform to perform.</param>
        /// <returns>The transformed curve</returns>
        public T Transformed(DTransform3d transform)
            {
            // The derived class must return a T from InternalTransformed, or the cast throws.
            return (T)InternalTransformed(transform);
            }

        /// <summary>
        /// Returns this curve mirrored about the Y axis.
        /// </summary>
        /// <returns>Returns the transformed <see cref="T"/> curve.</returns>
        public T MirroredAboutYAxis()
            {
            // The cast assumes that mirroring keeps the concrete curve type T.
            return (T)InternalMirroredAboutYAxis();
            }

        /// <summary>
        /// Returns this curve rotated about the origin by a given angle.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method never reports an error and does not generate a new object when the angle is 360 degrees, 
        /// but simply returns this object.
        /// </para>
        /// <para>
        /// If the angle is 0 degrees the behavior is platform dependant. It is guaranteed that either this object 
        /// itself or a copy of it will be returned, but not necessarily copied.
        /// </para>
        /// </remarks>
        /// <param name="angle">The rotation angle.</param>
        /// <returns>Returns the transformed <see cref="T"/> curve.</returns>
        public T Rotated(double angle)
            {
            // The angle is passed through unchanged. Its units and the 360 and 0 degree behavior
            // come from InternalRotated.
            return (T)InternalRotated(angle);
            }

        /// <summary>
        /// Returns this curve rotated about a given point by a given angle.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method never reports an error and does not generate a new object when the angle is 360 degrees, 
        /// but simply returns this object.
        /// </para>
        /// <para>
        /// If the angle is 0 degrees the behavior is platform dependant. It is guaranteed that 
        /// either this object itself or a copy of it will be returned, but not necessarily copied.
        /// </para>
        /// </remarks>
        /// <param name="center">Center of rotation.</param>
        /// <param name="angle">The rotation angle.</param>
        /// <returns>Returns the transformed <see cref="T"/> curve.</returns>
        public T RotatedAbout(Point2D center, double angle)
            {
            // The center is passed through as given, and the result must be a T.
            return (T)InternalRotatedAbout(center, angle);
            }

        /// <summary>
        /// Returns the curve scaled about origin by the given scale factor.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method never reports an error and does not generate a new object when the angle is 360 degrees, but simply returns this object. 
        /// </para>
        /// <para>
        /// If the angle is 0 degrees the behavior is platform dependant. It is guaranteed that either this object itself or a copy of it will be returned, 
        /// but not necessarily copied.
        /// </para>
        /// </remarks>
        /// <param name="scaleFactor">The scale factor.</param>
        /// <returns>Returns the transformed <see cref="T"/> curve.</returns>
        public T Scaled(double scaleFactor)
            {
            // The scale factor is not checked here. Zero and negative values go straight to
            // InternalScaled.
            return (T)InternalScaled(scaleFactor);
            }

        /// <summary>
        /// Returns this curve translated by a given <see cref="Vector2D"/>
        /// </summary>
        /// <param name="distance">The translation <see cref="Vector2D"/>.</param>
        /// <returns>Returns the translated curve.</returns>
        public T Translated(Vector2D distance)
            {
            // Translation is expected to keep the curve's type, so the cast to T is assumed to
            // succeed.
            return (T)InternalTranslated(distance);
            }
        }
    }
