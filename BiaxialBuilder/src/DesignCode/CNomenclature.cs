/*
 * Supplies display labels for the axial force and moments. Each label gets a "Ø" prefix when the
 * reduction factor is enabled and none otherwise. Mu_Mn is built on the Mn label, so it picks up
 * the prefix as well.
 */
using MathExtensions.XYZ;

namespace BiaxialInteraction.DesignCode
{
    internal class CNomenclature : INomenclature
    {
        bool mEnablereductionFactor;

        #region Methods

        protected virtual string GetPhi()
        {
            if (this.EnableReductionFactor)
                return "Ø";
            return string.Empty;
        }

        #endregion

        #region Properties

        public virtual string Axial { get { return this.GetPhi() + "P"; } }
        public virtual string Mxx { get { return this.GetPhi() + "Mxx"; } }
        public virtual string Myy { get { return this.GetPhi() + "Myy"; } }
        public virtual string Mn { get { return this.GetPhi() + "Mn"; } }
        /// <summary>
        /// With the factor enabled, this yields "M/ØMn".
        /// </summary>
        public virtual string Mu_Mn { get { return "M/" + this.Mn; } }
        public bool EnableReductionFactor
        {
            get { return this.mEnablereductionFactor; }
            set { this.mEnablereductionFactor = value; }
        }
        #endregion
    }
}
