/*
 * Finds the plane of strain, meaning the strain at the force point plus two curvatures, that a
 * section carries under an axial force and two moments, with nonlinear materials handled by
 * iterating secant moduli. Concrete outlines are meshed into elements and, together with the
 * rebars, turned into ElasticSectionComponent objects whose coordinates are relative to the force
 * point. Solve repeatedly builds weighted properties, solves the elastic system and updates each
 * component's modulus until the stresses agree within tolerance. SolveFixedStrain scales the load
 * by doubling, then by bisection, until the largest outline strain meets a target. Strain and the
 * properties read the state the last solve left.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Sections;
using BiaxialInteraction.Stresses.Mesher;
using MathExtensions;
using MathExtensions.XYZ;
using BiaxialInteraction.Materials;

namespace BiaxialInteraction.Stresses
{
    public class ElasticSectionSolver
    {
        /// <summary>
        /// Convergence limit, in percent, on the largest component difference between curve stress
        /// and elastic stress.
        /// </summary>
        private const double PERCENT_TOLERANCE = 0.1;
        private const double MAX_STRAIN = .2;   //Number to avoid material non-linearity too big, it was set with a specific material, that may not be put anywhere.
        /// <summary>
        /// Once the iteration count passes this, Solve gives up and returns false.
        /// </summary>
        private const int MAX_ITERATIONS = 1000;

        /// <summary>
        /// Origin of every component coordinate; changing it requires the concrete mesh to be
        /// rebuilt, as Solve does.
        /// </summary>
        private xyz m_forceLocation;
        private readonly Section[] m_sections;
        private readonly double m_meshSize;
        /// <summary>
        /// Mesh elements kept for ConcreteElements; this list is filled together with the concrete
        /// components.
        /// </summary>
        private List<xyz[]> m_concreteElements;

        private List<ElasticSectionComponent> m_elasticSectionConcreteComponents;
        private List<ElasticSectionComponent> m_elasticSectionRebarComponents;

        /// <summary>
        /// Result of the last solve, relative to m_forceLocation; Strain, MaxStrain and the
        /// properties read it.
        /// </summary>
        private double m_strain0;
        private double m_curvatureAboutX;
        private double m_curvatureAboutY;

        /// <summary>
        /// Parallel-axis sums about (cX, cY), each weighted by the component's secant modulus, with
        /// zero-modulus components left out. All components built here have zero own inertias, so
        /// only the area·distance² terms contribute.
        /// </summary>
        private void CalculateInertias(double cX, double cY, out double IxxE, out double IyyE, out double IxyE)
        {
            IxxE = 0D;
            IyyE = 0D;
            IxyE = 0D;
            var elasticSectionComponents = new List<ElasticSectionComponent>(m_elasticSectionConcreteComponents);
            elasticSectionComponents.AddRange(m_elasticSectionRebarComponents);
            foreach (ElasticSectionComponent elasticSectionComponent in elasticSectionComponents)
            {
                double secantModulus = elasticSectionComponent.SecantModulus;
                if (secantModulus != 0)
                {
                    xyz gravityCenter = elasticSectionComponent.GravityCenter;
                    double dx = gravityCenter.x - cX;
                    double dy = gravityCenter.y - cY;
                    double area = elasticSectionComponent.Area;
                    IxxE += secantModulus * (elasticSectionComponent.Ixx + area * (dy * dy));
                    IyyE += secantModulus * (elasticSectionComponent.Iyy + area * (dx * dx));
                    IxyE += secantModulus * area * dx * dy;
                }
            }
        }

        /// <summary>
        /// Gives the modulus-weighted area and centroid; if the weighted area is zero, e.g. when
        /// every modulus is zero, the centroid is set to INFINITE.
        /// </summary>
        private void CalculateAreaAndGravityCenter(out double aEsum, out double cX, out double cY)
        {
            aEsum = 0D;
            double sumX = 0D;
            double sumY = 0D;
            var elasticSectionComponents = new List<ElasticSectionComponent>(m_elasticSectionConcreteComponents);
            elasticSectionComponents.AddRange(m_elasticSectionRebarComponents);
            foreach (ElasticSectionComponent elasticSectionComponent in elasticSectionComponents)
            {
                double secantModulus = elasticSectionComponent.SecantModulus;
                if (secantModulus != 0)
                {
                    xyz gravityCenter = elasticSectionComponent.GravityCenter;
                    double area = elasticSectionComponent.Area;
                    double modulus = secantModulus;
                    double weightedArea = area * modulus;
                    aEsum += weightedArea;
                    sumX += weightedArea * gravityCenter.x;
                    sumY += weightedArea * gravityCenter.y;
                }
            }
            if (!MathEx.IsZero(aEsum))
            {
                cX = sumX / aEsum;
                cY = sumY / aEsum;
                return;
            }
            cX = MathEx.INFINITE;
            cY = MathEx.INFINITE;
        }

        private ElasticSectionProperties CalculateSectionProperties()
        {
            double aES;
            double cX;
            double cY;
            CalculateAreaAndGravityCenter(out aES, out cX, out cY);
            double ixxE;
            double iyyE;
            double ixyE;
            // The inertias need the centroid from the previous call, so this order is fixed.
            CalculateInertias(cX, cY, out ixxE, out iyyE, out ixyE);
            return new ElasticSectionProperties(cX, cY, aES, ixxE, iyyE, ixyE);
        }

        /// <summary>
        /// Runs one iteration: properties from the current moduli, then the plane of strain, then
        /// an update of every component's modulus. It reports the largest percentage difference and
        /// the largest absolute component strain.
        /// </summary>
        private void AdjustForMaterialNonlinearity(PointForce force, out double maxPercentageDifference, out double maxStrain)
        {
            ElasticSectionProperties elasticSectionProperties = this.CalculateSectionProperties();
            double strain0;
            double curvatureAboutX;
            double curvatureAboutY;
            elasticSectionProperties.Strain0AndCurvatures(force, out strain0, out curvatureAboutX, out curvatureAboutY);
            maxPercentageDifference = 0D;
            maxStrain = 0D;
            var components = new List<ElasticSectionComponent>(m_elasticSectionConcreteComponents);
            components.AddRange(m_elasticSectionRebarComponents);
            foreach (ElasticSectionComponent elasticSectionComponent in components)
            {
                double percentageDifference;
                double strain;
                elasticSectionComponent.AdjustModulusForMaterialNonlinearity(strain0, curvatureAboutX, curvatureAboutY, out percentageDifference, out strain);
                maxPercentageDifference = Math.Max(maxPercentageDifference, percentageDifference);
                maxStrain = Math.Max(maxStrain, Math.Abs(strain));
            }
        }

        /// <summary>
        /// Stores the plane of strain from the current moduli without updating them, so the result
        /// matches the last moduli the loop produced.
        /// </summary>
        private void CalculateStressedElasticSection(PointForce force)
        {
            ElasticSectionProperties elasticSectionProperties = this.CalculateSectionProperties();
            elasticSectionProperties.Strain0AndCurvatures(force, out m_strain0, out m_curvatureAboutX, out m_curvatureAboutY);
        }

        private List<xyz[]> MeshConcreteComponents(xyz[][] curves)
        {
            var curvesMesher = new CurvesMesher(m_meshSize, 0D);
            xyz[][] mesh = curvesMesher.Mesh(curves);
            return new List<xyz[]>(mesh);
        }

        private void LoadConcreteComponents()
        {
            m_elasticSectionConcreteComponents.Clear();
            m_concreteElements.Clear();

            foreach (Section section in m_sections)
            {
                if (section.Curves != null)
                {
                    List<xyz[]> elements = MeshConcreteComponents(section.Curves);
                    m_concreteElements.AddRange(elements);

                    foreach (xyz[] element in elements)
                    {
                        double area;
                        xyz gravityCenter;
                        MathXYZ.GravityCenterAndAreaXY(element, out gravityCenter, out area);
                        // Element centroids are shifted by the force location so that the force
                        // acts at the origin of the component coordinates.
                        m_elasticSectionConcreteComponents.Add(new ElasticSectionComponent(gravityCenter - this.m_forceLocation, area, 0D, 0D, section.Material));
                    }
                }
            }
        }

        private void LoadRebarComponents(Rebar[] rebars)
        {
            m_elasticSectionRebarComponents.Clear();
            // Without given rebars the sections' own rebars are used; given rebars replace them
            // rather than add to them.
            if (rebars == null)
            {
                foreach (Section section in m_sections)
                {
                    if (section.Rebars != null)
                    {
                        foreach (Rebar rebar in section.Rebars)
                        {
                            m_elasticSectionRebarComponents.Add(new ElasticSectionComponent(rebar.Point - this.m_forceLocation, rebar.Bar.Area, 0D, 0D, rebar.Material));
                        }
                    }
                }
                return;
            }
            foreach (Rebar givenRebar in rebars)
            {
                m_elasticSectionRebarComponents.Add(new ElasticSectionComponent(givenRebar.Point - this.m_forceLocation, givenRebar.Bar.Area, 0D, 0D, givenRebar.Material));
            }
        }

        /// <summary>
        /// Returns the largest strain among the vertices of all concrete outlines, with rebars not
        /// included. It is negative infinity when there are no outlines.
        /// </summary>
        private double MaxStrain()
        {
            double maxStrain = double.NegativeInfinity;
            foreach (Section section in m_sections)
            {
                if (section.Curves != null)
                {
                    foreach (xyz[] curve in section.Curves)
                    {
                        foreach (xyz point in curve)
                        {
                            double strain = Strain(point.x, point.y);
                            maxStrain = Math.Max(maxStrain, strain);
                        }
                    }
                }
            }
            return maxStrain;
        }

        /// <summary>
        /// The concrete is meshed once here; rebars are loaded on each solve.
        /// </summary>
        public ElasticSectionSolver(double meshSize, xyz forceLocation, Section[] sections)
        {
            m_meshSize = meshSize;
            m_forceLocation = forceLocation;
            m_sections = sections;
            m_concreteElements = new List<xyz[]>(50);
            m_elasticSectionConcreteComponents = new List<ElasticSectionComponent>(50);
            m_elasticSectionRebarComponents = new List<ElasticSectionComponent>(10);
            LoadConcreteComponents();
        }

        private void ResetConcreteSecantModulus()
        {
            foreach (ElasticSectionComponent elasticSectionComponent in m_elasticSectionConcreteComponents)
            {
                elasticSectionComponent.ResetSecantModulus();
            }
        }

        public bool Solve(PointForce force, Rebar[] rebars = null)
        {
            // A new force point changes every component coordinate, so the concrete mesh is
            // rebuilt.
            if (force.Point != m_forceLocation)
            {
                m_forceLocation = force.Point;
                this.LoadConcreteComponents();
            }
            // Moduli are reset on each call so a previous solution does not seed this one;
            // rebuilding the rebar components resets theirs.
            this.ResetConcreteSecantModulus();
            this.LoadRebarComponents(rebars);
            // Starting above the tolerance forces at least one adjustment pass.
            double maxPercentageDifference = 1D;
            int iterations = 0;
            while (maxPercentageDifference > PERCENT_TOLERANCE)
            {
                double maxStrain;
                this.AdjustForMaterialNonlinearity(force, out maxPercentageDifference, out maxStrain);
                // Beyond MAX_STRAIN or MAX_ITERATIONS the current moduli still give a stored plane
                // of strain, but false is returned.
                if (maxStrain > MAX_STRAIN || iterations > MAX_ITERATIONS)
                {
                    this.CalculateStressedElasticSection(force);
                    return false;
                }
                iterations++;
            }
            this.CalculateStressedElasticSection(force);
            return true;
        }

        public bool SolveFixedStrain(double fixedStrain, PointForce force, Rebar[] rebars = null)
        {
            //Quick return if no solution.
            bool solve = this.Solve(force, rebars);
            if (!solve)
            {
                return false;
            }
            //Initial Max Strain, it can be already in the asked strain.
            double maxStrain = this.MaxStrain();

            //Quick Estimation of Positive Strain.
            PointForce lowerForce;
            //Force without moment.
            if (Math.Abs(force.Mxx) > 0 || Math.Abs(force.Myy) > 0)
            {
                // With moments present, P is kept and only the moments are scaled, so the lower
                // bound is P with no moment; otherwise P is scaled up from a zero lower bound.
                lowerForce = new PointForce(force.Point, force.P, 0, 0);
            }
            else
            {
                lowerForce = new PointForce(force.Point, 0, 0, 0);
            }
            // Each pass scales the previous pass's force, so the total multiplier goes 1, 2, 8, 64
            // and so on, until the outline strain reaches fixedStrain or 101 passes have run.
            double factor = 1;
            double estimatedStrain = 0;
            int iter = 0;
            // Estimate.
            while (estimatedStrain < fixedStrain)
            {
                if (iter > 100)
                {
                    break;
                }
                if (iter > 0)
                {
                    // From the second pass on, the previous pass's force, whose strain was still
                    // below the target, becomes the lower bound.
                    lowerForce = force;
                }
                if (Math.Abs(force.Mxx) > 0 || Math.Abs(force.Myy) > 0)
                {
                    force = new PointForce(force.Point, force.P, force.Mxx * factor, force.Myy * factor);
                }
                else
                {
                    force = new PointForce(force.Point, force.P * factor, 0, 0);
                }
                this.Solve(force, rebars);
                estimatedStrain = this.MaxStrain();
                factor *= 2.0;
                iter++;
            }
            //Fin Estimation.
            //Bisection method.
            PointForce upperForce = force;
            maxStrain = estimatedStrain;
            int iter2 = 0;
            bool ok = false;
            // The loop stops within 1e-6 strain of the target; after more than 100 halvings the
            // method returns false.
            while (Math.Abs(maxStrain - fixedStrain) > 0.000001) //Important for Numeric Errors
            {
                if (iter2 > 100)
                {
                    return false;
                }
                double Mxx = (upperForce.Mxx + lowerForce.Mxx) / 2.0;
                double Myy = (upperForce.Myy + lowerForce.Myy) / 2.0;
                double P = (upperForce.P + lowerForce.P) / 2.0;

                PointForce midForce = new PointForce(force.Point, P, Mxx, Myy);
                force = midForce;
                ok = this.Solve(force, rebars);
                maxStrain = this.MaxStrain();
                if (maxStrain > fixedStrain)
                {
                    upperForce = midForce;
                }
                else
                {
                    lowerForce = midForce;
                }
                iter2++;
            }

            // Returns the convergence flag of the last Solve made during bisection.
            return ok;
        }

        public double Strain(double x, double y)
        {
            // Gives the plane-of-strain value at (x, y) in section coordinates, measured from the
            // force location; it is meaningful only after a solve.
            return m_strain0 - (y - m_forceLocation.y) * m_curvatureAboutX + (x - m_forceLocation.x) * m_curvatureAboutY;
        }

        public double Strain0
        {
            get { return m_strain0; }
        }

        public double CurvatureAboutX
        {
            get { return m_curvatureAboutX; }
        }

        public double CurvatureAboutY
        {
            get { return m_curvatureAboutY; }
        }

        public xyz[][] ConcreteElements
        {
            // Returns a new array on each call, so callers cannot alter the stored list.
            get { return m_concreteElements.ToArray(); }
        }
    }
}
