using System;
using MathExtensions;

// ReSharper disable once CheckNamespace

namespace SteelSectionsLibrary
{
    #region L, I, T Sections

    /// <summary>
    /// Angle section that only stores the four dimensions it is given. Nothing is checked or
    /// derived here, so zero, negative or inconsistent values (for example a thickness larger than
    /// a leg) are kept as they are. It is internal and reaches callers only as ISectionL through
    /// Sections.CreateL.
    /// </summary>
    internal class CSectionL : CSection, ISectionL
    {
        private double md;
        private double mb;
        private double mt;
        private double mk;

        /// <summary>
        /// The shape is fixed to EShape.Angle in the base call, so code that switches on the shape
        /// sees every instance of this class as an angle.
        /// </summary>
        public CSectionL(string Name, double d, double b, double t, double k) : base(Name, EShape.Angle)
        {
            this.md = d;
            this.mb = b;
            this.mt = t;
            this.mk = k;
        }
    

        #region ISectionL Members

        public double d
        {
            get { return md; }
        }

        public double b
        {
            get { return mb; }
        }

        public double t
        {
            get { return mt; }
        }

        public double k
        {
            get { return mk; }
        }

        #endregion
    }    
    internal class CSectionI : CSection, ISectionI
    {
        private double md;
        private double mbf;
        private double mtw;
        private double mtf;
        private double mk;
        private double mk1;

        public CSectionI(string Name, double d, double bf, double tw, double tf, double k, double k1) : base(Name, EShape.I)
        {
            this.md = d;
            this.mbf = bf;
            this.mtw = tw;
            this.mtf = tf;
            this.mk = k;
            this.mk1 = k1;
        }
      
        #region ISectionI Members

        public double d
        {
            get { return md; }
        }

        public double bf
        {
            get { return mbf; }
        }

        public double tw
        {
            get { return mtw; }
        }

        public double tf
        {
            get { return mtf; }
        }

        public double k
        {
            get { return mk; }
        }

        public double k1
        {
            get { return mk1; }
        }

        #endregion
    }
    /// <summary>
    /// Tee section with the same six dimensions as CSectionI. It differs only in the EShape.Tee tag
    /// it passes to the base class, so the two classes must be kept apart by that tag, not by their
    /// members.
    /// </summary>
    internal class CSectionT : CSection, ISectionT
    {
        private double md;
        private double mbf;
        private double mtw;
        private double mtf;
        private double mk;
        private double mk1;

        public CSectionT(string Name, double d, double bf, double tw, double tf, double k, double k1)
            : base(Name, EShape.Tee)
        {
            this.md = d;
            this.mbf = bf;
            this.mtw = tw;
            this.mtf = tf;
            this.mk = k;
            this.mk1 = k1;
        }
      
        #region ISectionT Members
        public double d
        {
            get { return md; }
        }

        public double bf
        {
            get { return mbf; }
        }

        public double tw
        {
            get { return mtw; }
        }

        public double tf
        {
            get { return mtf; }
        }

        public double k
        {
            get { return mk; }
        }

        public double k1
        {
            get { return mk1; }
        }
        #endregion
    }

    #endregion
    /// <summary>
    /// Single public entry point for building sections. Each method passes its arguments straight
    /// to an internal class and returns it as its interface, so callers never depend on the
    /// concrete types. No method validates its input.
    /// </summary>
    public static class Sections
    {
        #region Public I Section
        public static ISectionI CreateI(string Name, double D, double Bf, double Tw, double Tf, double K, double K1)
        {
            // The upper-case parameters map one to one and in the same order onto the
            // constructor's d, bf, tw, tf, k, k1.
            return new CSectionI(Name, D, Bf, Tw, Tf, K, K1);
        }
        #endregion
        #region Public I build up
        public static ISectionBuiltUpI CreateBuiltUpI(string Name, double d, double bfTop, double bfBot, double tw, 
            double tfTop, double tfBot)
        {
            // The top and bottom flanges are passed separately so that the two flanges can differ
            // in size.
            return new CSectionBuiltUpI(Name, d, bfTop, bfBot, tw, tfTop, tfBot);
        }
        public static ISectionBuiltUpHaunchedI CreateBuiltUpHaunchedI(string Name, double d, double dBot, double bfTop, double bfBot,
            double tw, double twBot, double tfTop, double tfBot)
        {
            // The constructor takes its arguments in a different order from this method: both
            // flange widths, then both web thicknesses, then both depths, then both flange
            // thicknesses. Each value is matched by position only, so any change to either
            // signature must keep this mapping in step, or widths and depths will be swapped
            // silently.
            return new CSectionBuiltUpHaunched(Name, bfTop, bfBot, tw, twBot, d, dBot, tfTop, tfBot);

        }


