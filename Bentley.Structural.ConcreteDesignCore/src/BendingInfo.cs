using System;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Provides basic tension bar area, force, and section depth information based on a strain distribution (used with bending analysis)
    /// </summary>
    /// <typeparam name="ConcSect">A class derived from IConcreteSection</typeparam>
    /// <typeparam name="ConcSectComp">A class derived from IConcreteSectionComponent</typeparam>
    /// <typeparam name="ConcSectProp">A class derived from IConcreteSectionProperties</typeparam>
    /// <typeparam name="RebSect">A class derived from IRebarSection</typeparam>
    /// <typeparam name="RebSectComp">A class derived from IRebarSectionComponent</typeparam>
    /// <typeparam name="SectDesSpec">A class derived from ICrossSectionDesignSpec</typeparam>
    /// <typeparam name="SectDesData">A class derived from ICrossSectionDesignData</typeparam>
    /// <typeparam name="RebDesSpec">A class derived from IRebarDesignSpec</typeparam>
    /// <typeparam name="RebDesData">A class derived from IRebarDesignData</typeparam>
    /// <typeparam name="IndRebSect">A class derived from IIndividualRebarSection</typeparam>
    /// <typeparam name="RebMat">A class derived from IRebarMaterial</typeparam>
    /// <typeparam name="SectForce">A class derived from ICrossSectionForce</typeparam>
    /// <typeparam name="SSD">A ColumnSubseismicDesignSpec object</typeparam>
    /// <typeparam name="SD">A ColumnDynamicDesignSpec object</typeparam>
    /// <typeparam name="FD">A QuakeDesignSpec object</typeparam>
    /// <typeparam name="Crits">The table of criteria for the design standard for cross section analysis</typeparam>
    /// <typeparam name="BarPos">The basic 1D position of an individual bar within an analyzable unit</typeparam>
    public class BendingInfo<ConcSect, ConcSectComp, ConcSectProp, RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat, SectForce, SSD, SD, FD, Crits, BarPos, SSCType, ShpType>
        : IBendingInfo
        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>
        where RebSectComp : IRebarSectionComponent<RebSectComp, RebDesSpec, IndRebSect, BarPos, Crits>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where IndRebSect : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
        where SectForce : ICrossSectionForce<SectForce>
    {
        private readonly double m_rebarTensionAs;
        private readonly double m_rebarTensionForce;
        private readonly GeometryApi1.IPoint2D m_rebarTensionLocation;
        private readonly double m_effectiveDepth;
        private readonly double m_effectiveDepthX;
        private readonly double m_effectiveDepthY;
        private readonly double m_maxSectionDepth;
        private readonly double m_maxSectionDepthX;
        private readonly double m_maxSectionDepthY;
        private readonly double m_maxRebarDepth;
        private readonly double m_maxRebarDepthX;
        private readonly double m_maxRebarDepthY;
        private readonly double m_neutralAxisDepth;

        /// <summary>
        /// Performs bending calculations
        /// </summary>
        /// <param name="concreteSection">The concrete section</param>
        /// <param name="rebarSection">The rebar section</param>
        /// <param name="sectionStrain">The section strain</param>
        /// <param name="sscType">The stress-strain curve type</param>
        public BendingInfo(ConcSect concreteSection, RebSect rebarSection,
                               CrossSectionStrain sectionStrain, SSCType sscType)
        {
            // Without an equilibrium strain or a section shape, every result stays zero; the
            // tension location is left null in this case.
            if (!sectionStrain.HasEquilibrium || concreteSection.SectionShape == null)
            {
                m_rebarTensionAs = 0;
                m_rebarTensionForce = 0;
                m_effectiveDepth = 0;
                m_effectiveDepthX = 0;
                m_effectiveDepthY = 0;
                m_maxSectionDepth = 0;
                m_maxSectionDepthX = 0;
                m_maxSectionDepthY = 0;
                m_maxRebarDepth = 0;
                m_maxRebarDepthX = 0;
                m_maxRebarDepthY = 0;
                m_neutralAxisDepth = 0;
                return;
            }

            double maxStrain, minStrain, minStrainX, minStrainY;
            sectionStrain.CalcMinMaxStrain(concreteSection.SectionShape, out minStrain, out maxStrain, out minStrainX, out minStrainY);
            // The neutral axis depth is taken as the negated minimum strain coordinate returned by
            // CalcMinMaxStrain.
            m_neutralAxisDepth = -minStrainX;

            GeometryApi1.ILineSegment2D neutralAxis = sectionStrain.NeutralAxisLine;
            double tensionAs = 0.0, asF = 0.0, xF = 0.0, yF = 0.0, maxRebarDepth = 0, maxRebarDepthX = 0, maxRebarDepthY = 0;

            GeometryApi1.IBoundingBox2D sectionBoundingBox = concreteSection.SectionShape.BoundingBox();
            GeometryApi1.IPoint2D momentArmPoint;
            // The signs of the two curvatures pick the bounding-box corner used as the
            // compression-side reference for the X/Y depths.
            if (sectionStrain.CurvatureAboutX >= 0.0)
            {
                if (sectionStrain.CurvatureAboutY >= 0.0)
                    momentArmPoint = GeometryApi1.Create.Point2D(sectionBoundingBox.MinPoint.X, sectionBoundingBox.MaxPoint.Y); // Top-Left
                else
                    momentArmPoint = sectionBoundingBox.MaxPoint; // Top-Right
            }
            else
            {
                if (sectionStrain.CurvatureAboutY >= 0.0)
                    momentArmPoint = sectionBoundingBox.MinPoint; // Bottom-Left
                else
                    momentArmPoint = GeometryApi1.Create.Point2D(sectionBoundingBox.MaxPoint.X, sectionBoundingBox.MinPoint.Y); // Bottom-Right
            }

            // Every bar adds to the maximum rebar depths, but only bars with positive (tensile)
            // strain add area and force.
            foreach (RebSectComp bar in rebarSection.LongitudinalBars)
            {
                var barLocations = bar.BarLocations();
                StressStrainCurve stressStrain = bar.RebarType.Material.GetStressStrainCurve(sscType);
                for (int i = 0; i < barLocations.Count; i++)
                {
                    double capA = bar.AsAtLocation(i, DevelopmentType.Tension);
                    GeometryApi1.IPoint2D barLocation = barLocations[i];
                    double strain = sectionStrain.Strain(barLocation);
                    double stress = stressStrain.Stress(strain);
                    if (sectionStrain.HasCurvature)
                    {
                        // Bars on the tensile side add their distance to the neutral axis depth,
                        // and bars on the other side subtract it.
                        var sign = (strain > 0) ? 1.0 : -1.0;
                        maxRebarDepth = Math.Max(maxRebarDepth, m_neutralAxisDepth + sign * neutralAxis.DistanceUnbounded(barLocation));
                        maxRebarDepthX = Math.Max(maxRebarDepthX, Math.Abs(momentArmPoint.X - barLocation.X));
                        maxRebarDepthY = Math.Max(maxRebarDepthY, Math.Abs(momentArmPoint.Y - barLocation.Y));
                    }

                    if (strain > 0)
                    {
                        tensionAs += capA;
                        asF += capA * stress;
                        xF += capA * stress * barLocation.X;
                        yF += capA * stress * barLocation.Y;
                    }
                }
            }

            // The tension centroid is force-weighted (area times stress), not area-weighted, so it
            // follows the position of the resultant force.
            if (asF > 0)
            {
                m_rebarTensionLocation = GeometryApi1.Create.Point2D(xF / asF, yF / asF);
                m_effectiveDepthX = Math.Abs(momentArmPoint.X - m_rebarTensionLocation.X);
                m_effectiveDepthY = Math.Abs(momentArmPoint.Y - m_rebarTensionLocation.Y);
                if (sectionStrain.HasCurvature)
                    m_effectiveDepth = m_neutralAxisDepth + neutralAxis.DistanceUnbounded(m_rebarTensionLocation);
                else
                    m_effectiveDepth = momentArmPoint.Distance(m_rebarTensionLocation);
            }
            else // no tension stresses
            {
                // With no tensile force the location is set to infinity as a sentinel, and the
                // depths fall back to the deepest bar found.
                m_rebarTensionLocation = GeometryApi1.Create.Point2D(double.PositiveInfinity, double.PositiveInfinity);
                m_effectiveDepthX = maxRebarDepthX;
                m_effectiveDepthY = maxRebarDepthY;
                m_effectiveDepth = maxRebarDepth;
            }

            var shape = concreteSection.SectionShape;
            double rotAngle = 0.0;
            if (sectionStrain.HasCurvature)
                rotAngle = -neutralAxis.Vector().Angle();
            var shapeRotated = shape.Rotated(rotAngle);
            var sectionBoundingBoxRotated = shapeRotated.BoundingBox();

            m_rebarTensionAs = tensionAs;
            m_rebarTensionForce = asF;
            m_maxRebarDepth = maxRebarDepth;
            m_maxRebarDepthX = maxRebarDepthX;
            m_maxRebarDepthY = maxRebarDepthY;
            m_maxSectionDepth = sectionBoundingBoxRotated.MaxPoint.Y - sectionBoundingBoxRotated.MinPoint.Y;
            m_maxSectionDepthX = sectionBoundingBox.MaxPoint.X - sectionBoundingBox.MinPoint.X;
            m_maxSectionDepthY = sectionBoundingBox.MaxPoint.Y - sectionBoundingBox.MinPoint.Y;
        }

        /// <summary>
        /// The total area of the tensile rebar (at strains greater than zero)
        /// </summary>
        public double RebarTensionAs { get { return m_rebarTensionAs; } }

        /// <summary>
        /// The total force of the tensile rebar (at strains greater than zero)
        /// </summary>
        public double RebarTensionForce { get { return m_rebarTensionForce; } }

        /// <summary>
        /// The centroid of the tensile rebar (at strains greater than zero)
        /// </summary>
        public GeometryApi1.IPoint2D RebarTensionLocation { get { return m_rebarTensionLocation; } }

        
        /// <summary>
        /// The maximum depth of the section in any dimension
        /// </summary>
        public double MaxSectionDepth { get { return m_maxSectionDepth; } }
        
        /// <summary>
        /// The maximum depth of the section in the section X dimension
        /// </summary>
        public double MaxSectionDepthX { get { return m_maxSectionDepthX; } }

        /// <summary>
        /// The maximum depth of the section in the section Y dimension
        /// </summary>
        public double MaxSectionDepthY { get { return m_maxSectionDepthY; } }

        /// <summary>
        /// The maximum depth of the rebar in any dimension
        /// </summary>
        public double MaxRebarDepth { get { return m_maxRebarDepth; } }
        
        /// <summary>
        /// The maximum depth of the rebar in the section X dimension
        /// </summary>
        public double MaxRebarDepthX { get { return m_maxRebarDepthX; } }

        /// <summary>
        /// The maximum depth of the rebar in the section Y dimension
        /// </summary>
        public double MaxRebarDepthY { get { return m_maxRebarDepthY; } }

        /// <summary>
        /// The distance from the strain origin to the neutral axis along X
        /// </summary>
        public double NeutralAxisDepth { get { return m_neutralAxisDepth; } }

        /// <summary>
        /// The overall distance from the neutral axis to the resultant rebar force (if any)
        /// </summary>
        public double EffectiveDepth { get { return m_effectiveDepth; } }

        /// <summary>
        /// The distance from the strain origin to the resultant rebar force along the X dimension (if any)
        /// </summary>
        public double EffectiveDepthX { get { return m_effectiveDepthX; } }

        /// <summary>
        /// The distance from the strain origin to the resultant rebar force along the Y dimension (if any)
        /// </summary>
        public double EffectiveDepthY { get { return m_effectiveDepthY; } }
    } // class BendingInfo
}
