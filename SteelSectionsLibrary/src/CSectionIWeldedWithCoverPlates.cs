using SteelSectionsLibrary;

namespace SteelSectionsLibrary
{
    class CSectionIWeldedWithCoverPlates : CSection, ISectionIWeldedWithCoverPlates
    {
        /// <summary>
        /// These dimensions are readonly and set only in the constructor; nothing checks them, so
        /// zero or negative values are stored as given.
        /// </summary>
        readonly double mBottomFlangeWidth;
        readonly double mBottomFlangeThickness;
        readonly double mBottomFlangeOffsetR;
        readonly double mWebDepth;
        readonly double mWebThickness;
        readonly double mTopFlangeWidth;
        readonly double mTopFlangeThickness;
        readonly double mTopFlangeOffsetR;
        /// <summary>
        /// readonly fixes only the list reference: covers can still be added or removed, both here
        /// and through the CoversBottom and CoversTop getters.
        /// </summary>
        readonly System.Collections.Generic.List<ISectionCover> mCoversBottom = new System.Collections.Generic.List<ISectionCover>();
        readonly System.Collections.Generic.List<ISectionCover> mCoversTop = new System.Collections.Generic.List<ISectionCover>();

        /// <summary>
        /// The shape tag passed to the base is always EShape.IWeldedWithCoverPlates, and both cover
        /// lists start empty.
        /// </summary>
        public CSectionIWeldedWithCoverPlates(string Name, double BottomFlangeWidth, double BottomFlangeThickness, double BottomFlangeOffsetR, double WebDepth, double WebThickness, double TopFlangeWidth, double TopFlangeThickness, double TopFlangeOffsetR) : base(Name, EShape.IWeldedWithCoverPlates)
        {
            mBottomFlangeWidth = BottomFlangeWidth;
            mBottomFlangeThickness = BottomFlangeThickness;
            mBottomFlangeOffsetR = BottomFlangeOffsetR;
            mWebDepth = WebDepth;
            mWebThickness = WebThickness;
            mTopFlangeWidth = TopFlangeWidth;
            mTopFlangeThickness = TopFlangeThickness;
            mTopFlangeOffsetR = TopFlangeOffsetR;
        }

        #region ISectionIWeldedWithCoverPlates Members

        public double BottomFlangeWidth
        {
            get { return mBottomFlangeWidth; }
        }

        public double BottomFlangeThickness
        {
            get { return mBottomFlangeThickness; }
        }

        public double BottomFlangeOffsetR
        {
            get { return mBottomFlangeOffsetR; }
        }

        public double WebDepth
        {
            get { return mWebDepth; }
        }

        public double WebThickness
        {
            get { return mWebThickness; }
        }

        public double TopFlangeWidth
        {
            get { return mTopFlangeWidth; }
        }

        public double TopFlangeThickness
        {
            get { return mTopFlangeThickness; }
        }

        public double TopFlangeOffsetR
        {
            get { return mTopFlangeOffsetR; }
        }

        /// <summary>
        /// Returns the live list, so a caller that adds, removes or clears entries changes this
        /// section's bottom covers directly.
        /// </summary>
        public System.Collections.Generic.IList<ISectionCover> CoversBottom
        {
            get { return mCoversBottom; }
        }

        public System.Collections.Generic.IList<ISectionCover> CoversTop
        {
            get { return mCoversTop; }
        }

        /// <summary>
        /// Appends to the end of the bottom list, so the first cover added is at index 0. Adding
        /// the same width and thickness twice creates two entries. Without OffsetR, the
        /// two-argument CSectionCover constructor decides the offset.
        /// </summary>
        public ISectionCover AddCoverBottom(double CoverWidth, double CoverThickness)
        {
            ISectionCover c = new CSectionCover(CoverWidth, CoverThickness);
            mCoversBottom.Add(c);
            return c;
        }

        public ISectionCover AddCoverBottom(double CoverWidth, double CoverThickness, double OffsetR)
        {
            ISectionCover c = new CSectionCover(CoverWidth, CoverThickness, OffsetR);
            mCoversBottom.Add(c);
            return c;
        }

        /// <summary>
        /// Same as the matching AddCoverBottom overload, but the cover goes into the top list.
        /// </summary>
        public ISectionCover AddCoverTop(double CoverWidth, double CoverThickness)
        {
            ISectionCover c = new CSectionCover(CoverWidth, CoverThickness);
            mCoversTop.Add(c);
            return c;
        }

        public ISectionCover AddCoverTop(double CoverWidth, double CoverThickness, double OffsetR)
        {
            ISectionCover c = new CSectionCover(CoverWidth, CoverThickness, OffsetR);
            mCoversTop.Add(c);
            return c;
        }
        #endregion
    }
}