        #endregion

        #region Public C Section

        /// <summary>
        /// Create hot roller C section
        /// </summary>
        /// <param name="Name">name in the format as C250x45 for C shaped  bars according to GOST 8240-97.
        /// First parameter after the s character is the section depth (Rus: условная высота профиля). The next value is the second highest in the 'C' parameter in the assortment flange (Rus: ширина полки). </param>
        /// <param name="D">section depth (Rus:B(BC)-условная высота профиля)</param>
        /// <param name="Bf">flange width (Rus: ширина полки)</param>
        /// <param name="Tw">web thickness (Rus: толщина стенки)</param>
        /// <param name="Tf">flange thickness (Rus: средняя толщина полки)</param>
        /// <param name="K">flange end filled edge width (Rus: размер закругления стенки и полки)</param>
        /// <param name="K1">flange edge slope</param>
        public static ISectionC CreateC(string Name, double D, double Bf, double Tw, double Tf, double K, double K1)
        {
            // As with CreateI, the arguments are passed through in the same order and are not
            // checked.
            return new CSectionC(Name, D, Bf, Tw, Tf, K, K1);
        }
        #endregion

        #region Public C build up
        /// <param name="Name">section name</param>
        /// <param name="d">section depth (Rus:B(BC)-условная высота профиля)</param>
        /// <param name="bf">flange width (Rus: ширина полки)</param>
        /// <param name="tw">web thickness (Rus: толщина стенки)</param>
        /// <param name="tf">flange thickness (Rus: средняя толщина полки)</param>
        public static ISectionBuiltUpC CreateBuiltUpC(String Name, double d, double bf, double tw,  double tf)
        {
            return new CSectionBuiltUpC(Name, d, bf, tw, tf);
        }
        #endregion


        #region Angle
        /// <summary>
        /// Create hot roller Angle section
        /// </summary>
        /// <param name="Name">name in the format as 50x5 for L-shaped bars equal corners according to GOST 8509-93.
        /// The first parameter — width of shelves. The second parameter - thickness of shelves.</param>
        /// <param name="d">angle leg length</param>
        /// <param name="b">angle leg width</param>
        /// <param name="t">leg thickness</param>
        /// <param name="k">edge width</param>
        public static ISectionL CreateL(string Name, double d, double b, double t, double k)
        {
            // For an equal-leg angle named as in the format above, d and b are the same value.
            // Both must still be supplied, because the constructor keeps them separately.
            return new CSectionL(Name, d, b, t, k);
        }
        #endregion

        #region Tee
        /// <summary>
        /// Create hot roller Tee section
        /// </summary>
        /// <param name="Name">section name</param>
        /// <param name="d">section depth</param>
        /// <param name="bf">flange width</param>
        /// <param name="tw">web thickness</param>
        /// <param name="tf">flange thickness</param>
        /// <param name="k">edge width</param>
        /// <param name="k1">flange edge slope</param>
        public static ISectionT CreateT(string Name, double d, double bf, double tw, double tf, double k, double k1)
        {
            return new CSectionT(Name, d, bf, tw, tf, k, k1);
        }
        #endregion

        #region Box
        /// <summary>
        /// Create cold forming square tube
        /// </summary>
        /// <param name="Name">name in the format as 100x5 for square pipes. But it not always</param>
        /// <param name="B">section width</param>
        /// <param name="H">section height</param>
        /// <param name="tw">web thickness</param>
        /// <param name="tf">flange thickness</param>
        public static ISectionBox CreateBoxShaped(string Name, double H, double B, double tf, double tw)
        {
            // The arguments go height first, then width, then flange thickness, then web
            // thickness, which is the order of this method's own parameters rather than the order
            // of its parameter documentation.
            return new CSectionBox(Name, H, B, tf, tw);
        }
        #endregion

        #region BuiltUp Box
        public static ISectionBuiltUpBox CreateBuiltUpBoxShaped(string Name, double H, double B, double tfTop, double tfBot, double tw)
        {
            // Only one web thickness is taken, and it applies to both webs of the box.
            return new CSectionBuiltUpBox(Name, H, B, tfTop, tfBot, tw);
        }
        #endregion


