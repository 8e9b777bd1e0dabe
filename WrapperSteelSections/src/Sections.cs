/*
 * Serves as a COM-creatable factory that builds section objects from plain dimensions. Each Create
 * method passes its arguments in the same order to the matching static method of
 * SteelSectionsLibrary.Sections. It returns null when the library returns null and otherwise wraps
 * the result in the matching C-prefixed wrapper class. The class keeps no state, so calls can come
 * in any order and each call yields a new object.
 */
using System;
using System.Runtime.InteropServices;
using SteelSectionsLibrary;

namespace WrapperSteelSections
{
    /// <summary>
    /// The fixed Guid and ProgId let COM clients create this class by CLSID or by name. AutoDual
    /// exposes a generated class interface for both early and late binding, and its layout follows
    /// the order of the public methods. Reordering or inserting methods therefore changes what
    /// early-bound clients see.
    /// </summary>
    [Guid("A4876D88-3BDA-488B-AEB6-4688B3A0E95F"), ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("WrapperSteelSections.Sections")]
    public class Sections
    {
        /// <summary>
        /// Null from the library is passed on as null rather than wrapped, because a wrapper around
        /// null would throw on every member access. COM callers need to check the result.
        /// </summary>
        public ISectionI CreateI(string Name, double D, double Bf, double Tw, double Tf, double K, double K1)
        {
            SteelSectionsLibrary.ISectionI _ISectionI = SteelSectionsLibrary.Sections.CreateI(Name,  D,  Bf,  Tw,  Tf,  K,  K1);
            if (_ISectionI == null)
                return null;
            return (new CISectionI(_ISectionI));
        }

        /// <summary>
        /// The top and bottom flange sizes are separate arguments of the same type passed by
        /// position. Swapping two of them here would silently swap the flanges in the library
        /// object.
        /// </summary>
        public ISectionBuiltUpI CreateBuiltUpI(string Name, double d, double bfTop, double bfBot, double tw, double tfTop, double tfBot)
        {
            SteelSectionsLibrary.ISectionBuiltUpI _ISectionBuiltUpI = SteelSectionsLibrary.Sections.CreateBuiltUpI( Name,  d,  bfTop,  bfBot,  tw,  tfTop,  tfBot);
            if (_ISectionBuiltUpI == null)
                return null;
            return (new CISectionBuiltUpI(_ISectionBuiltUpI));
        }

        public ISectionC CreateC(string Name, double D, double Bf, double Tw, double Tf, double K, double K1)
        {
            SteelSectionsLibrary.ISectionC _ISectionC = SteelSectionsLibrary.Sections.CreateC(Name,  D,  Bf,  Tw, Tf, K, K1);
            if (_ISectionC == null)
                return null;
            return (new CISectionC(_ISectionC));
        }

        public ISectionBuiltUpC CreateBuiltUpC(string Name, double d, double bf, double tw, double tf)
        {
            SteelSectionsLibrary.ISectionBuiltUpC _ISectionBuiltUpC = SteelSectionsLibrary.Sections.CreateBuiltUpC( Name,  d,  bf,  tw,  tf);
            if (_ISectionBuiltUpC == null)
                return null;
            return (new CISectionBuiltUpC(_ISectionBuiltUpC));
        }

        public ISectionL CreateL(string Name, double d, double b, double t, double k)
        {
            SteelSectionsLibrary.ISectionL _ISectionL =  SteelSectionsLibrary.Sections.CreateL( Name,  d,  b,  t,  k);
            if (_ISectionL == null)
                return null;
            return (new CISectionL(_ISectionL));
        }

        /// <summary>
        /// The returned CISectionT reads d, bf, tw, tf, k and k1 back from the library object built
        /// here and has no setters for them, so these arguments fix the geometry.
        /// </summary>
        public ISectionT CreateT(string Name, double d, double bf, double tw, double tf, double k, double k1)
        {
            SteelSectionsLibrary.ISectionT _ISectionT = SteelSectionsLibrary.Sections.CreateT( Name,  d,  bf,  tw,  tf,  k,  k1);
            if (_ISectionT == null)
                return null;
            return (new CISectionT(_ISectionT));
        }

