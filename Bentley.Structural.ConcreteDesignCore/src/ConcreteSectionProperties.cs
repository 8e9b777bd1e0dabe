/*
 * Computes the geometric and material properties of a concrete section from its components, all in
 * the constructor. The first pass collects extents, plain area, Fc and Wc statistics, the maximum
 * aggregate size, and Ec-weighted area and first moments. The Ec-weighted centroid found from that
 * pass is the reference point for the second pass, which sums plain and Ec-weighted second moments
 * about it. A final pass over the surfaces of the whole section shape finds the smallest
 * bounding-box side. All results are stored in read-only fields.
 */
using System;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class ConcreteSectionProperties<ConcSect, ConcSectComp, ConcSectProp, ConcMat, SSD, SD, FD, SSCType, ShpType> 
        : IConcreteSectionProperties
        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        where ConcSectComp : IConcreteSectionComponent<ConcMat>
        where ConcMat : IConcreteMaterial<SSCType>
    {
        /// <summary>
        /// These four values are the extents of the union of the component bounding boxes.
        /// </summary>
        private readonly double m_maxX;
        private readonly double m_minX;
        private readonly double m_maxY;
        private readonly double m_minY;
        /// <summary>
        /// Ac is the plain sum of the component areas, and the material averages are divided by it.
        /// </summary>
        private readonly double m_Ac;
        private readonly double m_Ixx;
        private readonly double m_Iyy;
        private readonly double m_Ixy;

        /// <summary>
        /// This is the smallest width or height of any surface bounding box in the whole section
        /// shape.
        /// </summary>
        private readonly double m_minSecDimension;

        private readonly double m_FcMin;
        private readonly double m_FcMax;
        private readonly double m_FcAve;

        private readonly double m_WcMin;
        private readonly double m_WcMax;
        private readonly double m_WcAve;

        private readonly double m_maxAggregateSize;

        private readonly GeometryApi1.IPoint2D m_centroid;

        /// <summary>
        /// Each E-suffixed value is its plain counterpart with each component's contribution
        /// multiplied by that component's Ec.
        /// </summary>
        private readonly double m_AcE;
        private readonly double m_IxxE;
        private readonly double m_IyyE;
        private readonly double m_IxyE;

        /// <summary>
        /// The parameterless constructor leaves every value at zero and the centroid null.
        /// </summary>
        protected ConcreteSectionProperties()
        {
        }

        protected ConcreteSectionProperties(ConcSect concreteSection)
        {  
            // A section with no components also leaves every value zero and the centroid null,
            // because the constructor returns before any field is set.
            if (concreteSection.ComponentCount < 1)
                return;

            // The extents and the Fc and Wc limits start at opposite infinities, so the first
            // component sets them.
            double maxX = double.NegativeInfinity;
            double minX = double.PositiveInfinity;
            double maxY = double.NegativeInfinity;
            double minY = double.PositiveInfinity;
            double Ac = 0;
            double Ixx = 0;
            double Iyy = 0;
            double Ixy = 0;

            double minSecDimension = double.PositiveInfinity;

            double FcMin = double.PositiveInfinity;
            double FcMax = double.NegativeInfinity;
            double FcAve = 0;
            double WcMin = double.PositiveInfinity;
            double WcMax = double.NegativeInfinity;
            double WcAve = 0;

            double AcE = 0;
            double IxxE = 0;
            double IyyE = 0;
            double IxyE = 0;

            double AcFc = 0;
            double AcWc = 0;

            double AcEX = 0;
            double AcEY = 0;

            double maxAggregateSize = 0;

            // First loop calculates properties independant of other components.
            for (int iCompInter = 0; iCompInter < concreteSection.ComponentCount; ++iCompInter)
            {
                var currComponent = concreteSection.Component(iCompInter);
                var currShape = currComponent.Shape;

                // Geometrical Calculations (Independent)
                var bb = currShape.BoundingBox();
                maxX = Math.Max(maxX, bb.MaxPoint.X);
                maxY = Math.Max(maxY, bb.MaxPoint.Y);
                minX = Math.Min(minX, bb.MinPoint.X);
                minY = Math.Min(minY, bb.MinPoint.Y);
                Ac += currShape.Area();
                var concrete = currComponent.Concrete;
                FcMin = Math.Min(FcMin, concrete.Fc);
                FcMax = Math.Max(FcMax, concrete.Fc);
                // The area-weighted sums feed the averages. For example, areas of 1000 and 3000
                // with Fc 30 and 40 give FcAve = (30000 + 120000) / 4000 = 37.5.
                AcFc += currShape.Area() * concrete.Fc;
                
                WcMin = Math.Min(WcMin, concrete.Wc);
                WcMax = Math.Max(WcMax, concrete.Wc);
                AcWc += currShape.Area() * concrete.Wc;

                // The maximum aggregate size starts at zero, so negative sizes would be ignored.
                maxAggregateSize = Math.Max(maxAggregateSize, concrete.MaxAggregateSize);

                // The Ec-weighted area and first moments are summed per surface, using each
                // surface's own centroid.
                for (int iSurf = 0; iSurf < currShape.SurfaceCount; ++iSurf)
                {
                    // Geometrical Equivalent Calculations (Independent)
                    var currSurface = currShape.Surface(iSurf);
                    var surfaceProp = currSurface.Properties();

                    AcE += currSurface.Area() * concrete.Ec;
                    AcEX += currSurface.Area() * concrete.Ec * surfaceProp.Centroid.X;
                    AcEY += currSurface.Area() * concrete.Ec * surfaceProp.Centroid.Y;
                }
            }
                        
            // Second loop (Geometrical Calculations Dependent on Other Components)
            double centroidX = AcEX / AcE;
            // The centroid is weighted by Ec, so it moves toward stiffer concrete. For example,
            // areas of 1000 at x = 0 with Ec 25000 and at x = 100 with Ec 35000 give 3.5e9 / 6e7 ≈
            // 58.3. If AcE is zero, the division gives NaN.
            double centroidY = AcEY / AcE;

            GeometryApi1.IPoint2D centroid = GeometryApi1.Create.Point2D(centroidX, centroidY);

            // If Ac is zero, both averages become NaN.
            FcAve = AcFc / Ac;
            WcAve = AcWc / Ac;

            // This pass has to follow the first one because the offsets are measured from the
            // Ec-weighted centroid computed there.
            for (int iCompInter = 0; iCompInter < concreteSection.ComponentCount; ++iCompInter)
            {
                var currComponent = concreteSection.Component(iCompInter);
                var currShape = currComponent.Shape;
                var shapeProp = currShape.Properties();
                var concrete = currComponent.Concrete;

                // Every component is shifted to the one section centroid, so Ixx, Iyy, Ixy are
                // about that point. Shape moments are taken about the origin, so each is first
                // moved to the shape's own centroid.
                double currCentroidX = shapeProp.Centroid.X - centroidX;
                double currCentroidY = shapeProp.Centroid.Y - centroidY;
                // For example, a 200 by 400 rectangle centred at (100, 200) has Ixx about the
                // origin of 4.267e9. Subtracting 80000 × 200² = 3.2e9 leaves 1.067e9, which is
                // b·h³/12.
                double shapeIxx = shapeProp.Ixx - shapeProp.Area * Math.Pow(shapeProp.Centroid.Y, 2.0);
                double shapeIyy = shapeProp.Iyy - shapeProp.Area * Math.Pow(shapeProp.Centroid.X, 2.0);
                double shapeIxy = shapeProp.Ixy - shapeProp.Area * shapeProp.Centroid.X * shapeProp.Centroid.Y;

                // The plain moments are also taken about the Ec-weighted centroid, not about the
                // plain area centroid.
                Ixx += shapeIxx + shapeProp.Area * Math.Pow(currCentroidY, 2.0);
                Iyy += shapeIyy + shapeProp.Area * Math.Pow(currCentroidX, 2.0);
                Ixy += shapeIxy + shapeProp.Area * currCentroidX * currCentroidY;

                // Each term is the component's own moment plus its parallel-axis term, both scaled
                // by that component's Ec.
                IxxE += shapeIxx * concrete.Ec + shapeProp.Area * Math.Pow(currCentroidY, 2.0) * concrete.Ec;
                IyyE += shapeIyy * concrete.Ec + shapeProp.Area * Math.Pow(currCentroidX, 2.0) * concrete.Ec;
                IxyE += shapeIxy * concrete.Ec + shapeProp.Area * currCentroidX * currCentroidY * concrete.Ec;
            }

            // This pass reads the surfaces of the unioned section shape, not the separate
            // component shapes. For example, surfaces of 300×600 and 200×800 give 200.
            for (int iSurf = 0; iSurf < concreteSection.SectionShape.SurfaceCount; ++iSurf)
            {
                var currSurface = concreteSection.SectionShape.Surface(iSurf);
                var cbb = currSurface.BoundingBox();
                minSecDimension = Math.Min(minSecDimension, cbb.Width());
                minSecDimension = Math.Min(minSecDimension, cbb.Height());
            }

            // Update fields
            m_maxX = maxX;
            m_minX = minX;
            m_maxY = maxY;
            m_minY = minY;
            m_Ac = Ac;
            m_Ixx = Ixx;
            m_Iyy = Iyy;
            m_Ixy = Ixy;


            m_minSecDimension = minSecDimension;

            m_FcMin = FcMin;
            m_FcMax = FcMax;
            m_FcAve = FcAve;
            m_WcMin = WcMin;
            m_WcMax = WcMax;
            m_WcAve = WcAve;

            m_maxAggregateSize = maxAggregateSize;

            m_centroid = centroid;

            m_AcE = AcE;
            m_IxxE = IxxE;
            m_IyyE = IyyE;
            m_IxyE = IxyE;
        }

        public double MaxX { get { return m_maxX; } }
        public double MinX { get { return m_minX; } }
        public double MaxY { get { return m_maxY; } }
        public double MinY { get { return m_minY; } }
        public double Ac { get { return m_Ac; } }

        public double Ixx { get { return m_Ixx; } }
        public double Iyy { get { return m_Iyy; } }
        public double Ixy { get { return m_Ixy; } }

        public double FcMin { get { return m_FcMin; } }
        public double FcMax { get { return m_FcMax; } }
        public double FcAve { get { return m_FcAve; } }
        public double WcMin { get { return m_WcMin; } }
        public double WcMax { get { return m_WcMax; } }
        public double WcAve { get { return m_WcAve; } }

        public double MaxAggregateSize { get { return m_maxAggregateSize; } }

        public GeometryApi1.IPoint2D Centroid { get { return m_centroid; } }

        public double AcE { get { return m_AcE; } }
        public double IxxE { get { return m_IxxE; } }
        public double IxyE { get { return m_IxyE; } }
        public double IyyE { get { return m_IyyE; } }

        /// <summary>
        /// This stays positive infinity when the section shape has no surfaces.
        /// </summary>
        public double MinSectionDimension { get { return m_minSecDimension; } }
    }

}
