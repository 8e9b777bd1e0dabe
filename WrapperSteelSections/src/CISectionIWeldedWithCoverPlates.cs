using SteelSectionsLibrary;

namespace WrapperSteelSections
{
    /// <summary>
    /// Adapter over a SteelSectionsLibrary.ISectionIWeldedWithCoverPlates. It holds no state of its
    /// own: every property read and every setter goes straight to the wrapped object, so two
    /// adapters built on the same object see each other's changes. It is kept out of COM, so COM
    /// clients never receive it directly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CISectionIWeldedWithCoverPlates : ITypeCast, ISectionIWeldedWithCoverPlates
    {
        /// <summary>
        /// The one wrapped object. It is set once in the constructor and never reassigned, and
        /// every member reads it without a null check.
        /// </summary>
        private SteelSectionsLibrary.ISectionIWeldedWithCoverPlates mISectionIWeldedWithCoverPlates;
        /// <summary>
        /// The argument is stored as given and is not checked for null. A null argument gives a
        /// NullReferenceException on the first member access, not here.
        /// </summary>
        public CISectionIWeldedWithCoverPlates(SteelSectionsLibrary.ISectionIWeldedWithCoverPlates ISectionIWeldedWithCoverPlates)
        {
            mISectionIWeldedWithCoverPlates = ISectionIWeldedWithCoverPlates;
        }
        /// <summary>
        /// Width of the bottom flange. This is the translation of property "BottomFlangeWidth" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        public double BottomFlangeWidth
        {
            get { return mISectionIWeldedWithCoverPlates.BottomFlangeWidth; }
        }
        /// <summary>
        /// Thickness of the bottom flange. This is the translation of property "BottomFlangeThickness" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        public double BottomFlangeThickness
        {
            get { return mISectionIWeldedWithCoverPlates.BottomFlangeThickness; }
        }
        /// <summary>
        /// Offset of the bottom flange to the right. This is the translation of property "BottomFlangeOffsetR" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        public double BottomFlangeOffsetR
        {
            get { return mISectionIWeldedWithCoverPlates.BottomFlangeOffsetR; }
        }
        /// <summary>
        /// Depth of the web. This is the translation of property "WebDepth" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        public double WebDepth
        {
            get { return mISectionIWeldedWithCoverPlates.WebDepth; }
        }
        /// <summary>
        /// Thickness of the web. This is the translation of property "WebThickness" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        public double WebThickness
        {
            get { return mISectionIWeldedWithCoverPlates.WebThickness; }
        }
        /// <summary>
        /// Width of the top flange. This is the translation of property "TopFlangeWidth" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        public double TopFlangeWidth
        {
            get { return mISectionIWeldedWithCoverPlates.TopFlangeWidth; }
        }
        /// <summary>
        /// Thickness of the top flange. This is the translation of property "TopFlangeThickness" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        public double TopFlangeThickness
        {
            get { return mISectionIWeldedWithCoverPlates.TopFlangeThickness; }
        }
        /// <summary>
        /// Offset of the top flange to the right. This is the translation of property "TopFlangeOffsetR" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        public double TopFlangeOffsetR
        {
            get { return mISectionIWeldedWithCoverPlates.TopFlangeOffsetR; }
        }
        /// <summary>
        /// Covers of the bottom flange (empty, 1 or more plates). This is the translation of property "CoversBottom" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        IList_ISectionCover_ ISectionIWeldedWithCoverPlates.CoversBottom
        {
            // CoversBottom is read twice, once for the null test and once for wrapping. If the
            // wrapped property builds a new list on each read, the list that gets wrapped is a
            // different instance from the one tested. A null list stays null, and an empty list is
            // still wrapped.
            get {
                // A null list from the wrapped object is passed on as null, not as an empty
                // wrapper, so callers must test for null before they enumerate.
                if (mISectionIWeldedWithCoverPlates.CoversBottom != null)
                    return new CIList_ISectionCover_(mISectionIWeldedWithCoverPlates.CoversBottom);
                else
                    return null; }
        }
        /// <summary>
        /// Covers of the top flange (empty, 1 or more plates). This is the translation of property "CoversTop" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        IList_ISectionCover_ ISectionIWeldedWithCoverPlates.CoversTop
        {
            // This works like CoversBottom. The wrapped property is read twice, and a fresh
            // CIList_ISectionCover_ is made on every access, so two reads never give the same
            // wrapper instance.
            get {
                // A null covers list stays null here as well, and an empty list is returned as an
                // empty wrapper.
                if (mISectionIWeldedWithCoverPlates.CoversTop != null)
                    return new CIList_ISectionCover_(mISectionIWeldedWithCoverPlates.CoversTop);
                else
                    return null; }
        }
        /// <summary>
        /// Name of the section of standard library. This is the translation of property "Name" of the interface ISection
        /// </summary>
        public string Name
        {
            get { return mISectionIWeldedWithCoverPlates.Name; }
        }
        /// <summary>
        /// Shape of the section. This is the translation of property "Shape" of the interface ISection
        /// </summary>
        EShape ISection.Shape
        {
            // This is an explicit interface implementation, so Shape is reachable only through an
            // ISection reference, not through this class type.
            get { return (WrapperSteelSections.EShape)mISectionIWeldedWithCoverPlates.Shape; }
        }
        /// <summary>
        /// Area of the cross-section. This is the translation of property "Area" of the interface ISection
        /// </summary>
        public double Area
        {
            // This setter writes the area into the wrapped section without checking it. It does
            // not recompute the other properties, so derived values such as the section moduli or
            // radii of gyration can disagree with a changed area unless they are set as well.
            get { return mISectionIWeldedWithCoverPlates.Area; }
            set { mISectionIWeldedWithCoverPlates.Area = value; }
        }
        /// <summary>
        /// Distance between the centre of gravity and the y axis (parallel to web). This is the translation of property "Rgc" of the interface ISection
        /// </summary>
        public double Rgc
        {
            get { return mISectionIWeldedWithCoverPlates.Rgc; }
            set { mISectionIWeldedWithCoverPlates.Rgc = value; }
        }
        /// <summary>
        /// Distance between the centre of gravity and the z axis (parallel to flanges). This is the translation of property "Tgc" of the interface ISection
        /// </summary>
        public double Tgc
        {
            get { return mISectionIWeldedWithCoverPlates.Tgc; }
            set { mISectionIWeldedWithCoverPlates.Tgc = value; }
        }
        /// <summary>
        /// Moment of inertia in respect to the y axis (facing center of gravity). This is the translation of property "Irr" of the interface ISection
        /// </summary>
        public double Irr
        {
            get { return mISectionIWeldedWithCoverPlates.Irr; }
            set { mISectionIWeldedWithCoverPlates.Irr = value; }
        }
        /// <summary>
        /// Moment of inertia in respect to the z axis (facing center of gravity). This is the translation of property "Itt" of the interface ISection
        /// </summary>
        public double Itt
        {
            get { return mISectionIWeldedWithCoverPlates.Itt; }
            set { mISectionIWeldedWithCoverPlates.Itt = value; }
        }
        /// <summary>
        /// Product of inertia in respect to center of gravity. This is the translation of property "Irt" of the interface ISection
        /// </summary>
        public double Irt
        {
            get { return mISectionIWeldedWithCoverPlates.Irt; }
            set { mISectionIWeldedWithCoverPlates.Irt = value; }
        }
        /// <summary>
        /// Rotation angle of principal axes in respect to the y axis [radians]. This is the translation of property "AngleP" of the interface ISection
        /// </summary>
        public double AngleP
        {
            get { return mISectionIWeldedWithCoverPlates.AngleP; }
            set { mISectionIWeldedWithCoverPlates.AngleP = value; }
        }
        /// <summary>
        /// Moment of inertia in respect to principal axis 1. This is the translation of property "IrrP" of the interface ISection
        /// </summary>
        public double IrrP
        {
            get { return mISectionIWeldedWithCoverPlates.IrrP; }
            set { mISectionIWeldedWithCoverPlates.IrrP = value; }
        }
        /// <summary>
        /// Moment of inertia in respect to principal axis 2. This is the translation of property "IttP" of the interface ISection
        /// </summary>
        public double IttP
        {
            get { return mISectionIWeldedWithCoverPlates.IttP; }
            set { mISectionIWeldedWithCoverPlates.IttP = value; }
        }
        /// <summary>
        /// Section modulus for principal axis “r”. This is the translation of property "Zrr" of the interface ISection
        /// </summary>
        public double Zrr
        {
            get { return mISectionIWeldedWithCoverPlates.Zrr; }
            set { mISectionIWeldedWithCoverPlates.Zrr = value; }
        }
        /// <summary>
        /// Section modulus for principal axis “t”. This is the translation of property "Ztt" of the interface ISection
        /// </summary>
        public double Ztt
        {
            get { return mISectionIWeldedWithCoverPlates.Ztt; }
            set { mISectionIWeldedWithCoverPlates.Ztt = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 1. This is the translation of property "ZrrP" of the interface ISection
        /// </summary>
        public double ZrrP
        {
            get { return mISectionIWeldedWithCoverPlates.ZrrP; }
            set { mISectionIWeldedWithCoverPlates.ZrrP = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 2. This is the translation of property "ZttP" of the interface ISection
        /// </summary>
        public double ZttP
        {
            get { return mISectionIWeldedWithCoverPlates.ZttP; }
            set { mISectionIWeldedWithCoverPlates.ZttP = value; }
        }
        /// <summary>
        /// Shear area in principal axis “r”. This is the translation of property "Awr" of the interface ISection
        /// </summary>
        public double Awr
        {
            get { return mISectionIWeldedWithCoverPlates.Awr; }
            set { mISectionIWeldedWithCoverPlates.Awr = value; }
        }
        /// <summary>
        /// Shear area in principal axis “t”. This is the translation of property "Awt" of the interface ISection
        /// </summary>
        public double Awt
        {
            get { return mISectionIWeldedWithCoverPlates.Awt; }
            set { mISectionIWeldedWithCoverPlates.Awt = value; }
        }
        /// <summary>
        /// Shear center in principal axis 1. This is the translation of property "RscP" of the interface ISection
        /// </summary>
        public double RscP
        {
            get { return mISectionIWeldedWithCoverPlates.RscP; }
            set { mISectionIWeldedWithCoverPlates.RscP = value; }
        }
        /// <summary>
        /// Shear center in principal axis 2. This is the translation of property "TscP" of the interface ISection
        /// </summary>
        public double TscP
        {
            get { return mISectionIWeldedWithCoverPlates.TscP; }
            set { mISectionIWeldedWithCoverPlates.TscP = value; }
        }
        /// <summary>
        /// Shear center “r”. This is the translation of property "Rsc" of the interface ISection
        /// </summary>
        public double Rsc
        {
            // Rsc, Tsc and the plastic moduli below have no setter, unlike RscP/TscP and the
            // elastic values. They can only be read through this wrapper.
            get { return mISectionIWeldedWithCoverPlates.Rsc; }
        }
        /// <summary>
        /// Shear center “t”. This is the translation of property "Tsc" of the interface ISection
        /// </summary>
        public double Tsc
        {
            get { return mISectionIWeldedWithCoverPlates.Tsc; }
        }
        /// <summary>
        /// Warping constant. This is the translation of property "Cw" of the interface ISection
        /// </summary>
        public double Cw
        {
            get { return mISectionIWeldedWithCoverPlates.Cw; }
            set { mISectionIWeldedWithCoverPlates.Cw = value; }
        }
        /// <summary>
        /// Torsion constant. This is the translation of property "J" of the interface ISection
        /// </summary>
        public double J
        {
            get { return mISectionIWeldedWithCoverPlates.J; }
            set { mISectionIWeldedWithCoverPlates.J = value; }
        }
        /// <summary>
        /// Torsional modulus. This is the translation of property "Tormod" of the interface ISection
        /// </summary>
        public double Tormod
        {
            get { return mISectionIWeldedWithCoverPlates.Tormod; }
            set { mISectionIWeldedWithCoverPlates.Tormod = value; }
        }
        /// <summary>
        /// Polar radius of gyration with respect to shear center. This is the translation of property "r0" of the interface ISection
        /// </summary>
        public double r0
        {
            get { return mISectionIWeldedWithCoverPlates.r0; }
            set { mISectionIWeldedWithCoverPlates.r0 = value; }
        }
        /// <summary>
        /// Radius of gyration in respect to principal axis 1. This is the translation of property "JrrP" of the interface ISection
        /// </summary>
        public double JrrP
        {
            get { return mISectionIWeldedWithCoverPlates.JrrP; }
            set { mISectionIWeldedWithCoverPlates.JrrP = value; }
        }
        /// <summary>
        /// Radius of gyration in respect to principal axis 2. This is the translation of property "JttP" of the interface ISection
        /// </summary>
        public double JttP
        {
            get { return mISectionIWeldedWithCoverPlates.JttP; }
            set { mISectionIWeldedWithCoverPlates.JttP = value; }
        }
        /// <summary>
        /// Positive section modulus for principal axis “r”. This is the translation of property "SrrPos" of the interface ISection
        /// </summary>
        public double SrrPos
        {
            get { return mISectionIWeldedWithCoverPlates.SrrPos; }
            set { mISectionIWeldedWithCoverPlates.SrrPos = value; }
        }
        /// <summary>
        /// Negative section modulus for principal axis “r”. This is the translation of property "SrrNeg" of the interface ISection
        /// </summary>
        public double SrrNeg
        {
            get { return mISectionIWeldedWithCoverPlates.SrrNeg; }
            set { mISectionIWeldedWithCoverPlates.SrrNeg = value; }
        }
        /// <summary>
        /// Positive section modulus for principal axis “t”. This is the translation of property "SttPos" of the interface ISection
        /// </summary>
        public double SttPos
        {
            get { return mISectionIWeldedWithCoverPlates.SttPos; }
            set { mISectionIWeldedWithCoverPlates.SttPos = value; }
        }
        /// <summary>
        /// Negative section modulus for principal axis “t”. This is the translation of property "SttNeg" of the interface ISection
        /// </summary>
        public double SttNeg
        {
            get { return mISectionIWeldedWithCoverPlates.SttNeg; }
            set { mISectionIWeldedWithCoverPlates.SttNeg = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 1 – Point[1,1]. This is the translation of property "SrrPPos" of the interface ISection
        /// </summary>
        public double SrrPPos
        {
            get { return mISectionIWeldedWithCoverPlates.SrrPPos; }
            set { mISectionIWeldedWithCoverPlates.SrrPPos = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 1 – Point[1,0]. This is the translation of property "SrrPNeg" of the interface ISection
        /// </summary>
        public double SrrPNeg
        {
            get { return mISectionIWeldedWithCoverPlates.SrrPNeg; }
            set { mISectionIWeldedWithCoverPlates.SrrPNeg = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 2 – Point[2,1]. This is the translation of property "SttPPos" of the interface ISection
        /// </summary>
        public double SttPPos
        {
            get { return mISectionIWeldedWithCoverPlates.SttPPos; }
            set { mISectionIWeldedWithCoverPlates.SttPPos = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 2 – Point[2,0]. This is the translation of property "SttPNeg" of the interface ISection
        /// </summary>
        public double SttPNeg
        {
            get { return mISectionIWeldedWithCoverPlates.SttPNeg; }
            set { mISectionIWeldedWithCoverPlates.SttPNeg = value; }
        }
        /// <summary>
        /// Plastic section modulus for principal axis 1. This is the translation of property "RrrP" of the interface ISection
        /// </summary>
        public double RrrP
        {
            get { return mISectionIWeldedWithCoverPlates.RrrP; }
        }
        /// <summary>
        /// Plastic section modulus for principal axis 2. This is the translation of property "RttP" of the interface ISection
        /// </summary>
        public double RttP
        {
            get { return mISectionIWeldedWithCoverPlates.RttP; }
        }
        /// <summary>
        /// Plastic section modulus for principal axis “r”. This is the translation of property "Rrr" of the interface ISection
        /// </summary>
        public double Rrr
        {
            get { return mISectionIWeldedWithCoverPlates.Rrr; }
        }
        /// <summary>
        /// Plastic section modulus for principal axis “t”. This is the translation of property "Rtt" of the interface ISection
        /// </summary>
        public double Rtt
        {
            get { return mISectionIWeldedWithCoverPlates.Rtt; }
        }
        /// <summary>
        /// This returns the typed wrapped object itself, not a copy, so changes made through it
        /// show up in this adapter.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public SteelSectionsLibrary.ISectionIWeldedWithCoverPlates GetInterface()
        {
            return mISectionIWeldedWithCoverPlates;
        }
        /// <summary>
        /// Add cover to the bottom flange. This is the translation of method "ISectionIWeldedWithCoverPlates.AddCoverBottom" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        ISectionCover ISectionIWeldedWithCoverPlates.AddCoverBottom(double CoverWidth, double CoverThickness)
        {
            // Each AddCover method adds to the wrapped section and then wraps the cover that comes
            // back. The wrapped object decides what happens on zero or negative sizes, and a null
            // result is passed on as null.
            SteelSectionsLibrary.ISectionCover _ret;
            // The two-argument overload passes no OffsetR, so the wrapped section places the cover
            // with its own default offset.
            _ret = mISectionIWeldedWithCoverPlates.AddCoverBottom(CoverWidth, CoverThickness);

            // A new CISectionCover is made on every call, and it wraps the cover object the
            // wrapped section returned.
            if (_ret!=null)
                return new CISectionCover(_ret);
            else
                return null;
        }
        /// <summary>
        /// Add cover to the bottom flange. This is the translation of method "ISectionIWeldedWithCoverPlates.AddCoverBottom" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        ISectionCover ISectionIWeldedWithCoverPlates.AddCoverBottom(double CoverWidth, double CoverThickness, double OffsetR)
        {
            SteelSectionsLibrary.ISectionCover _ret;
            // OffsetR goes through unchanged. Its sign convention is that of the wrapped section,
            // and this wrapper does not check it against the flange width.
            _ret = mISectionIWeldedWithCoverPlates.AddCoverBottom(CoverWidth, CoverThickness, OffsetR);

            if (_ret!=null)
                return new CISectionCover(_ret);
            else
                return null;
        }
        /// <summary>
        /// Add cover to the top flange. This is the translation of method "ISectionIWeldedWithCoverPlates.AddCoverTop" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        ISectionCover ISectionIWeldedWithCoverPlates.AddCoverTop(double CoverWidth, double CoverThickness)
        {
            SteelSectionsLibrary.ISectionCover _ret;
            // This mirrors AddCoverBottom for the top flange, with the same null and
            // default-offset behaviour.
            _ret = mISectionIWeldedWithCoverPlates.AddCoverTop(CoverWidth, CoverThickness);

            if (_ret!=null)
                return new CISectionCover(_ret);
            else
                return null;
        }
        /// <summary>
        /// Add cover to the top flange. This is the translation of method "ISectionIWeldedWithCoverPlates.AddCoverTop" of the interface ISectionIWeldedWithCoverPlates
        /// </summary>
        ISectionCover ISectionIWeldedWithCoverPlates.AddCoverTop(double CoverWidth, double CoverThickness, double OffsetR)
        {
            SteelSectionsLibrary.ISectionCover _ret;
            // This is the top-flange overload with an explicit offset, passed through unchanged.
            _ret = mISectionIWeldedWithCoverPlates.AddCoverTop(CoverWidth, CoverThickness, OffsetR);

            if (_ret!=null)
                return new CISectionCover(_ret);
            else
                return null;
        }
        /// <summary>
        /// The explicit ISection.GetInterface returns the same object as the public GetInterface,
        /// typed as the base interface.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        SteelSectionsLibrary.ISection ISection.GetInterface()
        { 
            return mISectionIWeldedWithCoverPlates;
        }
        /// <summary>
        /// This is the ITypeCast hook and gives back the wrapped object as an untyped object.
        /// Callers cast it themselves.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        { 
            return mISectionIWeldedWithCoverPlates; 
        }
    }
}
