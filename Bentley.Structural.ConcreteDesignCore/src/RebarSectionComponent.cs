using System.Collections.Generic;
using Bentley.Structural.GeometryApi1;
using System;
using System.Diagnostics;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
    {
    /// <summary>
    /// This class holds information about all of the bars of a single rebar type and rebar position within a concrete section.
    /// 
    /// Technical note: RebarTypes can change (specifically blind conversions involve changing rebar types), therefore rebar
    /// types are not hashed and are never used in hash elements.  (Ex: the rebar placement takes the rebar type as an
    /// argument and this is why conversions need to remove and re-add rebar placements).  However, IRebarTypeInfo does 
    /// retain unique ids to make tracking which rebar types were converted to which ones in output data
    /// </summary>
    public abstract class RebarSectionComponent<RebSectComp, RebDesSpec, RebDesData, IndRebSect, RebMat, BarPos, Crits, Crit, SSCType> :
                           IRebarSectionComponent<RebSectComp, RebDesSpec, IndRebSect, BarPos, Crits>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where IndRebSect : IIndividualRebarSection<RebMat>
        where Crits : ICriteria<Crit, Crits>, new()
        {
        private readonly ICurve2D m_reinforcedGeometric;
        private readonly List<double> m_fixedBarLocationRatios;  // optional, can pass in empty list or null if not wanted
        private List<double> m_barLocationRatios;
        private List<double> m_AsRawLocationFractions;
        private List<double> m_AsDevTensionLocationFractions;

        private readonly int m_minNumBars;
        private readonly bool m_skipStartBar;
        private readonly bool m_skipEndBar;
        private readonly double m_maxAllowableBarSpacing;

        private double m_AsDevTension; // Tension development, not tension direction
        private double m_AsRaw;

        private readonly IndRebSect m_rebarType;
        private readonly BarPos m_barPosition;

        private readonly RebDesSpec m_designSpec;
        private Crits m_criteriaDevTension;
        private Crits m_criteriaRaw;

        private bool m_fullyBuilt;

        /// <summary>
        /// This method is used by Scaled to create a scaled component of the exact type desired
        /// The two alternate methods come from the use of the fixed bar locations (indicating the bar spacing)
        /// ratio instead of the calculated AsDevFractions and AsRawFractions lists (indicating the class
        /// calculates where they'll go).
        /// The rule is that either fixedBarLocationRatios can be specified or the both
        /// AsDevFractions and AsRawFractions lists can be specified.
        /// </summary>
        public abstract RebSectComp NewRebarSectionComponent(ICurve2D reinforcedGeometric, 
                                                             double AsDevTension, Crits criteriaDevTension,
                                                             double AsRaw, Crits criteriaRaw,
                                                             IndRebSect rebarType, BarPos barPosition, RebDesSpec designSpec, 
                                                             int minNumBars, double maxAllowableSpacing, 
                                                             bool skipStartBar, bool skipEndBar, IEnumerable<double> fixedBarLocationRatios);
        public abstract RebSectComp NewRebarSectionComponent(IEnumerable<IPoint2D> barLocations, 
                                                             IEnumerable<double> AsDev, Crits criteriaDevTension,
                                                             IEnumerable<double> AsRaw, Crits criteriaRaw,
                                                             IndRebSect rebarType, 
                                                             BarPos barPosition, RebDesSpec designSpec);

        /// <summary>
        /// constructor used to give ratios where the bars should start at either the start or end of the geometric
        /// used when the bars are only calculated after the fact or when reconstructing from the documents.
        /// </summary>
        public RebarSectionComponent(ICurve2D reinforcedGeometric, IndRebSect rebarType, BarPos barPosition, 
                RebDesSpec designSpec,int minNumBars, double maxAllowableSpacing, 
                bool skipStartBar, bool skipEndBar, IEnumerable<double> fixedBarLocationRatios)
            {
            m_reinforcedGeometric = reinforcedGeometric;
            // Fixed ratios are kept sorted, free of duplicates and clipped to [0, 1]; a null
            // argument is treated as an empty list.
            m_fixedBarLocationRatios = fixedBarLocationRatios == null ? new List<double>() : fixedBarLocationRatios.ToList();
            m_fixedBarLocationRatios.Sort();
            m_fixedBarLocationRatios = m_fixedBarLocationRatios.Distinct().ToList();
            m_fixedBarLocationRatios.RemoveAll(x => x < 0);
            m_fixedBarLocationRatios.RemoveAll(x => x > 1);

            m_skipStartBar = skipStartBar;
            m_skipEndBar = skipEndBar;
            m_maxAllowableBarSpacing = maxAllowableSpacing;

            m_minNumBars = minNumBars;

            //these will get set correctly immediately after creation
            m_AsDevTension = 0;
            m_AsRaw = 0;

            m_rebarType = rebarType;
            m_barPosition = barPosition;

            m_designSpec = designSpec;
            }

        /// <summary>
        /// constructor to determine bar locations automatically from area requirements (for design purposes)
        /// pass in fractions if both the raw and tension fractions are know ex. from file
        /// </summary>
        public RebarSectionComponent(ICurve2D reinforcedGeometric, double AsDevTension, Crits criteriaDevTension,
                double AsRaw, Crits criteriaRaw, 
                IndRebSect rebarType, BarPos barPosition, RebDesSpec designSpec,
                int minNumBars, double maxAllowableBarSpacing, bool skipStartBar, bool skipEndBar,
                IEnumerable<double> fixedBarLocationRatios, bool designable) : 
                        this(reinforcedGeometric, rebarType, barPosition, designSpec, minNumBars, maxAllowableBarSpacing, 
                                skipStartBar, skipEndBar, fixedBarLocationRatios)
            {
            m_AsDevTension = AsDevTension;
            m_criteriaDevTension = criteriaDevTension;
            m_AsRaw = AsRaw;
            m_criteriaRaw = criteriaRaw;
            // A non-designable component is normalized and locked at once, so SetAs and
            // SetCriteria will throw afterwards.
            if (!designable)
                {
                FinishedBuilding();
                return;
                }
            CalculateBarLocationRatios();
            }

        public RebarSectionComponent(ICurve2D reinforcedGeometric, double AsDevTension, IEnumerable<double> AsDevFractions, Crits criteriaDevTension,
                double AsRaw, IEnumerable<double> AsRawFractions, Crits criteriaRaw, 
                IndRebSect rebarType, BarPos barPosition, RebDesSpec designSpec,
                int minNumBars, double maxAllowableBarSpacing, bool skipStartBar, bool skipEndBar, 
                IEnumerable<double> fixedBarLocationRatios) :
                        this(reinforcedGeometric, rebarType, barPosition, designSpec, minNumBars, maxAllowableBarSpacing, skipStartBar, skipEndBar, fixedBarLocationRatios)
            {
            m_AsDevTension = AsDevTension;
            m_criteriaDevTension = criteriaDevTension;
            m_AsRaw = AsRaw;
            m_criteriaRaw = criteriaRaw;
            // Normalize must run before the fractions are checked, because it can raise AsRaw to
            // AsDevTension, and the check compares AsRaw / UnitAs against the bar count.
            Normalize();
            SetBarLocationData(AsRawFractions, AsDevFractions);
            // Set directly instead of calling FinishedBuilding, which would recompute the bar
            // locations and overwrite the supplied fractions.
            m_fullyBuilt = true;
            }

        public RebarSectionComponent(IEnumerable<IPoint2D> barLocations, IEnumerable<double> AsDev, Crits criteriaDevTension,
                IEnumerable<double> AsRaw, Crits criteriaRaw, IndRebSect rebarType, BarPos barPosition, RebDesSpec designSpec):
                this(CalcReinforcedGeometric(barLocations, designSpec),
                        AsDev.Sum(), CalcAsFractions(AsDev), criteriaDevTension,
                        AsRaw.Sum(), CalcAsFractions(AsRaw), criteriaRaw, rebarType, barPosition, designSpec, 0, 
                        double.PositiveInfinity, false, false, CalcFixedBarLocationRatios(barLocations, designSpec))
            {
            }

        private static ICurve2D CalcReinforcedGeometric(IEnumerable<IPoint2D> barLocations, RebDesSpec designSpec)
        {
            //check and account for layer offset
            if(designSpec != null && barLocations.Count() > 0)
            {
                double geomDistance = designSpec.ReinforcedGeometric.DistanceUnbounded(barLocations.ElementAt(0));
                for (int barNo = 1; barNo < barLocations.Count(); barNo++)
                {
                    double barDistance = designSpec.ReinforcedGeometric.DistanceUnbounded(barLocations.ElementAt(barNo));
                    if(!barDistance.ToleranceEquals(geomDistance, 0.05))
                    {
                        throw new Exception("Cannot create single rebar section component from multiple bar layers");
                    }
                }
            }
            


            // With no bars the geometric is null, and CalcFixedBarLocationRatios then fails on it
            // only if there is a bar to place.
            if(barLocations.Count() > 1)
            {
                return Create.Polyline2D(barLocations.ToArray());
            }
            else if (barLocations.Count() == 1)
            {
                //point needs to be linearized or else poorly behaved things
                //happen in some fraction functions so add a new point in the x
                //direction to make a simple polyline make from the point
                IPoint2D origBar = barLocations.First();
                // A lone bar becomes a 2-unit horizontal segment centred on it, so the bar sits at
                // fraction 0.5.
                IPoint2D addPoint1 = Create.Point2D(origBar.X - 1, origBar.Y);
                IPoint2D addPoint2 = Create.Point2D(origBar.X + 1, origBar.Y);
                IPoint2D[] points = new IPoint2D[] {addPoint1, addPoint2};
                return Create.Polyline2D(points);
            }
            else
            {
                return null;
            }
        }

        private static List<double> CalcFixedBarLocationRatios(IEnumerable<IPoint2D> barLocations, RebDesSpec designSpec)
        {
            ICurve2D reinforcedGeometric = CalcReinforcedGeometric(barLocations, designSpec);
            List<double> ratioList = new List<double>(barLocations.Count());
            foreach (IPoint2D barLocation in barLocations)
            {
                ratioList.Add(reinforcedGeometric.FractionBounded(barLocation));
            }
            return ratioList;
        }

        private static List<double> CalcAsFractions(IEnumerable<double> AsList)
        {
            double AsorAsDev = AsList.Sum();
            List<double> returnVal = new List<double>(AsList.Count());
            foreach (double As in AsList)
                {
                double thisAs = As;
                // With a zero total the area is split evenly, so three entries give 1/3 each,
                // which avoids dividing by zero.
                if (AsorAsDev == 0)
                    {
                    returnVal.Add(1.0 / AsList.Count());
                    }
                else
                    {
                    returnVal.Add(thisAs/AsorAsDev);
                    }
                }
            return returnVal;
            }

        public RebarSectionComponent()
            {
            }

        /// <summary>
        /// The reinforced geometric (used when the bars are intended to match the geometric exactly)
        /// </summary>
        public ICurve2D ReinforcedGeometric
            {
            get { return m_reinforcedGeometric; }
            }

        /// <summary>
        /// The location of the area-weighted area centroid.
        /// A single bar will be located at the mid point of the reinforced geometric, whereas a
        /// two-bar section with 0.1 area at one end and 0.9 at the other will place the centroid
        /// at the larger bar with the smaller bar contributing little.
        /// </summary>
        public IPoint2D ReinforcementCentroid(DevelopmentType devType)
            {
            double totalAs = As(devType);
            // With zero area the origin is returned rather than dividing by zero.
            if (totalAs == 0)
                {
                return Create.Point2D(0, 0);
                }
            IReadOnlyList<IPoint2D> barLocations = BarLocations();
            // Any development type other than Tension uses the raw fractions.
            IReadOnlyList<double> asFractionList = devType == DevelopmentType.Tension
                ? m_AsDevTensionLocationFractions
                : m_AsRawLocationFractions;
            double sumXtimesAs = 0;
            double sumYtimesAs = 0;

            for (int barIndex = 0; barIndex < barLocations.Count; barIndex++)
                {
                // Example: with a total of 2.0 and fractions 0.1 and 0.9 at x = 0 and x = 10, the
                // weighted sum is 18 and the centroid x is 18 / 2 = 9.
                double barLevelAs = totalAs*asFractionList[barIndex];
                IPoint2D barLocation = barLocations[barIndex];
                sumXtimesAs += (barLevelAs*barLocation.X);
                sumYtimesAs += (barLevelAs*barLocation.Y);
                }
            return Create.Point2D(sumXtimesAs/totalAs, sumYtimesAs/totalAs);
            }

        public double As(DevelopmentType development)
            {
            switch (development)
                {
                case DevelopmentType.Raw:
                    return m_AsRaw;
                case DevelopmentType.Tension:
                    return m_AsDevTension;
                case DevelopmentType.Compression:
                default:
                    return m_AsRaw;
                }
            }

        public double AsAtLocation(int index, DevelopmentType development)
            {
            switch (development)
                {
                case DevelopmentType.Raw:
                    return m_AsRaw*m_AsRawLocationFractions[index];
                case DevelopmentType.Tension:
                    return m_AsDevTension*m_AsDevTensionLocationFractions[index];
                // Compression returns the raw area's share at this index.
                case DevelopmentType.Compression:
                default:
                    return m_AsRaw*m_AsRawLocationFractions[index];
                }
            }

        public double AsWithinRegion(double geometricStartRatio, double geometricEndRatio, DevelopmentType development)
            {
            double retVal = 0;

            // Bar ratios are sorted ascending, so the loop can stop at the first ratio past the
            // end; both ends of the range are inclusive.
            for (int index = 0; index < m_barLocationRatios.Count(); index++)
                {
                double ratio = m_barLocationRatios[index];

                if (ratio > geometricEndRatio)
                    {
                    break;
                    }

                if (ratio >= geometricStartRatio)
                    {
                    retVal += AsAtLocation(index, development);
                    }
                }
            return retVal;
            }

        public int NumBarLocationsWithinRegion(double geometricStartRatio, double geometricEndRatio)
            {
            int retVal = 0;

            for (int index = 0; index < m_barLocationRatios.Count(); index++)
                {
                double ratio = m_barLocationRatios[index];

                if (ratio > geometricEndRatio)
                    {
                    break;
                    }

                if (ratio >= geometricStartRatio)
                    {
                    retVal += 1;
                    }
                }
            return retVal;
            }

        public RebSectComp Scaled(double scaleFactor, Crits addedCriteria)
            {
            Crits newCriteriaRaw = CriteriaRaw;
            Crits newCriteriaDevTension = CriteriaDevTension;

            if (AsDevTension > 0)
                {
                newCriteriaDevTension = newCriteriaDevTension.WithCriteriaAdded(addedCriteria);
                }
            if (AsRaw > 0)
                {
                newCriteriaRaw = newCriteriaRaw.WithCriteriaAdded(addedCriteria);
                }
            
            // Spacing is divided by the scale, so scaling by 2 halves the allowed spacing and so
            // doubles the bar density.
            double revisedMaxBarSpacing = m_maxAllowableBarSpacing / scaleFactor;

            return NewRebarSectionComponent(
                ReinforcedGeometric, scaleFactor * AsDevTension, newCriteriaDevTension, scaleFactor * AsRaw, newCriteriaRaw,
                m_rebarType, BarPosition, m_designSpec, m_minNumBars, revisedMaxBarSpacing, m_skipStartBar, m_skipEndBar, m_fixedBarLocationRatios);
            }

        /// <summary>
        /// Returns all the locations of the bars in the section
        /// </summary>
        public IReadOnlyList<IPoint2D> BarLocations()
            {
            List<IPoint2D> returnDatum = new List<IPoint2D>();
            for (int index = 0; index < m_barLocationRatios.Count; index++)
                {
                returnDatum.Add(m_reinforcedGeometric.PointAtFraction(m_barLocationRatios[index]));
                }
            return returnDatum;
            }

        public double AsDevTension
            {
            get { return m_AsDevTension; }
            }
        public double AsRaw
            {
            get { return m_AsRaw; }
            }

        public IndRebSect RebarType
            {
            get { return m_rebarType; }
            }

        public BarPos BarPosition
            {
            get
                {
                return m_barPosition;
                }
            }

        public RebDesSpec DesignSpec
            {
            get { return m_designSpec; }
            }

        public Crits CriteriaDevTension
            {
            get { return m_criteriaDevTension; }
            }

        public Crits CriteriaRaw
            {
            get { return m_criteriaRaw; }
            }

        /// <summary>
        /// Used for blind rebar conversion to change a rebar sections torsional reinforcement into area
        /// </summary>
        public void SetAs(double As, DevelopmentType development)
            {
            // After FinishedBuilding the areas are frozen and any change throws.
            if (m_fullyBuilt)
                {
                throw new Exception();
                }

            switch (development)
                { 
                case DevelopmentType.Raw:
                    m_AsRaw = As;
                    break;
                case DevelopmentType.Tension:
                    m_AsDevTension = As;
                    break;
                // Compression writes the tension-development value here, although As() reads
                // Compression from the raw value.
                case DevelopmentType.Compression:
                default:
                    m_AsDevTension = As;
                    break;
                }
            // Bar locations are recalculated from the new area.
            CalculateBarLocationRatios();
            }

        /// <summary>
        /// Used in support file conversion to change a rebar sections torsional reinforcement into area
        /// </summary>
        public void SetCriteria(Crits criteria, DevelopmentType development)
            {
            if (m_fullyBuilt)
                {
                throw new Exception();
                }
            switch (development)
                {
                case DevelopmentType.Raw:
                    m_criteriaRaw = criteria;
                    break;
                case DevelopmentType.Tension:
                    m_criteriaDevTension = criteria;
                    break;
                case DevelopmentType.Compression:
                default:
                    m_criteriaDevTension = criteria;
                    break;
                }
            }
        /// <summary>
        /// minimum and maximum spacing computed using the end distance (ex. it's not just 
        /// the minimum distance between reinforcing groups in the geometric, the first and last
        /// are included)
        /// </summary>
        public double MinCenterSpacing()
            {
            double minLengthRatio = double.PositiveInfinity;
            int barCount = m_barLocationRatios.Count;
            // Fewer than two bars leave the result at positive infinity.
            for (int index = 0; index < barCount-1; index++)
                {
                double thisBarLocationRatio = m_barLocationRatios[index];
                double nextBarLocationRatio = m_barLocationRatios[index + 1];
                minLengthRatio = Math.Min(minLengthRatio, Math.Abs(nextBarLocationRatio - thisBarLocationRatio));
                }
            return minLengthRatio * m_reinforcedGeometric.Length();
            }

        public double MaxCenterSpacing()
            {
            int barCount = m_barLocationRatios.Count;
            if (barCount == 0)
                {
                return double.PositiveInfinity;
                }
            if (barCount == 1)
                {
                // A single bar reports the whole geometric length as its spacing.
                return m_reinforcedGeometric.Length();
                }
            double maxLengthRatio = 0;
            for (int index = 0; index < barCount-1; index++)
                {
                double thisBarLocationRatio = m_barLocationRatios[index];
                double nextBarLocationRatio = m_barLocationRatios[index + 1];
                maxLengthRatio = Math.Max(maxLengthRatio, Math.Abs(nextBarLocationRatio - thisBarLocationRatio));
                }
            return maxLengthRatio * m_reinforcedGeometric.Length();
            }

        public double MaxAllowableSpacing
            {
            get { return m_maxAllowableBarSpacing; }
            }

        /// <summary>
        /// Finalizes the rebar section component. This class does not automatically do this because then it is
        /// not possible to split areas of rebar into multiple components. After calling this method, no 
        /// additional changes to the torsion and flexure may occur.
        /// </summary>
        public void FinishedBuilding()
            {
            Normalize();
            CalculateBarLocationRatios();
            m_fullyBuilt = true;
            }

        public bool FullyBuilt
            {
            get { return m_fullyBuilt; }
            }

        /// <summary>
        /// If the flexural tension and torsional preference based requirement are identical and the reinforcing is 
        /// not reversed then the bars can all have the same size and spacing, so lock in that requirement now.
        /// Done at the end of design
        /// </summary>
        public void Normalize()
            {
            if (m_fullyBuilt)
                {
                return;
                }

            // Raw area is raised to at least the tension-development demand, and takes that
            // demand's criteria with it.
            if (m_AsDevTension > m_AsRaw)
                {
                m_AsRaw = m_AsDevTension;
                m_criteriaRaw = m_criteriaDevTension;
                }
            // Both areas zero: the criteria are reset to empty.
            if (m_AsRaw == 0 && m_AsDevTension == 0)
                {
                m_criteriaRaw = new Crits();
                m_criteriaDevTension = new Crits();
                }
            }

        /// <summary>
        /// Change the tension reinforcing to zero, used in converting torsion-only reinforcing into flexural compression blindly
        /// and for potentially reclassifying pure torsion into shear
        /// </summary>
        public RebSectComp WithNormalizedAndClearedAsDev()
            {
            if (!m_fullyBuilt)
                {
                Normalize();
                }
            return NewRebarSectionComponent(m_reinforcedGeometric, 0, new Crits(), m_AsRaw, m_criteriaRaw, 
                m_rebarType, m_barPosition, m_designSpec, m_minNumBars, m_maxAllowableBarSpacing, m_skipStartBar, m_skipEndBar, m_fixedBarLocationRatios);
            }

        private void SetBarLocationData(IEnumerable<double>AsRawFractions, IEnumerable<double> AsDevFractions)
            {
            List<double> rawFractionList = AsRawFractions.ToList();
            List<double> devFractionList = AsDevFractions.ToList();
            // The bar count must be able to carry AsRaw, e.g. 2.5 / 1.0 needs at least 3
            // fractions.
            double AsOverBarMax = m_AsRaw / m_rebarType.UnitAs;
            if (AsRawFractions.Count() != AsDevFractions.Count() || 
                AsRawFractions.Count() != m_fixedBarLocationRatios.Count() || 
                !AsOverBarMax.ToleranceLessThanOrEqualTo(AsRawFractions.Count()) ||
                !AsRawFractions.Sum().ToleranceEquals(1.0) ||
                !AsDevFractions.Sum().ToleranceEquals(1.0))
                {
                throw new Exception("inconsistent bar area/fraction data entered in RebarSectionComponent.CalculateBarLocationRatios()");
                }
            m_barLocationRatios = m_fixedBarLocationRatios;
            m_AsRawLocationFractions = rawFractionList;
            m_AsDevTensionLocationFractions = devFractionList;
            }

        /// <summary>
        /// Used to place bars across the rebar regions.
        /// 
        /// This used to be based on developing bars in each rebar region, now it uses the maximum demand and
        /// tries to build an evenly spaced set of bars
        /// </summary>
        private void CalculateBarLocationRatios()
            {
            // A single layout is placed for the larger of the two demands, and both fraction lists
            // then share it.
            double maxAs = Math.Max(m_AsDevTension, m_AsRaw);

            // Example: an area of 2.5 with 1.0 per bar needs ceil(2.5) = 3 bars.
            int numBars = (int)Math.Ceiling(maxAs / m_rebarType.UnitAs);
            if (numBars == 0)
                {
                    m_barLocationRatios = new List<double>(0);
                    m_AsRawLocationFractions = new List<double>(0);
                    m_AsDevTensionLocationFractions = new List<double>(0);
                    return;
                }
            numBars = Math.Max(numBars, m_minNumBars);
            //Make sure to account for skipped bars in total bar count
            numBars = numBars + ((m_skipStartBar == true) ? 1 : 0) + ((m_skipEndBar == true) ? 1 : 0);
            List<double> barList = new List<double>(numBars);
            barList.AddRange(m_fixedBarLocationRatios);
            // A single bar with no fixed ratios is centred at 0.5; otherwise both ends 0 and 1 are
            // always anchors.
            if (barList.Count() == 0 && numBars == 1)
                {
                barList.Add(0.5);
                }
            else
                {
                barList.Add(0);
                barList.Add(1);
                }
            barList.Sort();
            barList = barList.Distinct().ToList();

            int numBarsLeftToPlace = numBars - barList.Count();
            // Spacing limit as a fraction of the length, e.g. 200 on a length of 1000 gives 0.2.
            double maxDesiredSpacing = m_maxAllowableBarSpacing / m_reinforcedGeometric.Length();

            //barlist has only one element except for with the corner case of one bar on a closed geometric
            //., which is 0.5
            //for placing one bar just divide the 0 to 1 interval evenly
            if(barList.Count() == 1)
            {
                double existingLocation = barList[0];
                // Existing location 0.5 with a limit of 0.2 gives floor(2.5) = 2 added bars on
                // each side.
                int numBarsAtStart = (int)Math.Floor(existingLocation / maxDesiredSpacing);
                int numBarsAtEnd = (int)Math.Floor((1 - existingLocation) / maxDesiredSpacing);
                double newSpacingLocationStart = existingLocation/(numBarsAtStart + 1);
                double newSpacingLocationEnd = (1- existingLocation) / (numBarsAtEnd + 1);
                for (int placeBar = 1; placeBar <= numBarsAtStart; placeBar++)
                {
                    barList.Add(placeBar * newSpacingLocationStart);
                }
                for (int placeBar = 1; placeBar <= numBarsAtEnd; placeBar++)
                {
                    barList.Add(existingLocation + placeBar * newSpacingLocationEnd);
                }
                
            }
            else
            {
                //the old algorithm
                //when only one bar is needed on a closed geometric this will fail
                //as 0.5 and 0.5 are the same locations
                Debug.Assert(barList.Count() > 1);


                //since more then 1 bar is needed divide it tried to evenly divide everything at once in this algorithm
                int deltaCount = barList.Count - 1;
                List<double> deltas = new List<double>(deltaCount);
                for (int deltaIndex = 0; deltaIndex < deltaCount; deltaIndex++)
                {
                    deltas.Add(barList[deltaIndex + 1] - barList[deltaIndex]);
                }
                //number of needed bars to be added for each interval
                List<int> deltaBarsNeeded = new List<int>(new int[deltaCount]);
                int condition = 0;
                //make sure number of bars left to place and the max spacing limit are happy
                while (numBarsLeftToPlace > deltaBarsNeeded.Sum() || deltas.Max() - 0.001 > maxDesiredSpacing)
                {
                    //infinite loop protection
                    if (condition > 1000)
                    {
                        break;
                    }
                    condition++;
                    //add one more bar to the largest interval
                    double maxDelta = deltas.Max();
                    int maxDeltaIndex = deltas.IndexOf(maxDelta);
                    deltaBarsNeeded[maxDeltaIndex]++;
                    // An interval holding n added bars is split into n+1 equal pieces; deltas
                    // keeps the piece width, e.g. 0.6 with 2 bars becomes 0.2.
                    deltas[maxDeltaIndex] = deltas[maxDeltaIndex] * deltaBarsNeeded[maxDeltaIndex] / (deltaBarsNeeded[maxDeltaIndex] + 1);
                }
                //add the rest of the bars to make spacing
                for (int deltaIndex = 0; deltaIndex < deltaCount; deltaIndex++)
                {
                    double theBarToAddTo = barList[deltaIndex];
                    int nBarsAdded = deltaBarsNeeded[deltaIndex];
                    double deltaToAdd = deltas[deltaIndex];
                    for (int barsToAdd = 0; barsToAdd < nBarsAdded; barsToAdd++)
                    {
                        barList.Add(theBarToAddTo + (barsToAdd + 1) * deltaToAdd);
                    }
                }
               
            }
            barList.Sort();
            if (m_skipStartBar)
                {
                barList.Remove(0);
                }
            if (m_skipEndBar)
                {
                barList.Remove(1);
                }
            // A closed geometric has 0 and 1 at the same point, so bars at both would coincide.
            if (ReinforcedGeometric.IsClosed(0.001, 0.0) && barList.Contains(0) && barList.Contains(1))
                {
                throw new Exception("calculated bars at both start and end of closed geometric - did you forget to specify skip start or skip end?");
                }

            int barCount = barList.Count();
            m_AsRawLocationFractions = new List<double>(barCount);
            m_AsDevTensionLocationFractions = new List<double>(barCount);
            // Every bar carries an equal share, e.g. 4 bars take 0.25 each.
            double thisBarFraction = 1.0 / barCount;
            for (int index = 0; index < barCount; index++)
                {
                m_AsRawLocationFractions.Add(thisBarFraction);
                m_AsDevTensionLocationFractions.Add(thisBarFraction);
                }
            m_barLocationRatios = barList;
            }
        }
    }
