/*
 * Holds the inputs shared by a rebar layout along one curve: the curve, fixed bar location ratios,
 * bar types with matching minimum and maximum center spacings, a minimum bar count, a layer limit,
 * design options and a design group. Derived classes supply the layout lines and the rebar section
 * components. The concrete overloads here only forward to the abstract one with the span 0 to 1,
 * an unlimited maximum spacing and designable set to false. Instances sort by design group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// All fields are readonly and set only by the parameterized constructor; the parameterless one
	/// leaves them at their default values.
	/// </summary>
	public abstract class RebarDesignSpec<RebDesData, RebSectComp, IndRebSect, RebMat, Crits, SSCType>
        : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>, IComparable
        where IndRebSect : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
        where Crits : new()
	{

        #region Base Fields

        /// <summary>
        /// Layout methods take portions of this curve by fraction, so 0 and 1 are its ends.
        /// </summary>
        private readonly ICurve2D m_reinforcedGeometric;
        private readonly List<double> m_barLocationRatios;
        private readonly int m_minNumberOfBars;
        private readonly bool m_skipStartBar;
        private readonly bool m_skipEndBar;
        private readonly BarPosition m_barPosition;
        /// <summary>
        /// m_rebarTypes, m_minCenterSpacing and m_maxCenterSpacing are parallel lists; one bar type
        /// index selects an entry in each, and the constructor rejects differing lengths.
        /// </summary>
        private readonly List<IndRebSect> m_rebarTypes;
        private readonly List<double> m_minCenterSpacing;
        private readonly List<double> m_maxCenterSpacing;
        /// <summary>
        /// Exposed both as MaxNumLayers and as MaxNumberOfLayers.
        /// </summary>
        private readonly int m_maxNumLayers;
        private readonly List<DesignOption> m_designOptions;
        private readonly int m_designGroup;
        #endregion

        #region Base Abstract Methods
        /// <summary>
        /// Overload with an explicit maximum allowable bar spacing and a designable flag; the
        /// concrete overloads below end here.
        /// </summary>
        public abstract List<RebSectComp> CreateRebarSectionComponent(
            double AsDevTension, Crits criteriaDevTension, double AsRaw, Crits criteriaRaw,
            double geometricStartFraction, double geometricEndFraction,
            double maxAllowableBarCenterSpacing, RebDesData designData, bool designable);

        public abstract List<RebSectComp> CreateRebarSectionComponent(List<double> AsDevTension, List<Crits> criteriaDevTension, 
            List<double> AsRaw, List<Crits> criteriaRaw, List<double> ratios,
            List<double> maxAllowableBarCenterSpacing, RebDesData designData);

        /// <summary>
        /// Returns the curves on which bars of designData's current layout lie, limited to the
        /// given fraction range of ReinforcedGeometric.
        /// </summary>
        public abstract List<ICurve2D> CurrentLayoutGeometricLines(double geometricStartFraction,
            double geometricEndFraction, RebDesData designData);
        #endregion

        #region Constructors

        protected RebarDesignSpec()
        {
        }

        /// <summary>
        /// rebarTypes, both spacing sequences and designOptions must be non-null and are copied
        /// into new lists, so later changes to the caller's sequences are not seen; a null
        /// barLocationRatios becomes an empty list.
        /// </summary>
        protected RebarDesignSpec(ICurve2D reinforcedGeometric, IEnumerable<double> barLocationRatios,
            bool skipStartBar, bool skipEndBar, BarPosition barPosition, IEnumerable<IndRebSect> rebarTypes, IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings,
            int minNumBars, int maxNumLayers,
            IEnumerable<DesignOption> designOptions, int designGroup)
        {
            // For example, three bar types with only two minimum spacings throw here.
            if (rebarTypes.Count() != minCenterSpacings.Count() || rebarTypes.Count() != maxCenterSpacings.Count())
            {
                throw new Exception("min or max spacings array size not consistent with rebar type array size");
            }
            m_reinforcedGeometric = reinforcedGeometric;
            m_barLocationRatios = barLocationRatios == null ? new List<double>() : barLocationRatios.ToList();
            m_skipStartBar = skipStartBar;
            m_skipEndBar = skipEndBar;
            m_barPosition = barPosition;
            m_rebarTypes = rebarTypes.ToList();
            m_minCenterSpacing = minCenterSpacings.ToList();
            m_maxCenterSpacing = maxCenterSpacings.ToList();
            m_minNumberOfBars = minNumBars;
            m_maxNumLayers = maxNumLayers;
            m_designOptions = designOptions.ToList();
            m_designGroup = designGroup;
        }

        #endregion
        #region Base Public Methods
        public List<RebSectComp> CreateRebarSectionComponent(
            double AsDevTension, Crits criteriaDevTension, double AsRaw, Crits criteriaRaw,
            double geometricStartFraction, double geometricEndFraction, RebDesData designData)
        {
            // Forwards with positive infinity as the maximum spacing and designable set to false.
            return CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction,
                geometricEndFraction, double.PositiveInfinity, designData, false);
        }

        public List<RebSectComp> CreateRebarSectionComponent(
            double AsDevTension, Crits criteriaDevTension, double AsRaw, Crits criteriaRaw,
            RebDesData designData)
        {
            // Covers the whole curve, fractions 0 to 1, and passes through the overload above, so
            // it shares its defaults.
            return CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw,
                criteriaRaw, 0, 1, designData);
        }

        #endregion

        public int BarTypeCount
        {
            get { return m_rebarTypes.Count; }
        }

        public IndRebSect BarType(int barIndex)
        {
            // barIndex must be in 0 to BarTypeCount - 1; the same index selects MinCenterSpacing
            // and MaxCenterSpacing.
            return m_rebarTypes[barIndex];
        }

        public int MaxNumLayers
        {
            get { return m_maxNumLayers; }
        }

        public ICurve2D ReinforcedGeometric
        {
            get { return m_reinforcedGeometric; }
        }
            
        public BarPosition BarPosition
        {
            get { return m_barPosition; }
        }

        public List<DesignOption> DesignOptions
        {
            get { return m_designOptions; }
        }

        public int DesignGroup
        {
            get {
              return m_designGroup; 
            }
        }

        public int MaxNumberOfLayers
        {
            get { return m_maxNumLayers; }
        }

        public List<double> FixedBarLocationRatios
        {
            // Returns the stored list itself, not a copy, so a caller's changes alter this spec;
            // DesignOptions behaves the same way.
            get { return m_barLocationRatios; }
        }

        public int MinimumNumBars
        {
            get { return m_minNumberOfBars; }
        }

        public double MinCenterSpacing(int barSectionIndex)
        {
            return m_minCenterSpacing[barSectionIndex];
        }

        public double MaxCenterSpacing(int barSectionIndex)
        {
            return m_maxCenterSpacing[barSectionIndex];
        }

        public bool SkipStartBar
        {
            get { return m_skipStartBar; }
        }

        public bool SkipEndBar
        {
            get { return m_skipEndBar; }
        }

        /// <summary>
        /// Compares the current instance to another object of the same type and 
        /// returns a value that indicates whether the current instance precedes, follows, 
        /// or has the same position as the other object in the sort order.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        public int CompareTo(object obj)
        {
            // Returns 0 for equal objects; other specs are ordered by design group.
            if (obj.Equals(this))
            {
                return 0;
            }
            // An object of any other type sorts as if this instance follows it.
            var other = obj as RebarDesignSpec<RebDesData, RebSectComp, IndRebSect, RebMat, Crits, SSCType>;
            if (other == null)
                return 1;
            // Distinct specs in the same design group compare as 0, so sorting leaves their
            // relative order unspecified.
            return m_designGroup.CompareTo(other.m_designGroup);
        }
	}

}
