namespace SteelSectionsLibrary
{
    /// <summary>
    /// Built-up shape; stores its input dimensions as given, and every section property stays zero
    /// until set.
    /// </summary>
    internal class CSectionI2C : CSectionBuiltUp, ISectionI2C
    {
        readonly double md;
        readonly double mbf;
        readonly double mtw;
        readonly double mtf;

        readonly double mk;
        readonly double mk1;
        readonly double ms;

        /// <summary>
        /// Values are stored without checks; zero or negative dimensions are accepted.
        /// </summary>
        public CSectionI2C(string Name,
                           double d, double bf, double tw, double tf,
                           double k, double k1, double s)
            : base(Name,
                   EShape.I2C)
        {
            md = d;
            mbf = bf;
            mtw = tw;
            mtf = tf;

            mk = k;
            mk1 = k1;
            ms = s;
        }

        #region ISectionI2C Members

        /// <summary>
        /// Gets the d.
        /// </summary>
        /// <value>The d.</value>
        public double d => md;

        /// <summary>
        /// Gets the bf.
        /// </summary>
        /// <value>The bf.</value>
        public double bf => mbf;

        /// <summary>
        /// Gets the tw.
        /// </summary>
        /// <value>The tw.</value>
        public double tw => mtw;

        /// <summary>
        /// Gets the tf.
        /// </summary>
        /// <value>The tf.</value>
        public double tf => mtf;

        /// <summary>
        /// Gets the k.
        /// </summary>
        /// <value>The k.</value>
        public double k => mk;

        /// <summary>
        /// Gets the k1.
        /// </summary>
        /// <value>The k1.</value>
        public double k1 => mk1;

        /// <summary>
        /// Gets the s.
        /// </summary>
        /// <value>The s.</value>
        public double s => ms;

        #endregion

    }//CSectionI2C
}
