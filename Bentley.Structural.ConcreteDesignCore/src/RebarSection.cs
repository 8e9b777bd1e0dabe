using System;
using System.Collections.Generic;
using System.Linq;
using BiaxialInteraction;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract partial class RebarSection<RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat, Crit, Crits, BarPos, SSCType> :
        IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>, new()
        where RebSectComp : IRebarSectionComponent<RebSectComp, RebDesSpec, IndRebSect, BarPos, Crits>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where SectDesData : TempCrossSectionDesignSpecData<SectDesSpec, SectDesData, RebDesData, RebDesSpec, RebSect, RebSectComp, IndRebSect, Crits, BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where RebDesData : TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits, SSCType>,
        new()
        where IndRebSect : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
        where Crits : ICriteria<Crit, Crits>, new()

    {
        private List<RebSectComp> m_longitudinalRebar;
        private readonly List<double> m_AsvDensityX;
        private readonly List<double> m_AsvDensityY;
        private readonly double m_shearMaxSpacingX;
        private readonly double m_shearMaxSpacingY;
        private readonly IndRebSect m_transverseRebarMaterialX;
        private readonly IndRebSect m_transverseRebarMaterialY;
        private readonly List<int> m_transverseTypeX;
        private readonly List<int> m_transverseTypeY;

        public abstract RebSect WithOtherRebarAdded(RebSect otherRebar);

        public abstract RebSect WithOtherRebarIncorporated(RebSect otherRebar);

        protected static RebSect CombineRebar(RebSect rebarSection1, RebSect rebarSection2, RebarCombinationType combinationType)
        {
            if (rebarSection1 == null)
                return rebarSection2;
            if (rebarSection2 == null)
                return rebarSection1;

            // Combine longitudinal rebar:
            List<RebSectComp> newLongitudinalRebar = new List<RebSectComp>(4);
            // While either section is still being built, bars are simply appended from both sides;
            // matching by design spec only happens once every component is fully built.
            if (!rebarSection1.FullyBuilt || !rebarSection2.FullyBuilt)
            {
                newLongitudinalRebar.AddRange(rebarSection1.LongitudinalBars);
                newLongitudinalRebar.AddRange(rebarSection2.LongitudinalBars);
            }
            else
            {
                //In the below comments, example inputs showing the combination of rebar in two rebar sections are represented in the following pseudo-rebar string format:
                //'[' AreaOfRebarParametersParentClusterRebars AreaOfRebarParametersChildClusterRebars ']' is symbolic of an AreaOfRebarParamter storing multiple rebar components in a cluster.
                //All numbers are made up
                //
                //For example, the pseudo-rebar string "[####]  [##]" + "[####\\####]" represents rebar section one (named sectionB), made up of two AreaOfRebarParamters (representing top and bottom rebar).
                //The first AreaOfRebarParameter in sectionB has two bars in the 1st column and the 1st, 2nd, and 3rd columns have 4 bars each that overlap(column and rebar count was made up).
                //The second AreaOfRebarParameter in sectionB has two bars in the 1st column and the 1st column has 4 bars(also made up).
                //Additionally, rebar section two (named sectionA) has one AreaOfRebarParameter with 5 bars in the 1st column, the rest are 4.

                List<RebSectComp> AofRParents = new List<RebSectComp>(4); //structure holding all "parent" rebar components on the rebar section
                List<RebSectComp> compareTo = new List<RebSectComp>(4); //structure holding all rebar components on the rebar section (Not necessarily just at the parent anymore).

                foreach (RebSectComp component in rebarSection1.LongitudinalBars)
                {
                    // A component already gathered as part of an earlier parent's design spec
                    // group is skipped, so each design spec group is combined exactly once.
                    if (AofRParents.Contains(component))
                        continue;

                    // there is one AreaOfRebarParameter at each parent's spot.  For example, in pseudo-rebar string representations, brackets separate out each parent (for example "[1] [2]" are different parents/AreaOfRebarParameters).
                    // some parents have other parents in their "group" that are within their design group, for example:  "[1\\1] [2] [2]"...the parents are still the "[2]" components, but the first AreaOfRebarParameters contains "[1\\1]", not "[1]".
                    // The "parent" determines the index of the longitudinal bars (the index locations change from when the bars are in a design group vs when they are in a section...they are sorted by y coordianate!)
                    IReadOnlyList<RebSectComp> parentRebarSection1 = rebarSection1.LongitudinalBarsForDesignSpec(component.DesignSpec);//we only want the parent of the component to make a comparison per parent.  otherwise we will duplicate the combination of components in a parents design group at different sections).

                    // Recording every member of this design spec group marks them as handled for
                    // both the skip check above and the second pass below.
                    AofRParents.AddRange(parentRebarSection1);

                    // find parentRebarSection2.
                    IReadOnlyList<RebSectComp> parentRebarSection2 = rebarSection2.LongitudinalBarsForDesignSpec(component.DesignSpec);//from the above example, parentRebarSection2 "[#### #### #### ####]" would become "[#### #### #### ####\\########\\########]" for sectionA.
                    compareTo.AddRange(parentRebarSection2);

                    // Section 1 and section 2 components sharing a design spec are merged group by
                    // group; if section 2 has no bars for that spec, its list is empty.
                    newLongitudinalRebar.AddRange(CombineLongitudinalRebar(parentRebarSection1, parentRebarSection2, combinationType));
                } //first pass complete.  AofRParent has all parents of section1, compareTo has all components of section2.

                // Second pass: a bar of section 1 whose design spec was not gathered as a parent
                // above is kept as is, so it is neither combined nor counted twice.
                foreach (RebSectComp component in rebarSection1.LongitudinalBars)
                {
                    if (!AofRParents.Contains(component))// If a rebar component from one is no longer considered a "parent" of the rebar section, then it doesn't get combined.  Instead, we just take its value.  This should result in no "double" rebar counting if two rebar parents with there own design group are at similar locations.
                        newLongitudinalRebar.Add(component);
                }

                // Section 2 bars absent from compareTo had no matching design spec in section 1;
                // they are copied through unchanged so no rebar from section 2 is lost.
                foreach (RebSectComp component in rebarSection2.LongitudinalBars)
                {
                    if (!compareTo.Contains(component))// If a rebar component from one is no longer considered a "parent" of the rebar section, then it doesn't get combined.  Instead, we just take its value.  This should result in no "double" rebar counting if two rebar parents with there own design group are at similar locations.
                        newLongitudinalRebar.Add(component);
                }
            }

            // Combine transverse rebar:
            //step 1: find the amount of rebar to combine in each orientation (combine the areas of rebar, dont combine the amount of parents in a direction)
            //        each may incorporate rebar of different types.  we can calculate these first.
            //step 2: that way we can combine all rebar parents of a given orientation and type regardless of the section of the rebar.

            //transverse rebar example:  [ #### 5#### 6####]  [ #### 5#### 6####] combine these rebar section rebars into one rebar section consisting of one column of #### rebar and another two columns ####.

            RebSect newRebarSection = CombineTransverseRebar(rebarSection1, rebarSection2, combinationType);

            List<double> newAsvDensityX = new List<double>();
            List<double> newAsvDensityY = new List<double>();
            List<int> newTransverseTypeX = new List<int>();
            List<int> newTransverseTypeY = new List<int>();

            // The counts come from the type lists and the same index reads the density lists, so
            // both lists must keep the same length and order.
            for (int i = 0; i < newRebarSection.TransverseBarTypeX.Count; i++)
            {
                newAsvDensityX.Add(newRebarSection.AsvDensityX[i]);
                // Types are stored as ints and cast back to the enum on every read of
                // TransverseBarTypeX or TransverseBarTypeY.
                int barType = (int)newRebarSection.TransverseBarTypeX[i];
                newTransverseTypeX.Add(barType);
            }
            for (int i = 0; i < newRebarSection.TransverseBarTypeY.Count; i++)
            {
                newAsvDensityY.Add(newRebarSection.AsvDensityY[i]);
                int barType = (int)newRebarSection.TransverseBarTypeY[i];
                newTransverseTypeY.Add(barType);
            }

            return rebarSection1.NewRebarSection(newLongitudinalRebar, newRebarSection.TransverseRebarMaterialX, newRebarSection.TransverseRebarMaterialY, newAsvDensityX, newAsvDensityY, newRebarSection.ShearMaxSpacingX, newRebarSection.ShearMaxSpacingY, newTransverseTypeX, newTransverseTypeY);
        }

        /// <summary>
        /// Merges the components of one design spec from two sections. Addition sums the areas bar by bar
        /// where both lay the same bars on the same lines and those bars can carry the sum; otherwise the spec lays the summed area anew,
        /// with the larger bar and layer count of the two (its design options may raise them further).
        /// Incorporation (Worst) keeps the group with the larger raw area, then the larger developed area.
        /// </summary>
        private static List<RebSectComp> CombineLongitudinalRebar(IReadOnlyList<RebSectComp> rebar1, IReadOnlyList<RebSectComp> rebar2, RebarCombinationType combinationType)
        {
            List<RebSectComp> combined = new List<RebSectComp>(rebar1.Count + rebar2.Count);
            if (rebar1.Count == 0 || rebar2.Count == 0)
            {
                combined.AddRange(rebar1);
                combined.AddRange(rebar2);
                return combined;
            }

            Crits criteriaDevTension = default(Crits);
            Crits criteriaRaw = default(Crits);
            foreach (RebSectComp component in rebar1.Concat(rebar2))
            {
                criteriaDevTension = CombinedCriteria(criteriaDevTension, component.CriteriaDevTension);
                criteriaRaw = CombinedCriteria(criteriaRaw, component.CriteriaRaw);
            }

            if (combinationType == RebarCombinationType.Addition)
            {
                bool sameBars = rebar1.Count == rebar2.Count;
                for (int i = 0; sameBars && i < rebar1.Count; i++)
                {
                    sameBars = rebar1[i].RebarType.IsEquivalent(rebar2[i].RebarType) &&
                               rebar1[i].BarLocations().Count == rebar2[i].BarLocations().Count &&
                               ((rebar1[i].AsRaw + rebar2[i].AsRaw) / rebar1[i].RebarType.UnitAs).ToleranceLessThanOrEqualTo(rebar1[i].BarLocations().Count) &&
                               rebar1[i].ReinforcedGeometric.Equals(rebar2[i].ReinforcedGeometric, 1e-9, 0.0);
                }

                RebDesSpec spec = rebar1[0].DesignSpec;
                if (!sameBars)
                {
                    RebDesData designData = new RebDesData();
                    designData.SetRebarDesignSpec(spec);
                    int barIndex = 0;
                    foreach (RebSectComp component in rebar1.Concat(rebar2))
                    {
                        for (int i = 0; i < spec.BarTypeCount; i++)
                        {
                            if (spec.BarType(i).IsEquivalent(component.RebarType))
                                barIndex = Math.Max(barIndex, i);
                        }
                    }

                    designData.SetData(barIndex, Math.Max(rebar1.Count, rebar2.Count), spec.BarTypeCount - 1, spec.MaxNumLayers);
                    return spec.CreateRebarSectionComponent(rebar1.Concat(rebar2).Sum(x => x.AsDevTension), criteriaDevTension,
                        rebar1.Concat(rebar2).Sum(x => x.AsRaw), criteriaRaw, 0.0, 1.0, double.PositiveInfinity, designData, false);
                }

                for (int i = 0; i < rebar1.Count; i++)
                {
                    RebSectComp comp1 = rebar1[i];
                    RebSectComp comp2 = rebar2[i];
                    IReadOnlyList<IPoint2D> locations = comp1.BarLocations();
                    List<double> AsDev = new List<double>(locations.Count);
                    List<double> AsRaw = new List<double>(locations.Count);
                    for (int bar = 0; bar < locations.Count; bar++)
                    {
                        AsDev.Add(comp1.AsAtLocation(bar, DevelopmentType.Tension) + comp2.AsAtLocation(bar, DevelopmentType.Tension));
                        AsRaw.Add(comp1.AsAtLocation(bar, DevelopmentType.Raw) + comp2.AsAtLocation(bar, DevelopmentType.Raw));
                    }

                    combined.Add(comp1.NewRebarSectionComponent(locations, AsDev, CombinedCriteria(comp1.CriteriaDevTension, comp2.CriteriaDevTension),
                        AsRaw, CombinedCriteria(comp1.CriteriaRaw, comp2.CriteriaRaw), comp1.RebarType, comp1.BarPosition, comp1.DesignSpec));
                }

                return combined;
            }

            double AsRaw1 = rebar1.Sum(x => x.AsRaw);
            double AsRaw2 = rebar2.Sum(x => x.AsRaw);
            bool firstGoverns = AsRaw1 > AsRaw2 || (AsRaw1 == AsRaw2 && rebar1.Sum(x => x.AsDevTension) >= rebar2.Sum(x => x.AsDevTension));
            combined.AddRange(firstGoverns ? rebar1 : rebar2);
            return combined;
        }

        private static Crits CombinedCriteria(Crits criteria1, Crits criteria2)
        {
            if (criteria1 == null)
                return criteria2;
            if (criteria2 == null)
                return criteria1;
            return criteria1.WithCriteriaAdded(criteria2);
        }

        /// <summary>
        /// Lays the bars of each design spec anew from the spec and its current design data (bar size,
        /// number of layers), keeping the areas and criteria of the components laid so far.
        /// </summary>
        public void UpdateBarLayout(SectDesSpec designSpec, SectDesData designData)
        {
            List<RebSectComp> newLongitudinalRebar = new List<RebSectComp>(m_longitudinalRebar.Count);
            List<RebSectComp> relaid = new List<RebSectComp>(m_longitudinalRebar.Count);
            for (int index = 0; index < designSpec.DesignSpecCount; index++)
            {
                RebDesSpec rebarDesignSpec = designSpec.RebarDesignSpec(index);
                IReadOnlyList<RebSectComp> components = LongitudinalBarsForDesignSpec(rebarDesignSpec);
                if (components.Count == 0)
                    continue;

                Crits criteriaDevTension = default(Crits);
                Crits criteriaRaw = default(Crits);
                bool designable = false;
                foreach (RebSectComp component in components)
                {
                    criteriaDevTension = CombinedCriteria(criteriaDevTension, component.CriteriaDevTension);
                    criteriaRaw = CombinedCriteria(criteriaRaw, component.CriteriaRaw);
                    designable |= !component.FullyBuilt;
                }

                newLongitudinalRebar.AddRange(rebarDesignSpec.CreateRebarSectionComponent(components.Sum(x => x.AsDevTension), criteriaDevTension,
                    components.Sum(x => x.AsRaw), criteriaRaw, 0.0, 1.0, double.PositiveInfinity, designData.RebarDesignSpecData(index), designable));
                relaid.AddRange(components);
            }

            // Components of no spec in the design spec stay as they are.
            newLongitudinalRebar.AddRange(m_longitudinalRebar.Where(x => !relaid.Contains(x)));
            m_longitudinalRebar = newLongitudinalRebar;
        }

        // calculates layer information given a list of locations
        private static void CalcLayerInfo(IEnumerable<IPoint2D> rebarLocations, RebDesSpec rebarDesignSpec, out List<int> layerIndexes, out int numLayers)
        {
            List<double> dpVals = new List<double>(rebarLocations.Count());
            foreach (IPoint2D location in rebarLocations)
            {
                dpVals.Add(rebarDesignSpec.ReinforcedGeometric.DistanceUnbounded(location));
            }

            // Bars whose depths lie within 5% plus 0.1 mm of each other fall into one layer; for
            // example, depths of 400 and 415 mm share a layer, while 400 and 430 mm do not.
            double epsilon = .1 * CoreUnits.Millimeter;
            List<double> possibleLayers = new List<double>();
            List<double> remainingVals = new List<double>(dpVals);
            while (remainingVals.Count > 0)
            {
                // The first remaining depth seeds a layer and removes every depth within its band,
                // so which depth becomes the representative depends on the input order.
                double testValue = remainingVals[0];
                double minValue = testValue * .95 - epsilon;
                double maxValue = testValue * 1.05 + epsilon;
                remainingVals.RemoveAll(x => x >= minValue && x <= maxValue);
                possibleLayers.Add(testValue);
            }
            // After sorting, layer index 0 is the smallest depth value.
            possibleLayers.Sort();

            numLayers = possibleLayers.Count;

            List<int> calcLayerIndexes = new List<int>(rebarLocations.Count());
            // rebarLocations is enumerated again on every loop test, so a lazily built sequence is
            // re-evaluated each time.
            for (int i = 0; i < rebarLocations.Count(); i++)
            {
                double testValue = dpVals[i];
                double minValue = testValue * .95 - epsilon;
                double maxValue = testValue * 1.05 + epsilon;
                // Each bar is matched to the first sorted layer whose value lies within its own
                // band; FindIndex returns -1 if none does.
                int index = possibleLayers.FindIndex(x => x >= minValue && x <= maxValue);
                calcLayerIndexes.Add(index);
            }

            layerIndexes = calcLayerIndexes;
        }

        private static void SimplifyRegionSplits(List<double> regionSplitRatios, double halfBarDiameterRatio)
        {
            //Add region splits at each rebar location
            //If two splits basically occupy the same space, simplify the number of splits
            if (regionSplitRatios[0].ToleranceEquals(0, halfBarDiameterRatio))
            {
                regionSplitRatios[0] = 0;
                // The loop stops at the first split past the tolerance, so the list must already
                // be in ascending order.
                for (int i = 1; i < regionSplitRatios.Count; i++)
                {
                    if (regionSplitRatios[i] > halfBarDiameterRatio)
                        break;
                    if (regionSplitRatios[i].ToleranceEquals(0, halfBarDiameterRatio))
                    {
                        regionSplitRatios.RemoveAt(i);
                        // Stepping back keeps the index on the element that moved into the removed
                        // slot.
                        i--;
                    }
                }
            }

            int lastIndex = regionSplitRatios.Count - 1;
            // This mirrors the start-edge case: splits near 1 are snapped to 1 and the near
            // duplicates before the last one are dropped. Counting down keeps the indexes valid
            // after each removal.
            if (regionSplitRatios[lastIndex].ToleranceEquals(1, halfBarDiameterRatio))
            {
                regionSplitRatios[lastIndex] = 1;
                for (int i = lastIndex - 1; i >= 0; i--)
                {
                    if (regionSplitRatios[i] < 1 - halfBarDiameterRatio)
                        break;
                    if (regionSplitRatios[i].ToleranceEquals(1, halfBarDiameterRatio))
                        regionSplitRatios.RemoveAt(i);
                }
            }
        }

        protected static void CalculateRatios(ICurve2D curve1, ICurve2D curve2, out double startRatio, out double endRatio)
        {
            const double closureToleranceRatio = 0.001;
            // The closure tolerance is 0.1% of the longer curve; for example, curves of 2000 and
            // 500 give a tolerance of 2.
            double tolerance = Math.Max(curve1.Length(), curve2.Length()) * closureToleranceRatio;

            if (curve1.IsClosed(0, tolerance))
            {
                // When both curves are closed they are treated as fully overlapping, so the whole
                // range 0 to 1 is returned.
                if (curve2.IsClosed(0, tolerance)) // completely overlapping
                {
                    startRatio = 0;
                    endRatio = 1;
                    return;
                }

                startRatio = curve1.FractionBounded(curve1.ClosestPointBounded(curve2.StartPoint));
                endRatio = curve1.FractionBounded(curve1.ClosestPointBounded(curve2.EndPoint));

                // Handle cases where areas overlap so large that the opening appears on the wrong side.
                // Check to see if ccw or not
                // Flip start and end ratios if needed.
                if ((curve1.IsCcw() && !curve2.IsCcw()) || (!curve1.IsCcw() && curve2.IsCcw()))
                {
                    double tempRatio = startRatio;
                    startRatio = endRatio;
                    endRatio = tempRatio;
                }
            }
            else
            {
                // For open curves, the closest points are projected onto the unbounded curve and
                // the fraction is then bounded; ordering the results ensures startRatio is never
                // greater than endRatio.
                startRatio = curve1.FractionBounded(curve1.ClosestPointUnbounded(curve2.StartPoint));
                endRatio = curve1.FractionBounded(curve1.ClosestPointUnbounded(curve2.EndPoint));

                if (startRatio > endRatio)
                {
                    double tmp = startRatio;
                    startRatio = endRatio;
                    endRatio = tmp;
                }
            }
        }

        protected static RebSect CombineTransverseRebar(RebSect rebarSection1, RebSect rebarSection2, RebarCombinationType combinationType)
        {
            if (rebarSection1 == null)
                return rebarSection2;
            if (rebarSection2 == null)
                return rebarSection1;

            var tr1 = rebarSection1.TransverseRebarMaterialX == null || rebarSection1.TransverseRebarMaterialY == null;
            var tr2 = rebarSection2.TransverseRebarMaterialX == null || rebarSection2.TransverseRebarMaterialY == null;

            // A section missing either transverse material is treated as having no transverse
            // rebar, so the other section is returned unchanged, spacing included.
            if (tr1)
                return rebarSection2;
            if (tr2)
                return rebarSection1;

            // The tighter maximum spacing of the two sections governs the result.
            var shearMaxSpacingX = Math.Min(rebarSection1.ShearMaxSpacingX, rebarSection2.ShearMaxSpacingX);
            var shearMaxSpacingY = Math.Min(rebarSection1.ShearMaxSpacingY, rebarSection2.ShearMaxSpacingY);

            // Combine transverse rebar:
            var transverseTypesX = new List<int>();
            var AsvDensityX = new List<double>();
            var transverseTypesY = new List<int>();
            var AsvDensityY = new List<double>();

            IIndividualRebarSection<RebMat> transverseRebarMaterialX = rebarSection1.TransverseRebarMaterialX;
            // Transverse densities are only combined when both directions share equivalent
            // materials; otherwise an exception is thrown.
            if (!transverseRebarMaterialX.IsEquivalent(rebarSection2.TransverseRebarMaterialX))
                throw new Exception("cannot combine rebar sections with different transverse rebar types (x-direction)");
            if (!rebarSection1.TransverseRebarMaterialY.IsEquivalent(rebarSection2.TransverseRebarMaterialY))
                throw new Exception("cannot combine rebar sections with different transverse rebar types (y-direction)");

            // Combine open and closed rebar by material, get max of open or max of closed.
            if (combinationType == RebarCombinationType.Worst)
            {
                // calculate OPEN or CLOSED required for each X/Y axis combination of rebar sections.
                bool combineAxes = true;
                double densityX1, densityY1, densityX2, densityY2;
                CalculateIncorporatedOpenAndClosedTransverseBarRequirements(rebarSection1, rebarSection2, combineAxes, out densityX1, out densityY1);
                // The axisY flag is true on the first call, so densityX1 and densityY1 are the
                // Y-direction closed and open values, while the second call gives the X-direction
                // values. This explains why the "1" results go into the Y lists.
                CalculateIncorporatedOpenAndClosedTransverseBarRequirements(rebarSection1, rebarSection2, !combineAxes, out densityX2, out densityY2);

                // A zero density is left out, so a type entry exists only when its density is
                // positive.
                if (densityX1 > 0.0)
                {
                    AsvDensityY.Add(densityX1);
                    transverseTypesY.Add((int)TransverseRebarType.Closed);
                }

                if (densityY1 > 0.0)
                {
                    AsvDensityY.Add(densityY1);
                    transverseTypesY.Add((int)TransverseRebarType.Open);
                }

                if (densityX2 > 0.0)
                {
                    AsvDensityX.Add(densityX2);
                    transverseTypesX.Add((int)TransverseRebarType.Closed);
                }

                if (densityY2 > 0.0)
                {
                    AsvDensityX.Add(densityY2);
                    transverseTypesX.Add((int)TransverseRebarType.Open);
                }
            }

            // Combine other types of rebar (ie - types not open or closed) Take the max.
            foreach (TransverseRebarType type in Enum.GetValues(typeof (TransverseRebarType)))
            {
                // Under Worst, Open and Closed are already handled above. Under Addition every
                // type, Open and Closed included, is summed here.
                if (combinationType == RebarCombinationType.Worst && (type.Equals(TransverseRebarType.Closed) || type.Equals(TransverseRebarType.Open)))
                    continue; //already handled for case combinationType == RebarCombinationType.Worst.

                int indexOfTypeX1 = rebarSection1.IndexOfBarTypeX(type);
                int indexOfTypeY1 = rebarSection1.IndexOfBarTypeY(type);
                int indexOfTypeX2 = rebarSection2.IndexOfBarTypeX(type);
                int indexOfTypeY2 = rebarSection2.IndexOfBarTypeY(type);

                // A type missing from a section adds 0, so the max or the sum uses only the
                // section that has it.
                double AsvDensityValueX1 = indexOfTypeX1 < 0 ? 0 : rebarSection1.AsvDensityX[indexOfTypeX1];
                double AsvDensityValueX2 = indexOfTypeX2 < 0 ? 0 : rebarSection2.AsvDensityX[indexOfTypeX2];
                double AsvDensityValueY1 = indexOfTypeY1 < 0 ? 0 : rebarSection1.AsvDensityY[indexOfTypeY1];
                double AsvDensityValueY2 = indexOfTypeY2 < 0 ? 0 : rebarSection2.AsvDensityY[indexOfTypeY2];

                double newDensityX = 0;
                double newDensityY = 0;

                // A combination type that is neither Worst nor Addition leaves both densities at
                // 0, so nothing is added for this type.
                if (combinationType == RebarCombinationType.Worst)
                {
                    newDensityX = Math.Max(AsvDensityValueX1, AsvDensityValueX2);
                    newDensityY = Math.Max(AsvDensityValueY1, AsvDensityValueY2);
                }
                // Add bars same type
                else if (combinationType == RebarCombinationType.Addition)
                {
                    newDensityX = AsvDensityValueX1 + AsvDensityValueX2;
                    newDensityY = AsvDensityValueY1 + AsvDensityValueY2;
                }

                if (newDensityX > 0)
                {
                    AsvDensityX.Add(newDensityX);
                    transverseTypesX.Add((int)type);
                }
                if (newDensityY > 0)
                {
                    AsvDensityY.Add(newDensityY);
                    transverseTypesY.Add((int)type);
                }
            }

            // The result carries no longitudinal bars; the callers take only its transverse data.
            RebSect newRebarSection = rebarSection1.NewRebarSection(new List<RebSectComp>(), rebarSection1.TransverseRebarMaterialX, rebarSection1.TransverseRebarMaterialY,
                AsvDensityX, AsvDensityY, shearMaxSpacingX, shearMaxSpacingY, transverseTypesX, transverseTypesY);

            return newRebarSection;
        }

        /// <summary>
        /// The closed requirement is the largest single closed density across both sections. The
        /// open requirement is the larger per-section total of open plus closed, minus that closed
        /// value. For example, section 1 with closed 2 and open 3 gives 5, and section 2 with
        /// closed 4 gives 4; closed = 4 and open = 5 - 4 = 1.
        /// </summary>
        protected static void CalculateIncorporatedOpenAndClosedTransverseBarRequirements(RebSect rebarSection1, RebSect rebarSection2, bool axisY, out double incorporatedClosedDensity, out double incorporatedOpenDensity)
        {
            // reset values for each X/Y axis combination to "0"
            incorporatedClosedDensity = 0;
            incorporatedOpenDensity = 0;
            double combinedDensity1 = 0;
            double combinedDensity2 = 0;

            int countOfTypes = axisY ? rebarSection1.TransverseBarTypeY.Count : rebarSection1.TransverseBarTypeX.Count;
            // This first loop combines all open and closed rebar
            // in the given direction within rebarSection1.
            for (int i = 0; i < countOfTypes; i++)
            {
                TransverseRebarType barType = axisY ? rebarSection1.TransverseBarTypeY[i] : rebarSection1.TransverseBarTypeX[i];
                double densityValue = axisY ? rebarSection1.AsvDensityY[i] : rebarSection1.AsvDensityX[i];

                if (barType.Equals(TransverseRebarType.Closed))
                {
                    incorporatedClosedDensity = Math.Max(incorporatedClosedDensity, densityValue);
                    combinedDensity1 += densityValue;
                }

                if (barType.Equals(TransverseRebarType.Open))
                {
                    combinedDensity1 += densityValue;
                }
            }

            // This second loop combines all open and closed rebar
            // in the given direction within rebarSection2.
            countOfTypes = axisY ? rebarSection2.TransverseBarTypeY.Count : rebarSection2.TransverseBarTypeX.Count;
            for (int i = 0; i < countOfTypes; i++)
            {
                TransverseRebarType barType = axisY ? rebarSection2.TransverseBarTypeY[i] : rebarSection2.TransverseBarTypeX[i];
                double densityValue = axisY ? rebarSection2.AsvDensityY[i] : rebarSection2.AsvDensityX[i];

                if (barType.Equals(TransverseRebarType.Closed))
                {
                    incorporatedClosedDensity = Math.Max(incorporatedClosedDensity, densityValue);
                    combinedDensity2 += densityValue;
                }

                if (barType.Equals(TransverseRebarType.Open))
                {
                    combinedDensity2 += densityValue;
                }
            }

            //This calculation takes the larger of the two sections' combined open and closed densities; the part not covered by closed bars is open.
            double combinedDensity = Math.Max(combinedDensity1, combinedDensity2);
            incorporatedOpenDensity = combinedDensity - incorporatedClosedDensity;
        }

        #region CrossSection2D interface implementation

        public IReadOnlyList<RebSectComp> LongitudinalBars { get { return m_longitudinalRebar; } }

        /// <summary>
        /// Components with a null DesignSpec never match, not even a null designSpec argument.
        /// </summary>
        public IReadOnlyList<RebSectComp> LongitudinalBarsForDesignSpec(RebDesSpec designSpec)
        {
            List<RebSectComp> vals = new List<RebSectComp>(2);
            foreach (RebSectComp val in m_longitudinalRebar)
            {
                if (val.DesignSpec != null)
                {
                    if (val.DesignSpec.Equals(designSpec))
                        vals.Add(val);
                }
            }

            return vals;
        }

        public RebSect Scaled(double scaleFactor, Crits addedCriteria)
        {
            List<RebSectComp> newLong = new List<RebSectComp>();
            foreach (RebSectComp rebComp in LongitudinalBars)
                newLong.Add(rebComp.Scaled(scaleFactor, addedCriteria));

            List<double> newAsvDensityX = new List<double>(m_AsvDensityX.Count);
            foreach (double val in m_AsvDensityX)
                newAsvDensityX.Add(val * scaleFactor);

            List<double> newAsvDensityY = new List<double>(m_AsvDensityY.Count);
            foreach (double val in m_AsvDensityY)
                newAsvDensityY.Add(val * scaleFactor);

            // The type lists are passed as is; the constructor copies them with ToList.
            return NewRebarSection(newLong, TransverseRebarMaterialX, TransverseRebarMaterialY, newAsvDensityX, newAsvDensityY, ShearMaxSpacingX, ShearMaxSpacingY, m_transverseTypeX, m_transverseTypeY);
        }

        public RebSect WithNormalizedAndClearedAsDev()
        {
            List<RebSectComp> newVals = new List<RebSectComp>();
            foreach (RebSectComp comp in LongitudinalBars)
                newVals.Add(comp.WithNormalizedAndClearedAsDev());
            return NewRebarSection(newVals);
        }

        public bool HasRebar
        {
            get { return HasLongitudinalRebar || HasTransverseRebar; }
        }

        public bool HasLongitudinalRebar
        {
            get
            {
                foreach (RebSectComp barGroups in m_longitudinalRebar)
                {
                    if (barGroups.BarLocations().Count > 0)
                        return true;
                }
                return false;
            }
        }

        public bool HasTransverseRebar
        {
            get
            {
                if (TotalAsvDensityX > 0)
                    return true;
                if (TotalAsvDensityY > 0)
                    return true;

                return false;
            }
        }

        public IndRebSect TransverseRebarMaterialX
        {
            get
            {
                return m_transverseRebarMaterialX;
            }
        }

        public IndRebSect TransverseRebarMaterialY
        {
            get
            {
                return m_transverseRebarMaterialY;
            }
        }

        public double TotalAsvDensityX
        {
            get
            {
                double val = 0;
                foreach (double Asv in m_AsvDensityX)
                    val += Asv;
                return val;
            }
        }

        public double TotalAsvDensityY
        {
            get
            {
                double val = 0;
                foreach (double Asv in m_AsvDensityY)
                    val += Asv;
                return val;
            }
        }

        public IReadOnlyList<double> AsvDensityX
        {
            get { return m_AsvDensityX; }
        }

        public IReadOnlyList<double> AsvDensityY
        {
            get { return m_AsvDensityY; }
        }

        public double ShearMaxSpacingX
        {
            get { return m_shearMaxSpacingX; }
        }

        public double ShearMaxSpacingY
        {
            get { return m_shearMaxSpacingY; }
        }

        public IReadOnlyList<TransverseRebarType> TransverseBarTypeX
        {
            // Each read builds a new list, so callers should cache it inside loops.
            get { return m_transverseTypeX.Cast<TransverseRebarType>().ToList(); }
        }

        public IReadOnlyList<TransverseRebarType> TransverseBarTypeY
        {
            get { return m_transverseTypeY.Cast<TransverseRebarType>().ToList(); }
        }

        protected RebarSection()
        {
            m_longitudinalRebar = new List<RebSectComp>(0);
            m_AsvDensityX = new List<double>(0);
            m_AsvDensityY = new List<double>(0);
            // An empty section has unlimited spacing, so Math.Min in a combination takes the other
            // section's value.
            m_shearMaxSpacingX = double.PositiveInfinity;
            m_shearMaxSpacingY = double.PositiveInfinity;
            m_transverseTypeX = new List<int>(0);
            m_transverseTypeY = new List<int>(0);
        }

        protected RebarSection(IEnumerable<RebSectComp> longitudinalRebar,
            IndRebSect transverseRebarMaterialX, IndRebSect transverseRebarMaterialY, double AsvDensityX, double AsvDensityY,
            double shearMaxSpacingX, double shearMaxSpacingY, TransverseRebarType transverseTypeX, TransverseRebarType transverseTypeY)
        {
            m_longitudinalRebar = longitudinalRebar.ToList();

            m_AsvDensityX = new List<double>(1);
            m_AsvDensityY = new List<double>(1);
            m_AsvDensityX.Add(AsvDensityX);
            m_AsvDensityY.Add(AsvDensityY);
            m_shearMaxSpacingX = shearMaxSpacingX;
            m_shearMaxSpacingY = shearMaxSpacingY;
            m_transverseTypeX = new List<int>(1);
            m_transverseTypeY = new List<int>(1);

            m_transverseRebarMaterialX = transverseRebarMaterialX;
            m_transverseRebarMaterialY = transverseRebarMaterialY;

            // The single-value constructor always stores one entry per direction, even with zero
            // density.
            m_transverseTypeX.Add((int)transverseTypeX);
            m_transverseTypeY.Add((int)transverseTypeY);
        }

        public abstract RebSect NewRebarSection(List<RebSectComp> longitudinalRebar);

        protected RebarSection(IEnumerable<RebSectComp> longitudinalRebar,
            IndRebSect transverseRebarMaterialX, IndRebSect transverseRebarMaterialY, IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY,
            double shearMaxSpacingX, double shearMaxSpacingY, IEnumerable<int> transverseTypeX, IEnumerable<int> transverseTypeY)
        {
            m_longitudinalRebar = longitudinalRebar.ToList();

            // Null density or type sequences become empty lists; the density and type lists must
            // still line up index by index.
            m_AsvDensityX = AsvDensityX != null ? AsvDensityX.ToList() : new List<double>();
            m_AsvDensityY = AsvDensityY != null ? AsvDensityY.ToList() : new List<double>();
            m_shearMaxSpacingX = shearMaxSpacingX;
            m_shearMaxSpacingY = shearMaxSpacingY;

            m_transverseRebarMaterialX = transverseRebarMaterialX;
            m_transverseRebarMaterialY = transverseRebarMaterialY;

            m_transverseTypeX = transverseTypeX != null ? transverseTypeX.ToList() : new List<int>();
            m_transverseTypeY = transverseTypeY != null ? transverseTypeY.ToList() : new List<int>();
        }

        public abstract RebSect NewRebarSection(List<RebSectComp> longitudinalRebar,
            IndRebSect transverseRebarMaterialX, IndRebSect transverseRebarMaterialY, IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY,
            double shearMaxSpacingX, double shearMaxSpacingY, IEnumerable<int> transverseTypeX, IEnumerable<int> transverseTypeY);

        public int IndexOfBarTypeX(TransverseRebarType type)
        {
            int _type = (int)type;
            return m_transverseTypeX.IndexOf(_type);
        }

        public int IndexOfBarTypeY(TransverseRebarType type)
        {
            int _type = (int)type;
            return m_transverseTypeY.IndexOf(_type);
        }

        public void FinishedBuilding()
        {
            int longitudinalRebarCount = m_longitudinalRebar.Count;

            // Iterating backward lets RemoveAt drop components that have no developed-tension or
            // raw area without shifting the indexes still to be visited.
            for (int i = longitudinalRebarCount - 1; i >= 0; i--)
            {
                RebSectComp part = m_longitudinalRebar[i];
                if (!part.FullyBuilt)
                    part.FinishedBuilding();
                if (part.AsDevTension == 0 && part.AsRaw == 0)
                    m_longitudinalRebar.RemoveAt(i);
            }
        }

        public bool FullyBuilt
        {
            get
            {
                int longitudinalRebarCount = m_longitudinalRebar.Count;
                for (int i = 0; i < longitudinalRebarCount; i++)
                {
                    if (!m_longitudinalRebar[i].FullyBuilt)
                        return false;
                }
                return true;
            }
        }

        public List<RebSectComp> RebarAtPosition(BarPos barPosition)
        {
            List<RebSectComp> comps = new List<RebSectComp>(2);
            foreach (RebSectComp component in m_longitudinalRebar)
            {
                if (component.BarPosition.Equals(barPosition))
                    comps.Add(component);
            }
            return comps;
        }

        public void SetAs(int designGroup, List<double> AsList, DevelopmentType development)
        {
            List<RebSectComp> comps = GetComponents(designGroup);
            // The area list must hold exactly one value per component in the design group, in
            // GetComponents order.
            if (comps.Count != AsList.Count)
                throw new ArgumentOutOfRangeException();
            for (int i = 0; i < comps.Count; i++)
                comps[i].SetAs(AsList[i], development);
        }

        public void SetAs(int designGroup, double As, DevelopmentType development)
        {
            List<RebSectComp> comps = GetComponents(designGroup);
            for (int i = 0; i < comps.Count; i++)
                comps[i].SetAs(As, development);
        }

        /// <summary>
        /// The increment is shared out by reinforced length; for example, lengths of 300 and 100
        /// with an increment of 8 add 6 and 2.
        /// </summary>
        public void IncrementAs(int designGroup, double incrementAs, DevelopmentType development)
        {
            List<double> As = GetAs(designGroup, development);
            double total = 0;
            List<RebSectComp> comps = GetComponents(designGroup);

            foreach (RebSectComp comp in comps)
            {
                // If the group has no components the total is 0, but the loop below does not run
                // either.
                total += comp.ReinforcedGeometric.Length();
            }

            for (int i = 0; i < As.Count(); i++)
            {
                RebSectComp comp = comps[i];
                double ratio = comp.ReinforcedGeometric.Length() / total;
                As[i] += incrementAs * ratio;
            }
            this.SetAs(designGroup, As, development);
        }

        public List<double> GetAs(int designGroup, DevelopmentType development)
        {
            List<double> AsList = new List<double>();
            List<RebSectComp> comps = GetComponents(designGroup);
            foreach (RebSectComp comp in comps)
            {
                double As = comp.As(development);
                AsList.Add(As);
            }
            return AsList;
        }

        public List<RebSectComp> GetComponents(int designGroup)
        {
            List<RebSectComp> comps = new List<RebSectComp>(2);
            foreach (RebSectComp val in m_longitudinalRebar)
            {
                if (val.DesignSpec != null)
                {
                    if (val.DesignSpec.DesignGroup == designGroup)
                        comps.Add(val);
                }
            }
            return comps;
        }

        public double MaxFy()
        {
            // With no longitudinal bars this returns negative infinity, and MinFy returns positive
            // infinity.
            double maxFy = double.NegativeInfinity;
            foreach (RebSectComp val in m_longitudinalRebar)
            {
                maxFy = Math.Max(maxFy, val.RebarType.Material.Fy);
            }

            return maxFy;
        }

        public double MinFy()
        {
            double minFy = double.PositiveInfinity;
            foreach (RebSectComp val in m_longitudinalRebar)
            {
                minFy = Math.Min(minFy, val.RebarType.Material.Fy);
            }

            return minFy;
        }

        // CriticalType can be thought of as "more restrictive".  All Open is "less restrictive" than all closed, for example.
        public TransverseRebarType CriticalTypeX
        {
            get
            {
                if (m_transverseTypeX.Count == 0)
                    return TransverseRebarType.Unset;
                return (TransverseRebarType)m_transverseTypeX.Max();
            }
        }

        public TransverseRebarType CriticalTypeY
        {
            get
            {
                if (m_transverseTypeY.Count == 0)
                    return TransverseRebarType.Unset;
                return (TransverseRebarType)m_transverseTypeY.Max();
            }
        }

        #endregion

        public double TotalAsDevTension
        {
            get
            {
                double totalAsDevTension = 0;
                foreach (RebSectComp comp in LongitudinalBars)
                {
                    totalAsDevTension += comp.AsDevTension;
                }
                return totalAsDevTension;
            }
        }

        public double TotalAsRaw
        {
            get
            {
                double totalAsRaw = 0;
                foreach (RebSectComp comp in LongitudinalBars)
                {
                    totalAsRaw += comp.AsRaw;
                }
                return totalAsRaw;
            }
        }

        public double MaxLongitudinalBarDiameter
        {
            get
            {
                // With no bars the maximum diameter is 0, while the minimum below is positive
                // infinity.
                double maxLongitudinalBarDiameter = 0;
                foreach (RebSectComp comp in this.LongitudinalBars)
                    maxLongitudinalBarDiameter = Math.Max(comp.RebarType.Diameter, maxLongitudinalBarDiameter);
                return maxLongitudinalBarDiameter;
            }
        }

        public double MinLongitudinalBarDiameter
        {
            get
            {
                double minLongitudinalBarDiameter = double.PositiveInfinity;
                foreach (RebSectComp comp in this.LongitudinalBars)
                    minLongitudinalBarDiameter = Math.Min(comp.RebarType.Diameter, minLongitudinalBarDiameter);
                return minLongitudinalBarDiameter;
            }
        }
    }
}
