/*
 * Describes an axis-aligned 2D box by its min and max corners. Its members return adjusted boxes,
 * test and measure against points or other boxes, report size, and convert the box to an
 * ISurface2D.
 */
using System;

#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface IBoundingBox2D
    {
        IPoint2D MinPoint       { get; }
        IPoint2D MaxPoint       { get; }

        // Modify
        IBoundingBox2D ExpandedToInclude(IPoint2D point);
        IBoundingBox2D UnionedWith(IBoundingBox2D otherBox);
        IBoundingBox2D ExpandedBox(double xExpansion, double yExpansion);
        IBoundingBox2D WithMinimumDimensions(double minimumXDimension, double minimumYDimension);

        // Query
        bool Touches(IBoundingBox2D otherBox);
        bool Overlaps(IBoundingBox2D otherBox);
        double SeparationFrom(IPoint2D point);
        double SeparationFrom(IBoundingBox2D otherBox);
        double Area();
        double DiagonalLength();
        double Width();
        double Height();

        // Convert
        ISurface2D ToRectangle();
    }
}
