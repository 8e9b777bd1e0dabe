namespace SteelSectionsLibrary
{
    /// <summary>
    /// Haunched section with separate top and bottom values for each dimension.
    /// </summary>
    internal class CSectionBuiltUpHaunched : CSectionBuiltUp, ISectionBuiltUpHaunchedI
    {
        //I haunched given 
        double mbfTop;
        double mbfBot;
        double mtwTop;
        double mtwBot;
        double mdTop;
        double mdBot;
        double mtfTop;
        double mtfBot;

        public CSectionBuiltUpHaunched(string Name
                                       , double bfTop
                                       , double bfBot
                                       , double twTop
                                       , double twBot
                                       , double dTop
                                       , double dBot
                                       , double tfTop
                                       , double tfBot)
            : base(Name, EShape.BuiltUpHaunched)
        {
            mbfTop = bfTop;
            mbfBot = bfBot;
            mtwTop = twTop;
            mtwBot = twBot;
            mdTop = dTop;
            mdBot = dBot;
            mtfTop = tfTop;
            mtfBot = tfBot;
        }


        #region ISectionBuiltUpHaunchedI Members

        /// <summary>
        /// Gets the bf top.
        /// </summary>
        /// <value>The bf top.</value>
        public double bfTop => mbfTop;

        /// <summary>
        /// Gets the bf bot.
        /// </summary>
        /// <value>The bf bot.</value>
        public double bfBot => mbfBot;

        /// <summary>
        /// Gets the tw top.
        /// </summary>
        /// <value>The tw top.</value>
        public double tw => mtwTop;

        /// <summary>
        /// Gets the tw bot.
        /// </summary>
        /// <value>The tw bot.</value>
        public double twBot => mtwBot;

        /// <summary>
        /// Gets the d top.
        /// </summary>
        /// <value>The d top.</value>
        public double d => mdTop;

        /// <summary>
        /// Gets the d bot.
        /// </summary>
        /// <value>The d bot.</value>
        public double dBot => mdBot;

        /// <summary>
        /// Gets the tf top.
        /// </summary>
        /// <value>The tf top.</value>
        public double tfTop => mtfTop;

        /// <summary>
        /// Gets the tf bot.
        /// </summary>
        /// <value>The tf bot.</value>
        public double tfBot => mtfBot;

        #endregion

    }//CSectionBuiltUpHaunched
}
