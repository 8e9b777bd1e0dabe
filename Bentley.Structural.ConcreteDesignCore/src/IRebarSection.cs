using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Rebar of one cross section: longitudinal components and transverse densities for each axis.
    /// </summary>
    public interface IRebarSection<SectDesSpec,      // CrossSectionDesignSpec
                                   SectDesData,      // CrossSectionDesignData
                                   RebSect,          // RebarSection
                                   RebSectComp,      // RebarSectionComponent
                                   IndRebSect,       // IndividualRebarSection
                                   RebDesSpec,       // RebarDesignSpec
                                   RebDesData,       // CrossSectionDesignData
                                   Crits,          // Criteria
                                   BarPos,           // BarPosition
                                   SSCType>          // StressStrainCurve type
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
    {
        /// <summary>
        /// Transverse area per length along each axis, one entry per transverse type.
        /// </summary>
        IReadOnlyList<double> AsvDensityX { get; }
        IReadOnlyList<double> AsvDensityY { get; }

        /// <summary>
        /// True when any longitudinal or transverse rebar exists.
        /// </summary>
        bool HasRebar { get; }
        bool HasLongitudinalRebar { get; }
        bool HasTransverseRebar { get; }

        // one grouping of rebar and transverse reinforcement definition
        // ordered longitudinal RebarSectionComponents. There is one Transverse rebar mark
        // shared between all, as there is only one superplusprus barlocation restriction pair to "one section"
        IReadOnlyList<RebSectComp> LongitudinalBars { get; }

        /// <summary>
        /// Longitudinal components made from the given spec.
        /// </summary>
        IReadOnlyList<RebSectComp> LongitudinalBarsForDesignSpec(RebDesSpec designSpec);

        /// <summary>
        /// Builds a section with full transverse data; the transverse lists are read index by
        /// index.
        /// </summary>
        RebSect NewRebarSection( // feedback version.
           List<RebSectComp> longitudinalRebar, IndRebSect transverseRebarMaterialX, IndRebSect transverseRebarMaterialY,
           IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY, // measure_squared per doublelength
           double shearMaxSpacingX, double shearMaxSpacingY, IEnumerable<int> transverseTypeX, IEnumerable<int> transverseTypeY);

        /// <summary>
        /// Builds a section holding only longitudinal bars.
        /// </summary>
        RebSect NewRebarSection(List<RebSectComp> longitudinalRebar);
        /// <summary>
        /// Largest allowed transverse spacing along each axis.
        /// </summary>
        double ShearMaxSpacingX { get; }
        double ShearMaxSpacingY { get; }
        /// <summary>
        /// Transverse bar material along each axis.
        /// </summary>
        IndRebSect TransverseRebarMaterialX { get; }
        IndRebSect TransverseRebarMaterialY { get; }
        /// <summary>
        /// Transverse types in the same order as the density lists.
        /// </summary>
        IReadOnlyList<TransverseRebarType> TransverseBarTypeX { get; }
        IReadOnlyList<TransverseRebarType> TransverseBarTypeY { get; }

        // These type designations should be used over these indexes into the above ASV arrays
        int IndexOfBarTypeX(TransverseRebarType type);
        /// <summary>
        /// Index of a type in the Y lists.
        /// </summary>
        int IndexOfBarTypeY(TransverseRebarType type);

        /// <summary>
        /// Combines by adding, or by incorporating, the other section's rebar.
        /// </summary>
        RebSect WithOtherRebarAdded(RebSect otherSection);
        RebSect WithOtherRebarIncorporated(RebSect otherSection);

        /// <summary>
        /// Copy with areas scaled by the factor and the criteria added.
        /// </summary>
        RebSect Scaled(double scaleFactor, Crits addedCriteria);
        /// <summary>
        /// Copy with normalized areas and the developed tension area cleared.
        /// </summary>
        RebSect WithNormalizedAndClearedAsDev();

        /// <summary>
        /// Closes building; FullyBuilt then shows whether setup completed.
        /// </summary>
        void FinishedBuilding();

        /// <summary>
        /// This member function will be called to confirm that an object was properly setup.
        /// For example, a bug might invalidate the bar geometry or the geometric function, and the partial input will be invalid, this, and instead of
        /// throwing the request will be invalidated.
        /// </summary>
        bool FullyBuilt { get; }  // method of detecting such issue

        // setters
        void SetAs(int designGroup, List<double> AsList, DevelopmentType development);
        /// <summary>
        /// Sets one area for every component in the design group.
        /// </summary>
        void SetAs(int designGroup, double As, DevelopmentType development);

        /// <summary>
        /// Adds the area to the group's current area.
        /// </summary>
        void IncrementAs(int designGroup, double As, DevelopmentType development);
        /// <summary>
        /// Areas of the group, one per component.
        /// </summary>
        List<double> GetAs(int designGroup, DevelopmentType development);
        /// <summary>
        /// Components belonging to the design group.
        /// </summary>
        List<RebSectComp> GetComponents(int designGroup);

        // fill in ratios for bars with spacing determined by the points in the movie, all At zero ratios
        void UpdateBarLayout(SectDesSpec designSpec, SectDesData designData);

        /// <summary>
        /// Sum of transverse density along each axis.
        /// </summary>
        double TotalAsvDensityX { get; }

        double TotalAsvDensityY { get; }

        /// <summary>
        /// Transverse type that governs along each axis.
        /// </summary>
        TransverseRebarType CriticalTypeX { get; }

        TransverseRebarType CriticalTypeY { get; }
        /// <summary>
        /// Total developed and raw longitudinal area.
        /// </summary>
        double TotalAsDevTension { get; }
        double TotalAsRaw { get; }

        /// <summary>
        /// Largest longitudinal bar diameter in the section.
        /// </summary>
        double MaxLongitudinalBarDiameter { get; }


        /// <summary>
        /// \brief Calculates min longitudinal bar diameter in this rebar section which is required for confinement thickness calculations in NZS checks.
        /// \return Longitudinal bar diameter
        /// </summary>
        double MinLongitudinalBarDiameter { get; }
    }
}
