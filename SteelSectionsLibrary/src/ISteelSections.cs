/*
 * Declares the contracts for steel cross-section objects. ISection carries a name, a shape tag and
 * a set of numeric section properties. Each shape interface extends it with that shape's
 * dimensions, which are all get-only, so geometry cannot be changed through these interfaces.
 * Built-up shapes also implement ISectionBuiltUp, a separate root that does not extend ISection,
 * so they list both. ISectionCustom describes a section built from points and segments instead of
 * fixed dimensions.
 */
using System.Collections.Generic;

namespace SteelSectionsLibrary
{
    /// <summary>
    /// Name and Shape are get-only. Every numeric member has a setter except Rsc, Tsc, RrrP, RttP,
    /// Rrr and Rtt, which callers can read but not assign.
    /// </summary>
    public interface ISection
    {
        string Name { get; }
        EShape Shape { get; }
        double Area { get; set; }
        double Rgc { get; set; }
        double Tgc { get; set; }
        double Irr { get; set; }
        double Itt { get; set; }
        double Irt { get; set; }
        double AngleP { get; set; }
        double IrrP { get; set; }
        double IttP { get; set; }
        double Zrr { get; set; }
        double Ztt { get; set; }
        double ZrrP { get; set; }
        double ZttP { get; set; }
        double Awr { get; set; }
        double Awt { get; set; }
        double RscP { get; set; }
        double TscP { get; set; }
        /// <summary>
        /// Unlike RscP and TscP above, these two have no setter.
        /// </summary>
        double Rsc { get;}
        double Tsc { get;}
        double Cw { get; set; }
        double J { get; set; }
        double Tormod { get; set; }
        double r0 { get; set; }
        double JrrP { get; set; }
        double JttP { get; set; }
        double SrrPos { get; set; }
        double SrrNeg { get; set; }
        double SttPos { get; set; }
        double SttNeg { get; set; }
        double SrrPPos { get; set; }
        double SrrPNeg { get; set; }
        double SttPPos { get; set; }
        double SttPNeg { get; set; }
        double RrrP { get; }
        double RttP { get; }
        double Rrr { get; }
        double Rtt { get; }
    }

    /// <summary>
    /// R and T are get-only, so a point cannot be moved through this interface, but its
    /// FilletRadious can be assigned.
    /// </summary>
    public interface IPoint
    {
        double R { get; }
        double T { get; }
        double FilletRadious { get; set; }
    }

    public interface ISectionCircularBar : ISection
    {
        double d { get; }
    }

    public interface ISectionRectangularBar : ISection
    {
        double d { get; }
        double b { get; }
    }

    public interface ISectionIWeldedWithCoverPlates : ISection
    {
        double BottomFlangeWidth { get; }
        double BottomFlangeThickness { get; }
        double BottomFlangeOffsetR { get; }
        double WebDepth { get; }
        double WebThickness { get; }
        double TopFlangeWidth { get; }
        double TopFlangeThickness { get; }
        double TopFlangeOffsetR { get; }
        IList<ISectionCover> CoversBottom { get; }
        IList<ISectionCover> CoversTop { get; }
        ISectionCover AddCoverBottom(double CoverWidth, double CoverThickness);
        ISectionCover AddCoverBottom(double CoverWidth, double CoverThickness, double OffsetR);
        ISectionCover AddCoverTop(double CoverWidth, double CoverThickness);
        ISectionCover AddCoverTop(double CoverWidth, double CoverThickness, double OffsetR);
    }

    public interface ISectionBox : ISection
    {
        double H { get; }
        double B { get; }
        double tf { get; }
        double tw { get; }
    }

    /// <summary>
    /// Both properties objects are get-only references, but their Ri, Rib and H have setters, so
    /// their values change through the returned object.
    /// </summary>
    public interface ISectionBuiltUp
    {
        bool SnugTightBoltedConnectors { get; set; }
        double A { get; set; }
        ISectionBuiltUpProperties BuiltUpPropertiesr { get; }
        ISectionBuiltUpProperties BuiltUpPropertiest { get; }
    }

    public interface ISectionBuiltUpBox : ISectionBuiltUp, ISection
    {
        double H { get; }
        double B { get; }
        double tfTop { get; }
        double tfBot { get; }
        double tw { get; }
    }

    public interface ISectionBuiltUpC : ISectionBuiltUp, ISection
    {
        double d { get; }
        double bf { get; }
        double tw { get; }
        double tf { get; }
    }

    /// <summary>
    /// Adds dBot and twBot to the dimensions inherited from ISectionBuiltUpI. ISectionBuiltUp and
    /// ISection already come through ISectionBuiltUpI, so listing them again leaves the contract
    /// unchanged.
    /// </summary>
    public interface ISectionBuiltUpHaunchedI : ISectionBuiltUpI, ISectionBuiltUp, ISection
    {
        double dBot { get; }
        double twBot { get; }
    }

