using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// An abstract class defining the design of a cross section
    /// </summary>
    /// <typeparam name="SectDes">The derived class type</typeparam>
    /// <typeparam name="RebSect">The rebar section type</typeparam>
    /// <typeparam name="SectDesSpec">The design specification type</typeparam>
    /// <typeparam name="RebMat">The rebar material type</typeparam>
    /// <typeparam name="SSCType">The strain state criterion type</typeparam>
    /// <typeparam name="ErrType">The error type</typeparam>
    /// <typeparam name="WarnType">The warning type</typeparam>
    public abstract class CrossSectionDesign<SectDes, RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, 
            IndRebSect, RebMat, Crits, BarPos, ErrType, WarnType, SSCType>
        : ICrossSectionDesign<SectDes, RebSect, ErrType, WarnType>
        where SectDes : ICrossSectionDesign<SectDes, RebSect, ErrType, WarnType>, new()
        where RebSectComp : IRebarSectionComponent<RebSectComp, RebDesSpec, IndRebSect, BarPos, Crits>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, 
            RebDesData, Crits, BarPos, SSCType>, new()
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, 
            BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where IndRebSect : IIndividualRebarSection<RebMat>
    {
        private readonly RebSect m_rebar;
        private readonly List<ErrType> m_errors;
        private readonly List<WarnType> m_warnings;

        /// <summary>
        /// Generates a cross section design with the property of this object being incorporated. 
        /// Calculates the required area of longitudinal and transverse rebar needed taking into account the
        /// reinforcement added in the otherDesign parameter
        /// </summary>
        /// <param name="otherDesign">A cross section design with design information (see derived class implementation)</param>
        /// <returns>A new cross section design generated using the information of this and the other design object</returns>
        public abstract SectDes WithDesignIncorporated(SectDes otherDesign);

        /// <summary>
        /// Generates a cross section design with the property of this object being added to the rebar amounts 
        /// created in the otherDesign parameter
        /// </summary>
        /// <param name="otherDesign">A cross section design with design information (see derived class implementation)</param>
        /// <returns>A new cross section design generated using the information of this and the other design object</returns>
        public abstract SectDes WithDesignAdded(SectDes otherDesign);

        /// <summary>
        /// Generates a interpolated design where this object has fraction set by thisDesignInterpolationFraction and otherDesign 
        /// has fraction equal to (1 - thisDesignInterpolationFraction) of the final design
        /// </summary>
        /// <param name="otherDesign">A cross section design with design information (see derived class implementation)</param>
        /// <param name="thisDesignInterpolationFraction">
        /// A fraction indicating how much of this design is to be incorporated; 
        /// (1 - thisDesignInterpolationFraction) will be the fraction of otherDesign that is incorporated.
        /// This value must be between 0 and 1 inclusive, where 0 indicates that only the otherDesign is incorporated
        /// and 1 indicates that only this design is incorporated
        /// </param>
        /// <returns>A new cross section design generated using the information of this and the other design object</returns>
        public abstract SectDes WithDesignInterpolated(SectDes otherDesign, double thisDesignInterpolationFraction); 

        /// <summary>
        /// An empty design has a newly built rebar section marked finished and no errors or
        /// warnings.
        /// </summary>
        public CrossSectionDesign()
        {
            m_rebar = new RebSect();
            m_rebar.FinishedBuilding();

            m_errors = new List<ErrType>();
            m_warnings = new List<WarnType>();
        }

        public CrossSectionDesign(RebSect rebar, IEnumerable<ErrType> errors, IEnumerable<WarnType> warnings)
        {
            m_rebar = rebar;
            // The passed rebar is marked finished here, so callers must complete building it
            // before constructing the design; null errors or warnings throw on ToList.
            m_rebar.FinishedBuilding();

            m_errors = errors.ToList();
            m_warnings = warnings.ToList();
        }

        /// <summary>
        /// The calculated rebar for this design
        /// </summary>
        public RebSect Rebar { get { return m_rebar; } }

        /// <summary>
        /// The errors for this design
        /// </summary>
        public IReadOnlyList<ErrType> Errors => m_errors;

        /// <summary>
        /// The warnings for this design
        /// </summary>
        public IReadOnlyList<WarnType> Warnings => m_warnings;

        public bool HasLongitudinalRebar => m_rebar.HasLongitudinalRebar;
        public bool HasTransverseRebar => m_rebar.HasTransverseRebar;

    }
}
