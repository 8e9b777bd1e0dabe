using System;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Cross-section design spec with transverse bar sections for X and Y; the transverse rebar type
    /// is passed to the base as its integer value.
    /// </summary>
    internal class CsaCrossSectionDesignSpec : CrossSectionDesignSpec<CsaRebarSection, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData,
                                                                      CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCriteria, BarPosition, StressStrainCurveType>, ICsaCrossSectionDesignSpec
    {
        private CsaCrossSectionDesignSpec()
        {
        }

        public CsaCrossSectionDesignSpec(CsaIndividualRebarSection transverseIndividualRebarSectionX, CsaIndividualRebarSection transverseIndividualRebarSectionY, TransverseRebarType rebarType)
            : base(transverseIndividualRebarSectionX, transverseIndividualRebarSectionY, (int)rebarType)
        {
        }

        /// <summary>
        /// The largest yield strength among the bars each rebar design spec may still select, from
        /// its current bar size in the design data on.
        /// </summary>
        public double MaxFy(CsaTempCrossSectionDesignSpecData designData)
        {
            double maxFy = double.NegativeInfinity;
            for (int i = 0; i < DesignSpecCount; i++)
            {
                IInternalCsaRebarDesignSpec rebarDesignSpec = RebarDesignSpec(i);
                for (int barIndex = designData.RebarDesignSpecData(i).CurrentBarIndex; barIndex < rebarDesignSpec.BarTypeCount; barIndex++)
                {
                    maxFy = Math.Max(maxFy, rebarDesignSpec.BarType(barIndex).Material.Fy);
                }
            }

            return maxFy;
        }
    }
}