    public interface ISectionBuiltUpI : ISectionBuiltUp, ISection
    {
        double d { get; }
        double bfTop { get; }
        double bfBot { get; }
        double tw { get; }
        double tfTop { get; }
        double tfBot { get; }
    }

    public interface ISectionBuiltUpProperties
    {
        double Ri { get; set; }
        double Rib { get; set; }
        double H { get; set; }
    }

    public interface ISectionC : ISection
    {
        double d { get; }
        double bf { get; }
        double tw { get; }
        double tf { get; }
        double k { get; }
        double k1 { get; }
    }

    public interface ISectionCH : ISection
    {
        double D { get; }
        double t { get; }
    }

    /// <summary>
    /// Type tells which ESectionType the custom outline is. The Max and Min members give the
    /// extremes of R and T, and the P-suffixed ones are a second set of the same kind. Points and
    /// Segments expose the geometry built with AddPoint and AddSegment.
    /// </summary>
    public interface ISectionCustom : ISection
    {
        ESectionType Type { get; }
        ISectionBuiltUp SectionBuiltUp { get; }
        double MaxR { get; }
        double MinR { get; }
        double MaxT { get; }
        double MinT { get; }
        double MaxRP { get; }
        double MinRP { get; }
        double MaxTP { get; }
        double MinTP { get; }
        void Clear();
        IPoint AddPoint(double R, double T);
        /// <summary>
        /// Takes two IPoint values, such as ones AddPoint returned, plus a wall thickness, and
        /// returns the created segment.
        /// </summary>
        ISectionCustomSegment AddSegment(IPoint StartPoint, IPoint EndPoint, double Thickness);
        IList<ISectionCustomSegment> Segments { get; }
        IList<IPoint> Points { get; }
        void CalculateBasicProperties();
        void CalculateProperties();
        /// <summary>
        /// StepCount is an int step count; nothing in the signature limits its range.
        /// </summary>
        void Smooth(int StepCount);
        IPoint GravityCenter { get; }
        IPoint PlasticCenter { get; }
        IPoint PrincipalPlasticCenter { get; }
    }

    /// <summary>
    /// Geometry members are get-only, while SegmentType, Closed and IsJoin can be reassigned after
    /// the segment is created.
    /// </summary>
    public interface ISectionCustomSegment
    {
        double Thickness { get; }
        double Area { get; }
        ESegmentType SegmentType { get; set; }
        bool Closed { get; set; }
        bool IsJoin { get; set; }
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }
        ESectionType SectionType { get; }
        double Length { get; }
        IPoint Delta { get; }
        IPoint MiddlePoint { get; }
        ESegmentOrientation Orientation { get; }
    }

    /// <summary>
    /// LegsBackToBack uses ELegsBackToBack, where eD and eLLBB are the same value and compare
    /// equal.
    /// </summary>
    public interface ISectionDoubleAngle : ISectionBuiltUp, ISection
    {
        double d { get; }
        double b { get; }
        double t { get; }
        double s { get; }
        double k { get; }
        ELegsBackToBack LegsBackToBack { get; }
    }

    /// <summary>
    /// Has the same six dimensions as ISectionC and ISectionT; only the interface type tells them
    /// apart.
    /// </summary>
    public interface ISectionI : ISection
    {
        double d { get; }
        double bf { get; }
        double tw { get; }
        double tf { get; }
        double k { get; }
        double k1 { get; }
    }

    /// <summary>
    /// Repeats ISectionI's dimensions and adds s, along with the built-up contract.
    /// </summary>
    public interface ISectionI2C : ISectionBuiltUp, ISection
    {
        double d { get; }
        double bf { get; }
        double tw { get; }
        double tf { get; }
        double k { get; }
        double k1 { get; }
        double s { get; }
    }

    /// <summary>
    /// Holds two sets of the same four dimensions, one prefixed W and one prefixed C.
    /// </summary>
    public interface ISectionIWithChannelCap : ISectionBuiltUp, ISection
    {
        double Wd { get; }
        double Wbf { get; }
        double Wtw { get; }
        double Wtf { get; }
        double Cd { get; }
        double Cbf { get; }
        double Ctw { get; }
        double Ctf { get; }
    }

    /// <summary>
    /// Holds exactly two fixed plates, b1/t1 and b2/t2, unlike the cover lists of
    /// ISectionIWeldedWithCoverPlates.
    /// </summary>
    public interface ISectionIWithCoverPlates : ISectionBuiltUp, ISection
    {
        double d { get; }
        double bf { get; }
        double tw { get; }
        double tf { get; }
        double b1 { get; }
        double t1 { get; }
        double b2 { get; }
        double t2 { get; }
    }

    public interface ISectionL : ISection
    {
        double d { get; }
        double b { get; }
        double t { get; }
        double k { get; }
    }

    public interface ISectionT : ISection
    {
        double d { get; }
        double bf { get; }
        double tw { get; }
        double tf { get; }
        double k { get; }
        double k1 { get; }
    }

    public interface ISectionZ : ISection
    {
        double d { get; }
        double bf { get; }
        double tw { get; }
        double tf { get; }
    }
}
