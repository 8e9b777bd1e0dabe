/*
 * Stores one bar's location in the section plane, the start and end frame ratios it runs between,
 * and a hook type at each end. The constructor rejects a start ratio that is not below the end
 * ratio. It then snaps both ratios through SpanRatioTools, so they compare exactly with other
 * snapped ratios. No member here changes any value after construction.
 */
using System;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class IndividualRebarGeometry<IndRebGeom, HkType> : IIndividualRebarGeometry<IndRebGeom, HkType>
        where IndRebGeom : IIndividualRebarGeometry<IndRebGeom, HkType>
    {
        /// This class provides a pair of frame ratios which mark the location of a steel bar (or bar group)
        /// in longitudinal section space 
        private readonly IPoint2D m_location;
        private double m_startRatio;
        private double m_endRatio;
        private HkType m_startHookType;
        private HkType m_endHookType;

        /// <summary>
        /// Leaves every field at its default: a null location, both ratios at zero and default hook
        /// types.
        /// </summary>
        protected IndividualRebarGeometry()
        {
        }

        public IndividualRebarGeometry(IPoint2D location, double startRatio, double endRatio, HkType startHookType, HkType endHookType)
        {
            // Equal ratios are rejected too, so a bar always has a positive extent. The test is
            // made on the values as passed, before snapping.
            if (startRatio >= endRatio) {
                throw new Exception("invalid frame ratios in IndividualRebarGeometry constructor");
            }
            m_location = location;
            m_startRatio = SpanRatioTools.SnapSpanRatio(startRatio);
            m_endRatio = SpanRatioTools.SnapSpanRatio(endRatio);
            m_startHookType = startHookType;
            m_endHookType = endHookType;
        }

        public IPoint2D Location
        {
            get { return m_location;}
        }
        
        public double StartRatio
        {
            get { return m_startRatio; }
        }

        public double EndRatio
        {
            get { return m_endRatio; }
        }

        public HkType StartHookType
        {
            get { return m_startHookType; }
        }

        public HkType EndHookType
        {
            get { return m_endHookType; }
        }
    }
}