        /// <summary>
        /// Here the flange thickness tf comes before the web thickness tw, unlike CreateZ and
        /// CreateBuiltUpC, and it is forwarded unchanged in that order.
        /// </summary>
        public ISectionBox CreateBoxShaped(string Name, double H, double B, double tf, double tw)
        {
            SteelSectionsLibrary.ISectionBox _ISectionBox = SteelSectionsLibrary.Sections.CreateBoxShaped( Name,  H,  B,  tf,  tw);
            if (_ISectionBox == null)
                return null;
            return (new CISectionBox(_ISectionBox));
        }

        public ISectionBuiltUpBox CreateBuiltUpBoxShaped(string Name, double H, double B, double tfTop, double tfBot, double tw)
        {
            SteelSectionsLibrary.ISectionBuiltUpBox _ISectionBuiltUpBox = SteelSectionsLibrary.Sections.CreateBuiltUpBoxShaped( Name,  H,  B,  tfTop,  tfBot,  tw);
            if (_ISectionBuiltUpBox == null)
                return null;
            return (new CISectionBuiltUpBox(_ISectionBuiltUpBox));
        }

        public ISectionCH CreateCH(string Name, double D, double t)
        {
            SteelSectionsLibrary.ISectionCH _ISectionCH = SteelSectionsLibrary.Sections.CreateCH( Name,  D,  t); 
            if (_ISectionCH == null)
                return null;
            return (new CISectionCH(_ISectionCH));
        }

        /// <summary>
        /// LegsBackToBack is converted to the library enum by number without a check. In the
        /// wrapper enum eLLBB is 0 and eSLBB is 1, so the library enum must keep those same values
        /// for the meaning to carry over. An out-of-range number passes through unchanged.
        /// </summary>
        public ISectionDoubleAngle Create2Angles(string Name, double d, double b, double t, double s, double k, ELegsBackToBack LegsBackToBack)
        {
            SteelSectionsLibrary.ISectionDoubleAngle _ISectionDoubleAngle = SteelSectionsLibrary.Sections.Create2Angles( Name,  d,  b,  t,  s,  k,  (SteelSectionsLibrary.ELegsBackToBack)LegsBackToBack);
            if (_ISectionDoubleAngle == null)
                return null;
            return (new CISectionDoubleAngle(_ISectionDoubleAngle));
        }

        public ISectionRectangularBar CreateRectangularBar(string Name, double d, double b)
        {
            SteelSectionsLibrary.ISectionRectangularBar _ISectionRectangularBar = SteelSectionsLibrary.Sections.CreateRectangularBar( Name,  d,  b);
            if (_ISectionRectangularBar == null)
                return null;
            return (new CISectionRectangularBar(_ISectionRectangularBar));
        }

        public ISectionCircularBar CreateCircularBar(string Name, double d)
        {
            SteelSectionsLibrary.ISectionCircularBar _ISectionCircularBar= SteelSectionsLibrary.Sections.CreateCircularBar( Name,  d);
            if (_ISectionCircularBar == null)
                return null;
            return (new CISectionCircularBar(_ISectionCircularBar));
        }

        /// <summary>
        /// The nine values are forwarded strictly by position, with the top/bottom pairs for depth,
        /// width, web and flange each kept in the order given here.
        /// </summary>
        public ISectionBuiltUpHaunchedI CreateBuiltUpHaunchedI(string Name, double d, double dBot, double bfTop, double bfBot, double tw, double twBot, double tfTop, double tfBot)
        {
            SteelSectionsLibrary.ISectionBuiltUpHaunchedI _ISectionBuiltUpHaunchedI = SteelSectionsLibrary.Sections.CreateBuiltUpHaunchedI( Name,  d,  dBot,  bfTop,  bfBot,  tw,  twBot,  tfTop,  tfBot);
            if (_ISectionBuiltUpHaunchedI == null)
                return null;
            return (new CISectionBuiltUpHaunchedI(_ISectionBuiltUpHaunchedI));
        }