        #region Hollow Circular Section
        /// <summary>
        /// Create hollow circular section
        /// </summary>
        /// <param name="Name">name in the format as CH127x4 pipe outside diameter of 127 mm and wall thickness 4 mm</param>
        /// <param name="D">outside diameter (mm)</param>
        /// <param name="t">wall thickness (mm)</param>
        public static ISectionCH CreateCH(string Name, double D, double t)
        {
            // D is the outside diameter and t the wall thickness, in millimetres. A thickness of
            // at least half the diameter leaves no hole, but nothing here prevents it.
            return new CSectionCH(Name, D, t);
        }
        #endregion

        #region Double Angle

        /// <summary>
        /// s is the spacing passed to the double angle alongside the angle dimensions.
        /// LegsBackToBack selects which legs face each other.
        /// </summary>
        public static ISectionDoubleAngle Create2Angles(string Name, double d, double b, double t, double s, double k, ELegsBackToBack LegsBackToBack)
        {
            return new CSectionDoubleAngle(Name, d, b, t, s, k, LegsBackToBack);
        }
        #endregion

        #region Circular Bar
        /// <summary>
        /// Create circular bar
        /// </summary>
        /// <param name="Name">name in the format as circular bar diameter 10 as 10 for round bar with diameter 10 mm</param>
        /// <param name="d">circular bar diameter</param>
        public static ISectionCircularBar CreateCircularBar(string Name, double d)
        {
            return new CSectionCircularBar(Name, d);
        }
        #endregion

        #region Rectangular Bar
        /// <summary>
        /// Create rectangular bar
        /// </summary>
        /// <param name="Name">section name</param>
        /// <param name="d">bar depth</param>
        /// <param name="b">bar width</param>
        public static ISectionRectangularBar CreateRectangularBar(string Name, double d, double b)
        {
            return new CSectionRectangularBar(Name, d, b);
        }
        #endregion

        #region Z section
        /// <summary>
        /// Create Z section
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="d">section depth</param>
        /// <param name="bf">flange width</param>
        /// <param name="tw">web thickness</param>
        /// <param name="tf">flange thickness</param>
        public static ISectionZ CreateZ(string Name, double d, double bf, double tw, double tf)
        {
            return new CSectionZ(Name, d, bf, tw, tf);
        }
        #endregion

        #region I with Channel Cap

        public static ISectionIWithChannelCap CreateIwithChannelCap(string Name, double Wd, double Wbf, double Wtw,
            double Wtf, double Cd, double Cbf, double Ctw, double Ctf)
        {
            return new CSectionIWithChannelCap(Name, Wd, Wbf, Wtw, Wtf, Cd, Cbf, Ctw, Ctf);
        }
        #endregion

        #region I 2C

        public static ISectionI2C CreateI2C(string Name, double d, double bf, double tw, double tf, double k, double k1,
            double s)
        {
            return new CSectionI2C(Name, d, bf, tw, tf, k, k1, s);
        }
        #endregion

        #region I with cover plates

        public static ISectionIWithCoverPlates CreateIWithCoverPlates(string Name, double d, double bf, double tw,
            double tf, double b1, double t1, double b2, double t2)
        {
            // b1, t1 and b2, t2 are the sizes of two cover plates and are passed separately, so
            // the two plates can differ.
            return new CSectionIWithCoverPlates(Name, d, bf, tw, tf, b1, t1, b2, t2);
        }
        #endregion

        #region I welded with cover plates

        public static ISectionIWeldedWithCoverPlates CreateIWeldedWithCoverPlates(string Name,
            double BottomFlangeWidth, double BottomFlangeThickness, double BottomFlangeOffsetR, double WebDepth,
            double WebThickness, double TopFlangeWidth, double TopFlangeThickness, double TopFlangeOffsetR)
        {
            // The arguments are listed bottom flange first and top flange last, each with its own
            // offset. This order must match the constructor exactly, since all of them are doubles
            // and a swap would still compile.
            return new CSectionIWeldedWithCoverPlates(Name, BottomFlangeWidth, BottomFlangeThickness,
                BottomFlangeOffsetR, WebDepth, WebThickness, TopFlangeWidth, TopFlangeThickness, TopFlangeOffsetR);
        }
        #endregion
    }
}
