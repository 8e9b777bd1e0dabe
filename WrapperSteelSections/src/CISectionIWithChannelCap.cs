using SteelSectionsLibrary;

namespace WrapperSteelSections
{
    /// <summary>
    /// Adapter over a SteelSectionsLibrary.ISectionIWithChannelCap, kept out of COM. Every member
    /// delegates to the one wrapped object, and this class keeps no cached values.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CISectionIWithChannelCap : ITypeCast, ISectionIWithChannelCap
    {
        /// <summary>
        /// This is set only by the constructor. No member checks it for null.
        /// </summary>
        private SteelSectionsLibrary.ISectionIWithChannelCap mISectionIWithChannelCap;
        /// <summary>
        /// A null argument is not rejected here. The first property access then throws.
        /// </summary>
        public CISectionIWithChannelCap(SteelSectionsLibrary.ISectionIWithChannelCap ISectionIWithChannelCap)
        {
            mISectionIWithChannelCap = ISectionIWithChannelCap;
        }
        /// <summary>
        /// Web depth. This is the translation of property "Wd" of the interface ISectionIWithChannelCap
        /// </summary>
        public double Wd
        {
            // The dimensions of the I-beam and the channel are read-only through this wrapper.
            // Only the built-up settings and the computed properties can be written.
            get { return mISectionIWithChannelCap.Wd; }
        }
        /// <summary>
        /// Flange width of I-beam. This is the translation of property "Wbf" of the interface ISectionIWithChannelCap
        /// </summary>
        public double Wbf
        {
            get { return mISectionIWithChannelCap.Wbf; }
        }
        /// <summary>
        /// Web thickness of I-beam. This is the translation of property "Wtw" of the interface ISectionIWithChannelCap
        /// </summary>
        public double Wtw
        {
            get { return mISectionIWithChannelCap.Wtw; }
        }
        /// <summary>
        /// Flange thickness of I-beam. This is the translation of property "Wtf" of the interface ISectionIWithChannelCap
        /// </summary>
        public double Wtf
        {
            get { return mISectionIWithChannelCap.Wtf; }
        }
        /// <summary>
        /// Channel depth. This is the translation of property "Cd" of the interface ISectionIWithChannelCap
        /// </summary>
        public double Cd
        {
            get { return mISectionIWithChannelCap.Cd; }
        }
        /// <summary>
        /// Flange width of C. This is the translation of property "Cbf" of the interface ISectionIWithChannelCap
        /// </summary>
        public double Cbf
        {
            get { return mISectionIWithChannelCap.Cbf; }
        }
        /// <summary>
        /// Web thickness of C. This is the translation of property "Ctw" of the interface ISectionIWithChannelCap
        /// </summary>
        public double Ctw
        {
            get { return mISectionIWithChannelCap.Ctw; }
        }
        /// <summary>
        /// Flange thickness of C. This is the translation of property "Ctf" of the interface ISectionIWithChannelCap
        /// </summary>
        public double Ctf
        {
            get { return mISectionIWithChannelCap.Ctf; }
        }
        /// <summary>
        /// Neglect addition to section properties in case of snug-tight bolted connectors. This is the translation of property "SnugTightBoltedConnectors" of the interface ISectionBuiltUp
        /// </summary>
        public bool SnugTightBoltedConnectors
        {
            // Writing this flag only forwards it. It does not refresh properties that were read
            // earlier, so values must be read again after a change.
            get { return mISectionIWithChannelCap.SnugTightBoltedConnectors; }
            set { mISectionIWithChannelCap.SnugTightBoltedConnectors = value; }
        }
        /// <summary>
        /// Compound properties factor. This is the translation of property "A" of the interface ISectionBuiltUp
        /// </summary>
        public double A
        {
            // This is the ISectionBuiltUp factor. It is passed through unchecked, with no range
            // enforced here.
            get { return mISectionIWithChannelCap.A; }
            set { mISectionIWithChannelCap.A = value; }
        }
        /// <summary>
        /// Properties of the connectors around the x axis. This is the translation of property "BuiltUpPropertiesr" of the interface ISectionBuiltUp
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiesr
        {
            // The wrapped property is read once into a local, so the instance that is tested for
            // null is the same one that gets wrapped.
            get {
                SteelSectionsLibrary.ISectionBuiltUpProperties _ret = mISectionIWithChannelCap.BuiltUpPropertiesr;
                // A null properties object is passed on as null. Otherwise each read makes a new
                // CISectionBuiltUpProperties around the returned object.
                if (_ret!=null)
                    return new CISectionBuiltUpProperties(_ret);
                else
                    return null; }
        }
        /// <summary>
        /// Properties of the connectors around the y axis. This is the translation of property "BuiltUpPropertiest" of the interface ISectionBuiltUp
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiest
        {
            get {
                // This is the same read-once, wrap-or-null pattern as BuiltUpPropertiesr, used for
                // the other axis.
                SteelSectionsLibrary.ISectionBuiltUpProperties _ret = mISectionIWithChannelCap.BuiltUpPropertiest;
                if (_ret!=null)
                    return new CISectionBuiltUpProperties(_ret);
                else
                    return null; }
        }
        /// <summary>
        /// Name of the section of standard library. This is the translation of property "Name" of the interface ISection
        /// </summary>
        public string Name
        {
            get { return mISectionIWithChannelCap.Name; }
        }
        /// <summary>
        /// Shape of the section. This is the translation of property "Shape" of the interface ISection
        /// </summary>
        EShape ISection.Shape
        {
            // This is an explicit implementation, so Shape is reachable only through an ISection
            // reference.
            get { return (WrapperSteelSections.EShape)mISectionIWithChannelCap.Shape; }
        }
        /// <summary>
        /// Area of the cross-section. This is the translation of property "Area" of the interface ISection
        /// </summary>
        public double Area
        {
            get { return mISectionIWithChannelCap.Area; }
            // This setter only stores the area in the wrapped section. Related values such as the
            // moduli and radii are not recomputed by this class.
            set { mISectionIWithChannelCap.Area = value; }
        }
        /// <summary>
        /// Distance between the centre of gravity and the y axis (parallel to web). This is the translation of property "Rgc" of the interface ISection
        /// </summary>
        public double Rgc
        {
            get { return mISectionIWithChannelCap.Rgc; }
            set { mISectionIWithChannelCap.Rgc = value; }
        }
        /// <summary>
        /// Distance between the centre of gravity and the z axis (parallel to flanges). This is the translation of property "Tgc" of the interface ISection
        /// </summary>
        public double Tgc
        {
            get { return mISectionIWithChannelCap.Tgc; }
            set { mISectionIWithChannelCap.Tgc = value; }
        }
        /// <summary>
        /// Moment of inertia in respect to the y axis (facing center of gravity). This is the translation of property "Irr" of the interface ISection
        /// </summary>
        public double Irr
        {
            get { return mISectionIWithChannelCap.Irr; }
            set { mISectionIWithChannelCap.Irr = value; }
        }
        /// <summary>
        /// Moment of inertia in respect to the z axis (facing center of gravity). This is the translation of property "Itt" of the interface ISection
        /// </summary>
        public double Itt
        {
            get { return mISectionIWithChannelCap.Itt; }
            set { mISectionIWithChannelCap.Itt = value; }
        }
        /// <summary>
        /// Product of inertia in respect to center of gravity. This is the translation of property "Irt" of the interface ISection
        /// </summary>
        public double Irt
        {
            get { return mISectionIWithChannelCap.Irt; }
            set { mISectionIWithChannelCap.Irt = value; }
        }
        /// <summary>
        /// Rotation angle of principal axes in respect to the y axis [radians]. This is the translation of property "AngleP" of the interface ISection
        /// </summary>
        public double AngleP
        {
            get { return mISectionIWithChannelCap.AngleP; }
            set { mISectionIWithChannelCap.AngleP = value; }
        }
        /// <summary>
        /// Moment of inertia in respect to principal axis 1. This is the translation of property "IrrP" of the interface ISection
        /// </summary>
        public double IrrP
        {
            get { return mISectionIWithChannelCap.IrrP; }
            set { mISectionIWithChannelCap.IrrP = value; }
        }
        /// <summary>
        /// Moment of inertia in respect to principal axis 2. This is the translation of property "IttP" of the interface ISection
        /// </summary>
        public double IttP
        {
            get { return mISectionIWithChannelCap.IttP; }
            set { mISectionIWithChannelCap.IttP = value; }
        }
        /// <summary>
        /// Section modulus for principal axis “r”. This is the translation of property "Zrr" of the interface ISection
        /// </summary>
        public double Zrr
        {
            get { return mISectionIWithChannelCap.Zrr; }
            set { mISectionIWithChannelCap.Zrr = value; }
        }
        /// <summary>
        /// Section modulus for principal axis “t”. This is the translation of property "Ztt" of the interface ISection
        /// </summary>
        public double Ztt
        {
            get { return mISectionIWithChannelCap.Ztt; }
            set { mISectionIWithChannelCap.Ztt = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 1. This is the translation of property "ZrrP" of the interface ISection
        /// </summary>
        public double ZrrP
        {
            get { return mISectionIWithChannelCap.ZrrP; }
            set { mISectionIWithChannelCap.ZrrP = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 2. This is the translation of property "ZttP" of the interface ISection
        /// </summary>
        public double ZttP
        {
            get { return mISectionIWithChannelCap.ZttP; }
            set { mISectionIWithChannelCap.ZttP = value; }
        }
        /// <summary>
        /// Shear area in principal axis “r”. This is the translation of property "Awr" of the interface ISection
        /// </summary>
        public double Awr
        {
            get { return mISectionIWithChannelCap.Awr; }
            set { mISectionIWithChannelCap.Awr = value; }
        }
        /// <summary>
        /// Shear area in principal axis “t”. This is the translation of property "Awt" of the interface ISection
        /// </summary>
        public double Awt
        {
            get { return mISectionIWithChannelCap.Awt; }
            set { mISectionIWithChannelCap.Awt = value; }
        }
        /// <summary>
        /// Shear center in principal axis 1. This is the translation of property "RscP" of the interface ISection
        /// </summary>
        public double RscP
        {
            get { return mISectionIWithChannelCap.RscP; }
            set { mISectionIWithChannelCap.RscP = value; }
        }
        /// <summary>
        /// Shear center in principal axis 2. This is the translation of property "TscP" of the interface ISection
        /// </summary>
        public double TscP
        {
            get { return mISectionIWithChannelCap.TscP; }
            set { mISectionIWithChannelCap.TscP = value; }
        }
        /// <summary>
        /// Shear center “r”. This is the translation of property "Rsc" of the interface ISection
        /// </summary>
        public double Rsc
        {
            // Rsc, Tsc and the plastic moduli are read-only here, while RscP/TscP can also be set.
            get { return mISectionIWithChannelCap.Rsc; }
        }
        /// <summary>
        /// Shear center “t”. This is the translation of property "Tsc" of the interface ISection
        /// </summary>
        public double Tsc
        {
            get { return mISectionIWithChannelCap.Tsc; }
        }
        /// <summary>
        /// Warping constant. This is the translation of property "Cw" of the interface ISection
        /// </summary>
        public double Cw
        {
            get { return mISectionIWithChannelCap.Cw; }
            set { mISectionIWithChannelCap.Cw = value; }
        }
        /// <summary>
        /// Torsion constant. This is the translation of property "J" of the interface ISection
        /// </summary>
        public double J
        {
            get { return mISectionIWithChannelCap.J; }
            set { mISectionIWithChannelCap.J = value; }
        }
        /// <summary>
        /// Torsional modulus. This is the translation of property "Tormod" of the interface ISection
        /// </summary>
        public double Tormod
        {
            get { return mISectionIWithChannelCap.Tormod; }
            set { mISectionIWithChannelCap.Tormod = value; }
        }
        /// <summary>
        /// Polar radius of gyration with respect to shear center. This is the translation of property "r0" of the interface ISection
        /// </summary>
        public double r0
        {
            get { return mISectionIWithChannelCap.r0; }
            set { mISectionIWithChannelCap.r0 = value; }
        }
        /// <summary>
        /// Radius of gyration in respect to principal axis 1. This is the translation of property "JrrP" of the interface ISection
        /// </summary>
        public double JrrP
        {
            get { return mISectionIWithChannelCap.JrrP; }
            set { mISectionIWithChannelCap.JrrP = value; }
        }
        /// <summary>
        /// Radius of gyration in respect to principal axis 2. This is the translation of property "JttP" of the interface ISection
        /// </summary>
        public double JttP
        {
            get { return mISectionIWithChannelCap.JttP; }
            set { mISectionIWithChannelCap.JttP = value; }
        }
        /// <summary>
        /// Positive section modulus for principal axis “r”. This is the translation of property "SrrPos" of the interface ISection
        /// </summary>
        public double SrrPos
        {
            get { return mISectionIWithChannelCap.SrrPos; }
            set { mISectionIWithChannelCap.SrrPos = value; }
        }
        /// <summary>
        /// Negative section modulus for principal axis “r”. This is the translation of property "SrrNeg" of the interface ISection
        /// </summary>
        public double SrrNeg
        {
            get { return mISectionIWithChannelCap.SrrNeg; }
            set { mISectionIWithChannelCap.SrrNeg = value; }
        }
        /// <summary>
        /// Positive section modulus for principal axis “t”. This is the translation of property "SttPos" of the interface ISection
        /// </summary>
        public double SttPos
        {
            get { return mISectionIWithChannelCap.SttPos; }
            set { mISectionIWithChannelCap.SttPos = value; }
        }
        /// <summary>
        /// Negative section modulus for principal axis “t”. This is the translation of property "SttNeg" of the interface ISection
        /// </summary>
        public double SttNeg
        {
            get { return mISectionIWithChannelCap.SttNeg; }
            set { mISectionIWithChannelCap.SttNeg = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 1 – Point[1,1]. This is the translation of property "SrrPPos" of the interface ISection
        /// </summary>
        public double SrrPPos
        {
            get { return mISectionIWithChannelCap.SrrPPos; }
            set { mISectionIWithChannelCap.SrrPPos = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 1 – Point[1,0]. This is the translation of property "SrrPNeg" of the interface ISection
        /// </summary>
        public double SrrPNeg
        {
            get { return mISectionIWithChannelCap.SrrPNeg; }
            set { mISectionIWithChannelCap.SrrPNeg = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 2 – Point[2,1]. This is the translation of property "SttPPos" of the interface ISection
        /// </summary>
        public double SttPPos
        {
            get { return mISectionIWithChannelCap.SttPPos; }
            set { mISectionIWithChannelCap.SttPPos = value; }
        }
        /// <summary>
        /// Section modulus for principal axis 2 – Point[2,0]. This is the translation of property "SttPNeg" of the interface ISection
        /// </summary>
        public double SttPNeg
        {
            get { return mISectionIWithChannelCap.SttPNeg; }
            set { mISectionIWithChannelCap.SttPNeg = value; }
        }
        /// <summary>
        /// Plastic section modulus for principal axis 1. This is the translation of property "RrrP" of the interface ISection
        /// </summary>
        public double RrrP
        {
            get { return mISectionIWithChannelCap.RrrP; }
        }
        /// <summary>
        /// Plastic section modulus for principal axis 2. This is the translation of property "RttP" of the interface ISection
        /// </summary>
        public double RttP
        {
            get { return mISectionIWithChannelCap.RttP; }
        }
        /// <summary>
        /// Plastic section modulus for principal axis “r”. This is the translation of property "Rrr" of the interface ISection
        /// </summary>
        public double Rrr
        {
            get { return mISectionIWithChannelCap.Rrr; }
        }
        /// <summary>
        /// Plastic section modulus for principal axis “t”. This is the translation of property "Rtt" of the interface ISection
        /// </summary>
        public double Rtt
        {
            get { return mISectionIWithChannelCap.Rtt; }
        }
        /// <summary>
        /// This returns the typed wrapped object by reference, so changes made through it affect
        /// this adapter.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public SteelSectionsLibrary.ISectionIWithChannelCap GetInterface()
        {
            return mISectionIWithChannelCap;
        }
        /// <summary>
        /// The three GetInterface variants and GetOriginalObject all return the same single object,
        /// each typed for its own interface.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        SteelSectionsLibrary.ISectionBuiltUp ISectionBuiltUp.GetInterface()
        { 
            return mISectionIWithChannelCap;
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        SteelSectionsLibrary.ISection ISection.GetInterface()
        { 
            return mISectionIWithChannelCap;
        }
        /// <summary>
        /// This is the ITypeCast hook and returns the wrapped object untyped.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        { 
            return mISectionIWithChannelCap; 
        }
    }
}
