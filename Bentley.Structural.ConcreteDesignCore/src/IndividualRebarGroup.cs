using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// This class represents the option of having a bundle of bars represented by one single bar
    /// while bar types must be consistent within a bundle, BarPositions need not be consistent between different bars in a bundle
    /// The location parameters are independent between bars, and similarly, the frame ratio is independent between bars in a bundle
    /// </summary>
    public abstract class IndividualRebarGroup<IndRebGrp, IndRebGeom, TransRebZone, IndRebSect, RebDesSpec, HkType> : IIndividualRebarGroup<IndRebGrp, IndRebGeom, IndRebSect,
        RebDesSpec, TransRebZone>
        where IndRebGeom : IIndividualRebarGeometry<IndRebGeom, HkType>
    {
        /// <summary>
        /// Several geometries allow the group to cover the span in pieces.
        /// </summary>
        private readonly List<IndRebGeom> m_longitudinalRebarGeometry; // this is a vector to support semi-continuity
        private readonly IndRebSect m_rebarType;
        private readonly BarPosition m_barPosition;
        private readonly RebDesSpec m_designSpec;

        protected IndividualRebarGroup()
        {
        }

        public IndividualRebarGroup(IEnumerable<IndRebGeom> rebarGeometry, IndRebSect rebarType, BarPosition barPosition, RebDesSpec rebarDesignSpec)
        {
            m_longitudinalRebarGeometry = rebarGeometry.ToList();
            m_rebarType = rebarType;
            m_barPosition = barPosition;
            m_designSpec = rebarDesignSpec;
        }

        /// <summary>
        /// Distances between consecutive bars in list order, so the list order matters. Example:
        /// bars at (0,0), (50,0) and (50,30) give 50 and 30.
        /// </summary>
        public IList<double> BarCenterSpacings()
        {
            int numItems = m_longitudinalRebarGeometry.Count;
            var retval = new List<double>();
            // A single bar, or none, has no neighbour, and infinity means no spacing limit
            // applies.
            if (numItems < 2)
            {
                retval.Add(Double.PositiveInfinity);
                return retval;
            }
            for ( int i = 0; i < numItems-1; i++ )
            {
                IndRebGeom rebar = m_longitudinalRebarGeometry[i];
                IPoint2D v1 = rebar.Location;
                IPoint2D v2 = m_longitudinalRebarGeometry[i+1].Location;
                retval.Add(v1.Distance( v2 ));
            }
            return retval;
        }
        public IReadOnlyList<IndRebGeom> BarGeometry
        {
            get { return m_longitudinalRebarGeometry; }
        }

        public IndRebSect RebarType
        {
            get { return m_rebarType; }
        }

        public BarPosition Position
        {
            get { return m_barPosition; }
        }

        public RebDesSpec DesignSpec
        {
            get { return m_designSpec; }
        }

        /// <summary>
        /// Both bounds are inclusive, so at a lap point where one piece ends and the next starts
        /// both bars are counted.
        /// </summary>
        public int BarCountAtFrameRatio(double frameRatio)
        {
            frameRatio = SpanRatioTools.SnapSpanRatio(frameRatio);
            int retval = 0;
            foreach(IndRebGeom rebar in m_longitudinalRebarGeometry)
            {
                if ( (frameRatio >= rebar.StartRatio) && (frameRatio <= rebar.EndRatio) )
                {
                    retval++;
                }
            }
            return retval;
        }
    }
}
