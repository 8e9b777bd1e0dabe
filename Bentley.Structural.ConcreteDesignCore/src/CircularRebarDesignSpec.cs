using System;
using System.Collections.Generic;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Spec for bars along a circular arc. Angles are in degrees and only a single layer is
    /// allowed.
    /// </summary>
    public abstract class CircularRebarDesignSpec<RebDesSpec, RebDesData, RebSectComp, IndRebSect, RebMat, Crits, SSCType>
        : RebarDesignSpec<RebDesData, RebSectComp, IndRebSect, RebMat, Crits, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where RebDesData : TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits, SSCType>
        where IndRebSect : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
        where Crits : new()
    {
        protected readonly IPoint2D m_center;
        protected readonly double m_radius;
        // these angles are done in degrees
        protected readonly double m_startAngle;
        // these angles are done in degrees
        protected readonly double m_sweepAngle;
        protected readonly Offset m_offset;

        #region Constructors
        protected CircularRebarDesignSpec()
        {
        }
        /// <summary>
        /// Contructor
        /// </summary>
        public CircularRebarDesignSpec(IPoint2D center, double radius, double startAngle, double sweepAngle,
            IEnumerable<double> fixedBarLocationRatios, Offset offset,
            bool skipStartBar, bool skipEndBar,
            BarPosition barPosition,
            IEnumerable<IndRebSect> rebarTypes, IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings,
            int minNumBars,
            IEnumerable<DesignOption> designOptions, int designGroup)
            : base(Create.CircularArc2D(center, radius, startAngle * CoreUnits.ToRadian, sweepAngle * CoreUnits.ToRadian),
                fixedBarLocationRatios, skipStartBar, skipEndBar,
                barPosition,
                rebarTypes, 
                minCenterSpacings, maxCenterSpacings,
                minNumBars, 1,
                designOptions, designGroup)
        {
            var twoPi = 2 * Math.PI * CoreUnits.Radian;
            // Sweeps just beyond a full turn, within 0.1%, are clamped to ±360°. Anything larger
            // throws.
            if ((sweepAngle > twoPi || sweepAngle < -twoPi))
            {
                if (sweepAngle.ToleranceEquals(twoPi, 0.001, 0.0))
                {
                    sweepAngle = twoPi;
                }
                else if (sweepAngle.ToleranceEquals(-twoPi, 0.001, 0.0))
                    sweepAngle = -twoPi;
                else
                    throw new Exception("Sweep angle input into CircularRebarDesignSpec must be less than 2 * PI radians");
            }

            // Normalises the start angle into the range 0 to 360.
            while (startAngle < 0)
            {
                startAngle = startAngle + twoPi;
            }
            while (startAngle > twoPi)

            {
                startAngle = startAngle - twoPi;
            }

            m_center = center;
            m_radius = radius;
            m_startAngle = startAngle;
            m_sweepAngle = sweepAngle;
            m_offset = offset;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Not to be confused with the core layout geometric line, this is the current layout's permitted geometric
        /// line, which is different layout to layout
        /// </summary>
        /// <param name="geometricStartFraction">The start fraction of the geometric reinforced area</param>
        /// <param name="geometricEndFraction">The end fraction of the geometric reinforced area</param>
        public override List<ICurve2D> CurrentLayoutGeometricLines(
            double geometricStartFraction, double geometricEndFraction, RebDesData designData)
        {
            var barRows = new List<ICurve2D>(2);
            var barType = BarType(designData.CurrentBarIndex);

            ICurve2D rebarRow = ReinforcedGeometric.Portion(geometricStartFraction, geometricEndFraction);

            // Moves the arc outward or inward by half a bar diameter so the bars sit against the
            // face.
            if (m_offset != Offset.Center)
            {
                // need to offset the rebar geometry to accomodate bar size
                double offsetBarGroupDistance = m_offset == Offset.Out ? barType.Diameter / 2 : -barType.Diameter / 2;

                IShape2D shape = Create.Circle2D(m_center, m_radius);
                shape = shape.Offset(offsetBarGroupDistance);

                ICurve2D shapeCurve = shape.Surface(0).Perimeter;
                // The perimeter is reversed for a negative sweep so that it runs the same way as
                // the arc.
                if (m_sweepAngle < 0)
                {
                    shapeCurve = shapeCurve.Reversed();
                }
                // need to rotate reinforced geometric so that the starting point is the wanted starting angle. This is different when an offset
                // has been specified because that will change where the "start point" is
                var longitudinalXAxisVector =
                    Create.LineSegment2D(m_center, shapeCurve.StartPoint).Vector();
                var startAngleDiff =
                    m_startAngle * CoreUnits.ToRadian - longitudinalXAxisVector.Angle();

                // Rotates the offset circle so that its start point lies at the arc's start angle,
                // which makes its fractions line up with the arc's.
                shapeCurve = shapeCurve.RotatedAbout(m_center, startAngleDiff);

                // get the new fractions
                double newStartFraction = shapeCurve.FractionBounded(shapeCurve.ClosestPointBounded(rebarRow.StartPoint));
                double newEndFraction = shapeCurve.FractionBounded(shapeCurve.ClosestPointBounded(rebarRow.EndPoint));
                // Portion takes the shortest possible route when the end angle is less than the start angle,
                // which is necessary to do when performing an internal offset that causes the end angle to
                // circumferentially pass the start point of the geometric line.
                if (newStartFraction >= newEndFraction)
                {
                    // perform error checking regarding the offsets
                    if (newStartFraction.ToleranceEquals(1, 0, 0.001))
                        newStartFraction = 0;
                    if (newEndFraction.ToleranceEquals(0, 0, 0.001))
                        newEndFraction = 1;
                }

                rebarRow = shapeCurve.Portion(newStartFraction, newEndFraction);
            }

            barRows.Add(rebarRow);

            return barRows;
        }
        #endregion
    }
}
