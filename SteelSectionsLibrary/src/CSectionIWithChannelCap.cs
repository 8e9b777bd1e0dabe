namespace SteelSectionsLibrary
{
    /// <summary>
    /// Built-up shape joined from two parts; the W-prefixed values describe one part and the
    /// C-prefixed values the other.
    /// </summary>
    internal class CSectionIWithChannelCap : CSectionBuiltUp, ISectionIWithChannelCap
    {
        readonly double mWd;
        readonly double mWbf;
        readonly double mWtw;
        readonly double mWtf;
        readonly double mCd;
        readonly double mCbf;
        readonly double mCtw;
        readonly double mCtf;

        /// <summary>
        /// Dimensions are stored as given, with no check that the two parts fit together.
        /// </summary>
        public CSectionIWithChannelCap(string Name,
                           double Wd, double Wbf, double Wtw, double Wtf,
                           double Cd, double Cbf, double Ctw, double Ctf)
            : base(Name,
                   EShape.IWithChannelCap)
        {
            mWd = Wd;
            mWbf = Wbf;
            mWtw = Wtw;
            mWtf = Wtf;
            mCd = Cd;
            mCbf = Cbf;
            mCtw = Ctw;
            mCtf = Ctf;
        }

        #region ISectionIWithChannelCap Members

        /// <summary>
        /// Gets the Wd.
        /// </summary>
        /// <value>The Wd.</value>
        public double Wd => mWd;

        /// <summary>
        /// Gets the Wbf.
        /// </summary>
        /// <value>The Wbf.</value>
        public double Wbf => mWbf;

        /// <summary>
        /// Gets the Wtw.
        /// </summary>
        /// <value>The Wtw.</value>
        public double Wtw => mWtw;

        /// <summary>
        /// Gets the Wtf.
        /// </summary>
        /// <value>The Wtf.</value>
        public double Wtf => mWtf;

        /// <summary>
        /// Gets the Cd.
        /// </summary>
        /// <value>The Cd.</value>
        public double Cd => mCd;

        /// <summary>
        /// Gets the Cbf.
        /// </summary>
        /// <value>The Cbf.</value>
        public double Cbf => mCbf;

        /// <summary>
        /// Gets the Ctw.
        /// </summary>
        /// <value>The Ctw.</value>
        public double Ctw => mCtw;

        /// <summary>
        /// Gets the Ctf.
        /// </summary>
        /// <value>The Ctf.</value>
        public double Ctf => mCtf;

        #endregion
    }//CSectionIWithChannelCap
}
