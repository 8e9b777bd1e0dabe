using System;

namespace SteelSectionsLibrary
{
    internal class CSectionDoubleAngle : CSectionBuiltUp, ISectionDoubleAngle
    {
        double md;
        double mb;
        double mt;
        double ms;
        double mk;
        ELegsBackToBack mLegsBackToBack;

        // buil up properties calculation
        private void FillBuiltUpProperties()
        {
            // create a custom angle
            CSectionCustom vAngle = new CSectionCustom("L", false, ESectionType.eOpenThinWalled);

            // eD picks d as the leg that runs along the t axis; otherwise b does.
            double vLength = LegsBackToBack == ELegsBackToBack.eD ? md : mb;
            double vWidht = LegsBackToBack == ELegsBackToBack.eD ? mb : md;
            double vThickness = mt;

            IPoint vP0 = vAngle.AddPoint(0, 0);
            IPoint vP1 = vAngle.AddPoint(vWidht - vThickness / 2, 0);
            IPoint vP2 = vAngle.AddPoint(vWidht - vThickness / 2, vLength - vThickness / 2);

            vAngle.AddSegment(vP0, vP1, vThickness);
            vAngle.AddSegment(vP1, vP2, vThickness);

            // calculate properties
            vAngle.CalculateProperties();

            // assign properties
            BuiltUpPropertiest.Ri = Math.Min(vAngle.RrrP, vAngle.RttP);
            BuiltUpPropertiest.Rib = LegsBackToBack == ELegsBackToBack.eD ? vAngle.Rtt : vAngle.Rrr;
            // Distance between the two angles' centroids: twice the centroid's offset from the
            // leg's mid-width, plus the gap s.
            BuiltUpPropertiest.H = 2.0 * (vWidht / 2.0 - vAngle.Rgc) + ms;
        }

        public CSectionDoubleAngle(string Name, double d, double b, double t, double s, double k,
            ELegsBackToBack LegsBackToBack)
            : base(Name, EShape.DoubleAngle)
        {
            md = d;
            mb = b;
            mt = t;
            ms = s;
            mk = k;
            mLegsBackToBack = LegsBackToBack;

            // Must run last because it reads the fields set above.
            FillBuiltUpProperties();
        }


        #region ISectionDoubleAngle Members

        /// <summary>
        /// Gets the d.
        /// </summary>
        /// <value>The d.</value>
        public double d => md;

        /// <summary>
        /// Gets the b.
        /// </summary>
        /// <value>The b.</value>
        public double b => mb;

        /// <summary>
        /// Gets the t.
        /// </summary>
        /// <value>The t.</value>
        public double t => mt;

        /// <summary>
        /// Gets the s.
        /// </summary>
        /// <value>The s.</value>
        public double s => ms;

        /// <summary>
        /// Gets the k.
        /// </summary>
        /// <value>The k.</value>
        public double k => mk;

        public ELegsBackToBack LegsBackToBack => mLegsBackToBack;

        #endregion


    }//CSectionDoubleAngle
}
