namespace SteelSectionsLibrary
{
    internal class CSectionRectangularBar : CSection, ISectionRectangularBar
    {
        readonly double md;
        readonly double mb;
        /// <summary>
        /// The second argument is named t but is stored as b.
        /// </summary>
        public CSectionRectangularBar(string Name
            , double d, double t)
            : base(Name, EShape.RectangularBar)
        {
            md = d;
            mb = t;
        }

        #region ISectionRectangularBar Members

        public double d => md;

        public double b => mb;

        #endregion

    }//CSectionRectangularBar
}
