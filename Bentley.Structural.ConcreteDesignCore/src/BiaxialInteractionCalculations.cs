using System;
using System.Linq;
using System.Collections.Generic;
using BiaxialInteraction.Sections;
using BiaxialInteraction.Stresses;
using BiaxialInteraction.Surface;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Materials;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Constants used by the biaxial interaction calculations
    /// </summary>
    public static class BiaxialInteractionConstants
    {
        /// <summary>
        /// A selected number of theta angles to use when calculating an interaction surface
        /// </summary>
        public static readonly int cNumThetaAngles = 12;
    }

    /// <summary>
    /// Biaxial interaction calculations for concrete cross sections
    /// </summary>
    /// <typeparam name="ConcSect"></typeparam>
    /// <typeparam name="ConcSectComp"></typeparam>
    /// <typeparam name="ConcSectProp"></typeparam>
    /// <typeparam name="ConcMat"></typeparam>
    /// <typeparam name="SectForce"></typeparam>
    /// <typeparam name="RebSect"></typeparam>
    /// <typeparam name="RebSectComp"></typeparam>
    /// <typeparam name="SectDesSpec"></typeparam>
    /// <typeparam name="SectDesData"></typeparam>
    /// <typeparam name="RebDesSpec"></typeparam>
    /// <typeparam name="RebDesData"></typeparam>
    /// <typeparam name="IndRebSect"></typeparam>
    /// <typeparam name="RebMat"></typeparam>
    /// <typeparam name="SSD"></typeparam>
    /// <typeparam name="SD"></typeparam>
    /// <typeparam name="FD"></typeparam>
    /// <typeparam name="Crits"></typeparam>
    /// <typeparam name="BarPos"></typeparam>
    /// <typeparam name="SSCType"></typeparam>
    /// <typeparam name="ShpType"></typeparam>
    public abstract class BiaxialInteractionCalculations<ConcSect, ConcSectComp, ConcSectProp, ConcMat, SectForce, RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat, SSD, SD, FD, Crits, BarPos, SSCType, ShpType>
        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        where ConcSectComp : IConcreteSectionComponent<ConcMat>
        where ConcSectProp : IConcreteSectionProperties
        where ConcMat : IConcreteMaterial<SSCType>
        where SectForce : ICrossSectionForce<SectForce>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>
        where RebSectComp : IRebarSectionComponent<RebSectComp, RebDesSpec, IndRebSect, BarPos, Crits>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where IndRebSect : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
    {
        #region operational methods

        /// <summary>
        /// Derived class can return alternate sets of strain distribution "steps" to use
        /// </summary>
        /// <returns></returns>
        public abstract IStrainDistributionSteps StrainDistribution();

        /// <summary>
        /// Construct a concrete press.interactionsurface point "cloud" for the given section.
        /// </summary>
        /// <param name="concreteSection">A concrete section</param>
        /// <param name="rebarSection">A reinforcing section</param>
        /// <param name="sscType">Stress/strain curve choice</param>
        /// <returns>The Press.InteractionSurface structure that is constructed</returns>
        public abstract BiaxialInteraction.Surface.InteractionSurface InteractionSurface(ConcSect concreteSection, RebSect rebarSection, SSCType sscType);

        /// <summary>
        /// Return the depth of the compression zone from the small strain end under the (06-08-08) assumption
        /// that the neutral axis is parallel to the tension toe.
        /// </summary>
        /// <param name="concreteSection">The concrete section</param>
        /// <param name="rebarSection">The rebar section</param>
        /// <param name="sectionForce">Internal forces of the section</param>
        /// <param name="curveType">Material stress-strain curve description</param>
        /// <returns>The cracking-dependent equilibrium strain distribution for the section</returns>
        public static CrossSectionStrain CrackedEquilibriumStrain(ConcSect concreteSection, RebSect rebarSection, SectForce sectionForce, SSCType curveType)
        {
            if (concreteSection.ComponentCount < 1)
            {
                // A section with no components cannot be solved, so it is reported as having no
                // equilibrium.
                return CrossSectionStrain.NoEquilibriumStrain();
            }

            var biaxialSection = BiaxialSection(concreteSection, rebarSection, curveType);

            // The force components are negated going into the solver, and the solver's results are
            // negated again on return.
            var force = new PointForce(sectionForce.ForceLocation.X, sectionForce.ForceLocation.Y, -sectionForce.Pz, -sectionForce.Mx, -sectionForce.My);

            var bars = new List<Rebar>();
            foreach (var section in biaxialSection)
            {
                if (section.Rebars != null)
                {
                    bars.AddRange(section.Rebars);
                }
            }

            var solver = concreteSection.ElasticSolver(curveType);
            var converged = solver.Solve(force, bars.ToArray());

            // The strain is reported at the section centroid, so the result must be interpreted
            // against that reference point.
            var referenceLocation = concreteSection.SectionProperties.Centroid;
            if (!converged)
            {
                return CrossSectionStrain.NoEquilibriumStrain();
            }

            // Invert values for domain-symmetry with ETABS
            return new CrossSectionStrain(referenceLocation, -solver.Strain(referenceLocation.X, referenceLocation.Y), -solver.CurvatureAboutX, -solver.CurvatureAboutY);
        }

        /// <summary>
        /// Return a factor of -1 or 1 -1 if the alpha angle given keeps the neutral axis from rotating into a tension site (ETABS traditional)
        /// </summary>
        /// <param name="alpha">The alpha angle</param>
        /// <returns>-1 or 1</returns>
        public static double SignFactorForAlphaAngle(double alpha)
        {
            double alf = alpha;
            // Normalizes the angle to the range [0, 360]. Example: -45 becomes 315, which returns
            // 1; 90 returns -1.
            while (alf < 0)
            {
                alf += 360;
            }
            while (alf > 360)
            {
                alf -= 360;
            }

            if (alf > 315 || alf <= 135)
            {
                return -1.0;
            }
            return 1.0;
        }

        /// <summary>
        /// Create a biaxial section from a concrete section component list
        /// </summary>
        /// <param name="componentList"></param>
        /// <param name="properties"></param>
        /// <param name="sscType"></param>
        /// <returns></returns>
        public static IList<Section> ConcreteSection(List<ConcSectComp> componentList, ConcSectProp properties, SSCType sscType)
        {
            double largestDim = Math.Max(properties.MaxX - properties.MinX, properties.MaxY - properties.MinY);
            // The jitter is 0.1% of the larger bounding dimension. Example: a 500 x 300 section
            // gives 0.5.
            double jitterDim = .001 * largestDim;

            IList<Section> returnList = new List<Section>();
            for (int i = 0; i < componentList.Count; i++)
            {
                ConcSectComp comp = componentList[i];
                ConcMat concrete = comp.Concrete;
                IMaterial concMat = CreateBiaxialComponentConcreteMaterial(concrete, sscType);
                returnList.Add(new Section(comp.Shape, jitterDim, concMat, null));
            }
            return returnList;
        }

        /// <summary>
        /// Create a biaxial section from a 2d concrete section and 2d reinforcing section
        /// </summary>
        /// <param name="concreteSection"></param>
        /// <param name="rebarSection"></param>
        /// <param name="curveType"></param>
        /// <returns></returns>
        protected static IList<Section> BiaxialSection(ConcSect concreteSection, RebSect rebarSection, SSCType curveType)
        {
            var properties = concreteSection.SectionProperties;
            double largestDim = Math.Max(properties.MaxX - properties.MinX, properties.MaxY - properties.MinY);
            double jitterDim = .001 * largestDim;

            // keep track of rebar added
            int nRebColumns = rebarSection.LongitudinalBars.Count();
            // rowed list of lists, one for each column
            var barAdded = new List<List<bool>>(nRebColumns);
            // These flags make sure each bar is assigned to only one component, even where
            // component shapes overlap or share edges.
            for (int i = 0; i < nRebColumns; i++)
            {
                var col = rebarSection.LongitudinalBars[i];
                var init = new bool[col.BarLocations().Count];
                barAdded.Add(init.ToList());
            }

            IList<Section> returnList = new List<Section>();
            for (int j = concreteSection.ComponentCount, i = 0; i < j; i++)
            {
                var comp = concreteSection.Component(i);
                var concrete = comp.Concrete;
                IMaterial concMat = CreateBiaxialComponentConcreteMaterial(concrete, curveType);

                IList<Rebar> rebarList = new List<Rebar>();

                for (int k = 0; k < nRebColumns; k++)
                {
                    var col = rebarSection.LongitudinalBars[k];
                    // rebar material
                    IMaterial rebarMaterial;
                    {
                        IIndividualRebarSection<RebMat> indivSect = col.RebarType;
                        rebarMaterial = CreateBiaxialComponentRebarMaterial(indivSect.Material, curveType);
                    }

                    var locations = col.BarLocations();
                    for (int m = 0, n = locations.Count; m < n; m++)
                    {
                        var loc = locations[m];
                        // A bar goes to the first component in index order whose shape contains
                        // it; a bar inside no component is dropped.
                        if (comp.Shape.Contains(loc)) // rebar in this component
                        {
                            if (!barAdded[k][m]) // skip if we've already added it
                            {
                                barAdded[k][m] = true; // added now
                                var tensionTrue = DevelopmentType.Tension;
                                var a = col.AsAtLocation(m, tensionTrue);
                                // Bars with no tension development area are left out of the
                                // section entirely.
                                if (a > 0)
                                {
                                    var rebarType = col.RebarType;
                                    var bar = new Bar(rebarType.Diameter.ToString(), col.RebarType.Diameter, a);
                                    var rbr = new Rebar(bar, loc, rebarMaterial);
                                    rebarList.Add(rbr);
                                }
                            }
                        }
                    }
                }
                returnList.Add(new Section(comp.Shape, jitterDim, concMat, rebarList.ToArray()));
            }
            return returnList;
        }

        /// <summary>
        /// Create a material for the press.concretesection structure
        /// </summary>
        /// <param name="internalConcreteMaterial"></param>
        /// <param name="sscType"></param>
        /// <returns></returns>
        protected static IMaterial CreateBiaxialComponentConcreteMaterial(IConcreteMaterial<SSCType> internalConcreteMaterial, SSCType sscType)
        {
            return new BiaxialComponentConcreteMaterial<SSCType>(internalConcreteMaterial, sscType);
        }

        /// <summary>
        /// Create a material for the press.rebarsection structure
        /// </summary>
        /// <param name="internalRebarMaterial"></param>
        /// <param name="sscType"></param>
        /// <returns></returns>
        protected static IMaterial CreateBiaxialComponentRebarMaterial(IRebarMaterial<SSCType> internalRebarMaterial, SSCType sscType)
        {
            return new BiaxialComponentSteelMaterial<SSCType>(internalRebarMaterial, sscType);
        }

        /// <summary>
        /// Compute a lower limit "small" moment tolerance
        /// </summary>
        /// <param name="concreteSection"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        public static double SmallMomentTolerance(ConcSect concreteSection, ForceData force)
        {
            double minDimension = Math.Min(concreteSection.SectionShape.BoundingBox().Width(), concreteSection.SectionShape.BoundingBox().Height())*.001;
            double momTolerance;
            double absPforce;
            // FcMin is scaled by 1e6 before being multiplied by the gross area; the tolerance is
            // the larger of the axial-based term and this term, each times 0.1% of the smaller
            // dimension.
            double fcMin = concreteSection.SectionProperties.FcMin / 1e6 * concreteSection.SectionProperties.Ac;
            absPforce = Math.Abs(force.P*.001*minDimension);
            momTolerance = Math.Max(absPforce, fcMin * minDimension);
            return momTolerance;
        }

        /// <summary>
        /// Create a bunch of forces from ETABS style hints
        /// </summary>
        /// <param name="concreteSection"></param>
        /// <param name="sectionForces"></param>
        /// <param name="globalCentroid"></param>
        /// <returns></returns>
        public static List<ForceData> CreateForces(ConcSect concreteSection, List<SectForce> sectionForces, GeometryApi1.IPoint2D globalCentroid)
        {
            List<ForceData> returnList = new List<ForceData>();
            foreach (SectForce s in sectionForces)
            {
                // Forces are moved to the global centroid first, then their signs are flipped for
                // the biaxial solver.
                SectForce sf = s.TransformedToLocation(globalCentroid);
                ForceData sp = new ForceData("", -sf.Pz, -sf.Mx, -sf.My);
                returnList.Add(sp);
            }
            return returnList;
        }

        /// <summary>
        /// Create the opposing force to the original forces; set to zero any component that has area only
        /// </summary>
        /// <param name="originalForces"></param>
        /// <returns></returns>
        public static List<ForceData> CreateOpposingMomentForces(List<ForceData> originalForces)
        {
            List<ForceData> returnList = new List<ForceData>();
            foreach (ForceData p in originalForces)
            {
                // Only the moments are negated; the axial force keeps its sign.
                ForceData ret = new ForceData("", p.P, -p.Mxx, -p.Myy);
                returnList.Add(ret);
            }
            return returnList;
        }
        #endregion
    } // class BiaxialInteractionCalculations
}
