/*
 * Builds a frame design spec by adding each span spec in list order and then finishing the base
 * object, so it is complete when the constructor returns.
 */
using System.Collections.Generic;
using ConcreteDesignCore = Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// A data object containing frame data for calculations
    /// </summary>
    internal class CsaFrameDesignSpec : ConcreteDesignCore.FrameDesignSpec<CsaSpanDesignSpec, CsaCrossSectionDesignSpec>, ICsaFrameDesignSpec
    {
        private CsaFrameDesignSpec()
        {
        }

        public CsaFrameDesignSpec(IList<CsaSpanDesignSpec> spanDesignSpecs)
        {
            foreach (var spanDesign in spanDesignSpecs)
            {
                base.AddSpanDesignSpec(spanDesign);
            }

            base.FinishedBuilding();
        }
    }
}
