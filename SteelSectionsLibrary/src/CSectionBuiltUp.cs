namespace SteelSectionsLibrary
{
    /// <summary>
    /// Base for shapes made of joined parts; keeps one set of built-up properties per axis, r and
    /// t.
    /// </summary>
    internal class CSectionBuiltUp : CSection, ISectionBuiltUp
    {
        bool mSnugTightBoltedConnectors;
        /// <summary>
        /// Both property sets are created up front, so BuiltUpPropertiesr and BuiltUpPropertiest
        /// never return null.
        /// </summary>
        CBuiltUpProperties mBuiltUpPropertiesr = new CBuiltUpProperties();
        CBuiltUpProperties mBuiltUpPropertiest = new CBuiltUpProperties();

        private double mA;

        public CSectionBuiltUp(string Name, EShape Shape)
            : base(Name, Shape)
        {
        }

        #region ISectionBuiltUp Members

        public bool SnugTightBoltedConnectors { get => mSnugTightBoltedConnectors; set => mSnugTightBoltedConnectors = value; }

        /// <summary>
        /// haunched properties
        /// </summary>
        public double A { get => mA; set => mA = value; }

        /// <summary>
        /// Gets the built up properties r.
        /// </summary>
        /// <value>The built up properties r.</value>
        public ISectionBuiltUpProperties BuiltUpPropertiesr => mBuiltUpPropertiesr;

        /// <summary>
        /// Gets the built up properties t.
        /// </summary>
        /// <value>The built up properties t.</value>
        public ISectionBuiltUpProperties BuiltUpPropertiest => mBuiltUpPropertiest;

        #endregion

    }//CSectionBuiltUp
}
