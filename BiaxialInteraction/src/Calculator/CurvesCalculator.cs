/*
 * Computes the axial force and the two bending moments that the compressed part of one set of
 * section curves carries under a given strain distribution. The zone from the top fibre (MaxY)
 * down to the neutral axis depth is cut into horizontal strips. The area and centroid of each
 * strip are found by differencing the curves above successive cut levels. Each strip centroid's
 * depth gives a strain, the material turns that strain into a stress, and stress times area gives
 * a force. The forces are then summed, and their moments are taken about the centroid of the
 * global section.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Surface;
using MathExtensions;
using XYZ = MathExtensions.XYZ;

namespace BiaxialInteraction.Calculator
    {
    class CurvesCalculator
        {
        #region Private auxiliar enumerates and structures
        /// <summary>
        /// Number of horizontal strips between the top fibre and the neutral axis; every per-strip
        /// array in this class has this length.
        /// </summary>
        private const int NRO_STRIPS = 20;
        #endregion

        #region Private fields
        private readonly IStrainDistribution m_strainDistribution;
        private readonly XYZ.xyz[][] m_curves;
        private readonly IMaterial m_material;
        private readonly IGlobalSections m_globalSection;
        #endregion

        #region Private methods

        /// <summary>
        /// Wraps the stored curves in a CurvesGeometry and returns its TopCurves cut at level y;
        /// CalculateStripGravityCenterAndArea treats the result as the part of the section above y.
        /// </summary>
        private XYZ.xyz[][] GetTopCurves(double y)
            {
            CurvesGeometry curvesGeometry = new CurvesGeometry(m_curves);
            return curvesGeometry.TopCurves(y);
            }

        /// <summary>
        /// Turns cumulative data (area and centroid of everything above each cut) into per-strip
        /// data by differencing first moments. For example, if the region above cut 0 has area 2
        /// and centroid y 0.9, and the region above cut 1 has area 5 and centroid y 0.7, strip 1
        /// gets area 3 and first moment 5*0.7 - 2*0.9 = 1.7, so its centroid y is 1.7/3 ≈ 0.567.
        /// Strip 0 is the first cumulative region itself.
        /// </summary>
        private void CalculateDeltaStripGravityCenterAndArea(XYZ.xyz[] dataGravityCenter, double[] dataArea, out XYZ.xyz[] gravityCenter, out double[] area)
            {
            gravityCenter = new XYZ.xyz[dataGravityCenter.Length];
            area = new double[dataArea.Length];
            area[0] = dataArea[0];
            gravityCenter[0] = dataGravityCenter[0];
            for (int i = 1; i < dataArea.Length; i++)
                {
                area[i] = dataArea[i] - dataArea[i - 1];
                // Subtracting area-weighted centroids gives the strip's first moment. It is
                // divided back to a centroid only when the strip area is nonzero; otherwise the
                // raw difference is kept.
                gravityCenter[i] = dataArea[i] * dataGravityCenter[i] - dataArea[i - 1] * dataGravityCenter[i - 1];
                if (!MathEx.IsZero(area[i]))
                    gravityCenter[i] = 1 / area[i] * gravityCenter[i];
                }
            }

        /// <summary>
        /// Fills cumulative area and centroid for each of the NRO_STRIPS cut levels, then hands
        /// them to the differencing step. The out arrays are therefore per-strip, not cumulative.
        /// </summary>
        private void CalculateStripGravityCenterAndArea(out XYZ.xyz[] gravityCenter, out double[] area)
            {
            XYZ.xyz[] dataGravityCenter = new XYZ.xyz[NRO_STRIPS];
            double[] dataArea = new double[NRO_STRIPS];
            XYZ.xyz GC_ALL_CURVES;
            double AREA_ALL_CURVES;

            for (int i = 0; i < NRO_STRIPS; i++)
                {
                // Cut levels step down from MaxY by NeutralAxisDepth/NRO_STRIPS. For example, with
                // MaxY 0.5 and neutral axis depth 0.2, the step is 0.01, so i = 0 gives y = 0.49
                // and i = 19 gives y = 0.30, which is exactly the neutral axis level.
                double y = m_globalSection.MaxY - (i + 1) * m_strainDistribution.NeutralAxisDepth / NRO_STRIPS;
                CurvesGeometry curveGeometry = new CurvesGeometry(GetTopCurves(y));
                AREA_ALL_CURVES = curveGeometry.Area;
                // Builds the first moment (area times centroid) as a 2D point, then divides it
                // back by the area when the area is nonzero. An empty region therefore keeps a
                // zero-area weighted point instead of dividing by zero.
                GC_ALL_CURVES = new XYZ.xyz(curveGeometry.Area * curveGeometry.GravityCenter.x, curveGeometry.Area * curveGeometry.GravityCenter.y);
                dataArea[i] = AREA_ALL_CURVES;
                dataGravityCenter[i] = GC_ALL_CURVES;
                if (!MathEx.IsZero(dataArea[i]))
                    dataGravityCenter[i] = 1 / dataArea[i] * dataGravityCenter[i];
                }
            // The cumulative arrays must be complete before differencing, because each strip needs
            // the value of the cut above it.
            CalculateDeltaStripGravityCenterAndArea(dataGravityCenter, dataArea, out gravityCenter, out area);
            }

        private double[] GetStresses(XYZ.xyz[] stripGravityCenter)
            {
            double[] stresses = new double[NRO_STRIPS];
            // Depth is measured from the top fibre, so y - MaxY is zero at the top and negative
            // below it. This matches the sign convention of IStrainDistribution.Strain.
            for (int strip = 0; strip < NRO_STRIPS; strip++)
                stresses[strip] = m_material.GetStress(m_strainDistribution.Strain(stripGravityCenter[strip].y - m_globalSection.MaxY));
            return stresses;
            }

        private double[] GetForces(double[] stresses, double[] stripAreas)
            {
            double[] forces = new double[NRO_STRIPS];
            for (int strip = 0; strip < NRO_STRIPS; strip++)
                forces[strip] = stresses[strip] * stripAreas[strip];
            return forces;
            }
        #endregion

        #region Constructors and initializer
        public CurvesCalculator(IStrainDistribution strainDistribution, XYZ.xyz[][] curves, IMaterial material, IGlobalSections globalSection)
            {
            m_strainDistribution = strainDistribution;
            m_curves = curves;
            m_material = material;
            m_globalSection = globalSection;
            }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns (moment about Y, moment about Z, axial force) packed into x, y and z. With no
        /// curves the section contributes nothing, so zero is returned before any strip work.
        /// </summary>
        public XYZ.xyz CalculateLimitState()
            {
            if (m_curves == null)
                return XYZ.xyz.ZERO;
            double forceConcrete = 0;
            double momentYConcrete = 0;
            double momentZConcrete = 0;
            XYZ.xyz[] stripGravityCenter;
            double[] stripAreas;
            CalculateStripGravityCenterAndArea(out stripGravityCenter, out stripAreas);
            double[] stresses = GetStresses(stripGravityCenter);
            double[] forces = GetForces(stresses, stripAreas);

            for (int strip = 0; strip < NRO_STRIPS; strip++)
                {
                forceConcrete += forces[strip];
                // The lever arm is the global centroid y minus the strip y. A compressive
                // (positive) force above the centroid therefore gives a negative Y moment, and one
                // to the right of the centroid gives a positive Z moment.
                momentYConcrete += forces[strip] * (-stripGravityCenter[strip].y + m_globalSection.GravityCenter.y);
                momentZConcrete += forces[strip] * (stripGravityCenter[strip].x - m_globalSection.GravityCenter.x);
                }
            return new XYZ.xyz(momentYConcrete, momentZConcrete, forceConcrete);
            }
        #endregion

        }
    }