        /// <summary>
        /// Takes only four dimensions, matching the four dimension getters that CISectionZ exposes.
        /// </summary>
        public ISectionZ CreateZ(string Name, double d, double bf, double tw, double tf)
        {
            SteelSectionsLibrary.ISectionZ _ISectionZ = SteelSectionsLibrary.Sections.CreateZ( Name,  d,  bf,  tw,  tf);
            if (_ISectionZ == null)
                return null;
            return (new CISectionZ(_ISectionZ));
        }

        /// <summary>
        /// The W-prefixed and C-prefixed groups are passed as two runs of four in one positional
        /// call, W first, in the order listed here.
        /// </summary>
        public ISectionIWithChannelCap CreateIwithChannelCap(string Name, double Wd, double Wbf, double Wtw, double Wtf, double Cd, double Cbf, double Ctw, double Ctf)
        {
            SteelSectionsLibrary.ISectionIWithChannelCap _ISectionIWithChannelCap = SteelSectionsLibrary.Sections.CreateIwithChannelCap( Name,  Wd,  Wbf,  Wtw,  Wtf,  Cd,  Cbf,  Ctw,  Ctf);
            if (_ISectionIWithChannelCap == null)
                return null;
            return (new CISectionIWithChannelCap(_ISectionIWithChannelCap));
        }

       
        /// <summary>
        /// Takes the same six dimensions as CreateT plus s, forwarded positionally in that order.
        /// </summary>
        public ISectionI2C CreateI2C(string Name, double d, double bf, double tw, double tf, double k, double k1, double s)
        {
             SteelSectionsLibrary.ISectionI2C _ISectionI2C = SteelSectionsLibrary.Sections.CreateI2C( Name,  d,  bf,  tw,  tf,  k,  k1,  s);
            if (_ISectionI2C == null)
                return null;
            return (new CISectionI2C(_ISectionI2C));
        }

        public ISectionIWithCoverPlates CreateIWithCoverPlates(string Name, double d, double bf, double tw, double tf, double b1, double t1, double b2, double t2)
        {
            SteelSectionsLibrary.ISectionIWithCoverPlates _ISectionIWithCoverPlates = SteelSectionsLibrary.Sections.CreateIWithCoverPlates( Name,  d,  bf,  tw,  tf,  b1,  t1,  b2,  t2);
            if (_ISectionIWithCoverPlates == null)
                return null;
            return (new CISectionIWithCoverPlates(_ISectionIWithCoverPlates));
        }

        /// <summary>
        /// Unlike the other builders, the bottom flange values come before the web and top flange
        /// ones here, and they are forwarded in exactly this order.
        /// </summary>
        public ISectionIWeldedWithCoverPlates CreateIWeldedWithCoverPlates(string Name, double BottomFlangeWidth, double BottomFlangeThickness, double BottomFlangeOffsetR, double WebDepth, double WebThickness, double TopFlangeWidth, double TopFlangeThickness, double TopFlangeOffsetR)
        {
            SteelSectionsLibrary.ISectionIWeldedWithCoverPlates _ISectionIWeldedWithCoverPlates = SteelSectionsLibrary.Sections.CreateIWeldedWithCoverPlates( Name,  BottomFlangeWidth,  BottomFlangeThickness,  BottomFlangeOffsetR,  WebDepth,  WebThickness,  TopFlangeWidth,  TopFlangeThickness,  TopFlangeOffsetR);
            if (_ISectionIWeldedWithCoverPlates == null)
                return null;
            return (new CISectionIWeldedWithCoverPlates(_ISectionIWeldedWithCoverPlates));
        }
    }
}
