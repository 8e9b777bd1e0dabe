/*
 * Builds a steel cross-section from shared points joined by straight segments of given thickness,
 * and sums what each segment contributes into the section properties. AddPoint reuses any held
 * point within tolerance, and AddSegment links only points already held, so segments share point
 * objects that later code finds by reference and by position in the point list.
 * CalculateProperties runs a fixed chain in which each step reads fields set by earlier ones:
 * area, centroid, extents, inertias, principal frame, elastic and plastic moduli. It then runs
 * either a solid torsion estimate or the thin-walled chain of sectorial coordinates, shear center,
 * warping and torsion constants. Smooth turns filleted corners into extra points and segments.
 */
using System;
using System.Collections.Generic;
using MathExtensions;
using static MathExtensions.Matrixes;
using MathExtensions.Solvers;
using MathExtensions.XYZ;

namespace SteelCollection
{
    /// <summary>
    /// The inherited section values (mArea, mIrr, mJ and the rest) are written by the Calculate
    /// methods here, so after points or segments change they keep their old values until
    /// CalculateProperties or CalculateBasicProperties runs again.
    /// </summary>
    class CSteelCustomSection:CSteelSection, ISteelCustomSection
    {
        /// <summary>
        /// Position in this list is the key for sectorial ordinates: CSectorialCoordinates arrays
        /// are sized and indexed by it, so points must not be reordered between building those
        /// arrays and reading them.
        /// </summary>
        private List<CPoint> mPoints = new List<CPoint>();
        /// <summary>
        /// Segments reference points held in mPoints; their order decides which segment wins ties
        /// in the slenderness searches and which two become Previous and Next in
        /// FindPreviousAndNextSegment.
        /// </summary>
        private List<CCustomSectionSegment> mSegments = new List<CCustomSectionSegment>();
        /// <summary>
        /// Stays null unless the constructor was asked for a built-up section; BuiltUpProperties
        /// returns that null as is.
        /// </summary>
        private CSectionBuiltUpProperties mBuiltUpProperties = null;
        /// <summary>
        /// Cosine and sine of mAngleP, cached by CalculatePrincipalInertias; they build mAxis, the
        /// rotated directions of the principal plastic routines and the global placement of the
        /// shear center.
        /// </summary>
        private double mCosAngleP = 0, mSinAngleP = 0;

        /// <summary>
        /// Global extents, gathered from each segment's own extents by CalculateSectionLimits; with
        /// no segments they keep their starting ±INFINITE values.
        /// </summary>
        private double mMaxx, mMinx, mMaxy, mMiny;
        /// <summary>
        /// Extents in the principal frame, filled by CalculatePrincipalSectionLimits; the principal
        /// moduli and the principal plastic search use them as offsets from the gravity center,
        /// which is the origin of mAxis.
        /// </summary>
        private double mMaxxP, mMinxP, mMaxyP, mMinyP;
        private xyz mGravityCenter, mPlasticCenter, mPrincipalPlasticCenter, mGeometricalCenter;
        /// <summary>
        /// Set by CalculateTransformationMatrix, which has to run before principal limits,
        /// sectorial moments, Calculatejrjt and the shear-center check read it.
        /// </summary>
        private Axis mAxis;
        /// <summary>
        /// Sectorial products of inertia in mAxis, written by CalculateSectorialLinearMoments and
        /// read by CalculateShearCenter.
        /// </summary>
        private double mIwx;
        private double mIwy;
        private ESectionType mType;

        /// <summary>
        /// Type is stored as mType, which AddSegment passes to every new segment; only a true
        /// BuiltUp flag creates the built-up properties object.
        /// </summary>
        public CSteelCustomSection(string Name, bool BuiltUp, ESectionType Type)
            : base(Name, ESteelSectionShape.eCustom)
        {
            mType = Type;
            if (BuiltUp)
            {
                mBuiltUpProperties = new CSectionBuiltUpProperties();
            }
        }
        /// <summary>
        /// Removes geometry only; computed properties and the built-up object keep their values
        /// until a Calculate method runs again.
        /// </summary>
        public void Clear()
        {
            mSegments.Clear();
            mPoints.Clear();
        }
        /// <summary>
        /// Returns the existing point when one lies within zero tolerance of (R, T), so callers
        /// must keep and reuse the returned object; adding (0, 0) twice gives the same point and
        /// PointCount stays 1.
        /// </summary>
        public IPoint AddPoint(double R, double T)
        {
            CPoint NewPoint = new CPoint(R, T);
            foreach (CPoint point in mPoints)
            {
                if (MathEx.IsZero(point.XYZ.DistanceToPoint(NewPoint.XYZ)))
                {
                    return point;
                }
            }
            mPoints.Add(NewPoint);
            return NewPoint;
        }

        /// <summary>
        /// Matches by == against the held points and returns null for a point that did not come
        /// from this section, which makes AddSegment refuse it.
        /// </summary>
        public CPoint FindPointInPointsCollection(IPoint Point)
        {
            foreach (CPoint point in mPoints)
            {
                if (point == Point)
                {
                    return point;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when either point is not held here or when both ends compare equal in
        /// coordinates, so this path adds no zero-length segment.
        /// </summary>
        public ICustomSectionSegment AddSegment(IPoint StartPoint, IPoint EndPoint, double Thickness)
        {
            CPoint InternalStart = FindPointInPointsCollection(StartPoint);
            CPoint InternalEnd = FindPointInPointsCollection(EndPoint);
            if (InternalStart == null || InternalEnd == null)
            {
                return null;
            }
            if (InternalStart.XYZ == InternalEnd.XYZ)
            {
                return null;
            }
            CCustomSectionSegment NewSegment = new CCustomSectionSegment(InternalStart, InternalEnd, Thickness, mType);
            mSegments.Add(NewSegment);
            return NewSegment;
        }
        public int SegmentCount
        {
            get { return mSegments.Count; }
        }
        public ICustomSectionSegment Segments(int Index)
        {
            return mSegments[Index];
        }
        public int PointCount
        {
            get
            {
                return mPoints.Count;
            }
        }
        public IPoint Points(int Index)
        {
            return mPoints[Index];
        }

        public ESectionType Type
        {
            get
            {
                return mType;
            }

            // Changing the type affects segments added afterwards and the branch
            // CalculateProperties takes; segments already created keep the type they were given.
            set
            {
                mType = value;
            }
        }

        public ISectionBuiltUpProperties BuiltUpProperties
        {
            get
            {
                return mBuiltUpProperties;
            }
        }

        /// <summary>
        /// The order is required: the gravity center divides by the area, the geometrical center
        /// needs the limits, the moduli need inertias and limits, mAxis needs the principal angle,
        /// principal limits need mAxis, and each plastic modulus needs its plastic center. With no
        /// segments the area is zero and the divisions that follow give non-finite values.
        /// </summary>
        public void CalculateBasicProperties()
        {
            CalculateArea();
            CalculateGravityCenter();
            CalculateSectionLimits();
            CalculateGeometricalCenter();
            CalculateDistancesToGravityCenterFromGeometricalCenter();
            CalculateInertias();
            CalculateSectionModulus();
            CalculatePrincipalInertias();
            CalculateTransformationMatrix();
            CalculatePrincipalSectionLimits();
            CalculatePrincipalSectionModulus();
            CalculatePlasticCenter();
            CalculatePlasticModulus();
            CalculatePrincipalPlasticCenter();
            CalculatePrincipalPlasticModulus();
        }

        /// <summary>
        /// Both branches read principal inertias, mAxis and area, so the basic chain runs first.
        /// The solid branch computes the polar radius before CalculateSolidJandTormod, which
        /// divides by it. The thin-walled branch sets the shear center before the warping constant,
        /// its correction, Calculatejrjt and the polar radius read it.
        /// </summary>
        public void CalculateProperties()
        {
            CalculateBasicProperties();
            if (mType == ESectionType.eSolid)
            {
                CalculatePolarRadiousOfGyration();
                CalculateSolidJandTormod();
            }
            else
            {
                CalculateSectorialLinearMoments();
                CalculateShearCenter();
                CalculateWarpingConstant();
                CorrectDueToSecondaryWarping();
                CalculateThinWalledJandTormod();
                Calculatejrjt();
                CalculatePolarRadiousOfGyration();
                CalculateAwrandAwt();
            }
        }
        /// <summary>
        /// These getters expose the global x (R) and y (T) extents; they read 0 until
        /// CalculateBasicProperties has run.
        /// </summary>
        public double MaxR
        {
            get
            {
                return mMaxx;
            }
        }

        public double MinR
        {
            get
            {
                return mMinx;
            }
        }
        public double MaxT
        {
            get
            {
                return mMaxy;
            }
        }
        public double MinT
        {
            get
            {
                return mMiny;
            }
        }
        /// <summary>
        /// The P extents are measured along the principal directions from the gravity center, not
        /// from the global origin.
        /// </summary>
        public double MaxRP
        {
            get
            {
                return mMaxxP;
            }
        }
        public double MinRP
        {
            get
            {
                return mMinxP;
            }
        }
        public double MaxTP
        {
            get
            {
                return mMaxyP;
            }
        }
        public double MinTP
        {
            get
            {
                return mMinyP;
            }
        }
        /// <summary>
        /// Reports the largest Slenderness and that segment's rigidity. The strict comparison keeps
        /// the first of equal values, and with no segments it returns -INFINITE and eRigid0.
        /// </summary>
        public void CriticSlenderSegment(out double Slenderness, out ERigid Rigid)
        {
            Slenderness = -MathEx.INFINITE;
            Rigid = ERigid.eRigid0;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                if (Segment.Slenderness > Slenderness)
                {
                    Slenderness = Segment.Slenderness;
                    Rigid = Segment.Rigid;
                }
            }
        }
        #region CalculateBasicProperties
        /// <summary>
        /// CalculateGravityCenter divides by this sum, so it must run first.
        /// </summary>
        private void CalculateArea()
        {
            double Area = 0;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                Area += Segment.Area;
            }
            mArea = Area;
        }
        private void CalculateSectionLimits()
        {
            mMaxx = -MathEx.INFINITE;
            mMinx = MathEx.INFINITE;
            mMaxy = -MathEx.INFINITE;
            mMiny = MathEx.INFINITE;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                mMaxx = Math.Max(mMaxx, Segment.MaxR);
                mMinx = Math.Min(mMinx, Segment.MinR);
                mMaxy = Math.Max(mMaxy, Segment.MaxT);
                mMiny = Math.Min(mMiny, Segment.MinT);
            }
        }
        /// <summary>
        /// Each segment is rebuilt from its end points mapped through mAxis, so the segment's own
        /// extent code gives the bounds in the principal frame.
        /// </summary>
        private void CalculatePrincipalSectionLimits()
        {
            mMaxxP = -MathEx.INFINITE;
            mMinxP = MathEx.INFINITE;
            mMaxyP = -MathEx.INFINITE;
            mMinyP = MathEx.INFINITE;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                // The temporary points and segment never enter mPoints or mSegments; they only
                // carry the mapped coordinates into the extent properties.
                CPoint SP = new CPoint(0, 0);
                SP.XYZ = mAxis.ToLocal(Segment.StartPoint.XYZ);
                CPoint EP = new CPoint(0, 0);
                EP.XYZ = mAxis.ToLocal(Segment.EndPoint.XYZ);
                CCustomSectionSegment CSElement = new CCustomSectionSegment(SP, EP, Segment.Thickness, Segment.SectionType);
                mMaxxP = Math.Max(mMaxxP, CSElement.MaxR);
                mMinxP = Math.Min(mMinxP, CSElement.MinR);
                mMaxyP = Math.Max(mMaxyP, CSElement.MaxT);
                mMinyP = Math.Min(mMinyP, CSElement.MinT); 
            }
        }
        /// <summary>
        /// Area-weighted mean of segment centroids: areas 2 and 6 with centroid x of 0 and 4 give
        /// (0·2 + 4·6)/8 = 3.
        /// </summary>
        private void CalculateGravityCenter()
        {
            double x = 0, y = 0;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                x += Segment.GravityCenter.x * Segment.Area;
                y += Segment.GravityCenter.y * Segment.Area;
            }
            mGravityCenter = new xyz(x / mArea, y / mArea);
        }
        private void CalculateGeometricalCenter()
        {
            mGeometricalCenter = new xyz((mMaxx + mMinx) / 2, (mMaxy + mMiny) / 2);
        }

        /// <summary>
        /// Segment inertias are taken about an Axis built on the gravity center and the totals are
        /// summed directly.
        /// </summary>
        private void CalculateInertias()
        {
            mIrr = 0;
            mItt = 0;
            mIrt = 0;
            Axis Axis = new Axis(mGravityCenter);
            double Irri, Itti, Irti;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                Segment.CalculateInertias(Axis, out Irri, out Itti, out Irti);
                mIrr += Irri;
                mItt += Itti;
                mIrt += Irti;
            }
            // Rounding noise in the product of inertia is cleared to exactly 0 before the
            // principal angle is taken from it.
            if (MathEx.IsZero(mIrt))
            {
                mIrt = 0;
            }
        }
        /// <summary>
        /// Funcion para comprobar que los momentos de inercia calculados respecto
        /// a estos ejes coinciden con los principales.
        /// </summary>
        private void Test()
        {
            double IX = 0, IY = 0, IXY = 0;
            double Irri, Itti, Irti;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                Segment.CalculateInertias(mAxis, out Irri, out Itti, out Irti);
                IX += Irri;
                IY += Itti;
                IXY += Irti;
            }
        }

        /// <summary>
        /// Mohr's circle: the principal values are the mean of Irr and Itt plus and minus Root, so
        /// mIrrP is never less than mIttP. For Irr = Itt = 4 and Irt = 3, Root = 3, giving 7 and 1,
        /// and the angle is -atan2(6, 0)/2 = -π/4.
        /// </summary>
        private void CalculatePrincipalInertias()
        {
            double Root = Math.Sqrt(Math.Pow((mIrr - mItt) / 2, 2) + mIrt * mIrt);
            mIrrP = (mIrr + mItt) / 2 + Root;
            mIttP = (mIrr + mItt) / 2 - Root;
            // When both the difference of inertias and the product are negligible relative to the
            // minor value, the angle is set to 0. For Irr = Itt = 4 and Irt = 0 both principal
            // values are 4 and the frame stays global.
            if ((MathEx.IsZero((mIrr - mItt) / mIttP)) && (MathEx.IsZero(mIrt / mIttP)))
            {
                mAngleP = 0;
            }
            else
            {
                // For Irr = 3, Itt = 5 and Irt = 0 the angle is -atan2(0, -2)/2 = -π/2, a quarter
                // turn, with mIrrP = 5 and mIttP = 3.
                mAngleP = - Math.Atan2(2 * mIrt, mIrr - mItt) / 2;
            }
            mCosAngleP = Math.Cos(mAngleP);
            mSinAngleP = Math.Sin(mAngleP);
        }

        /// <summary>
        /// First axis at the principal angle, second at right angles to it, origin at the gravity
        /// center; every principal-frame value depends on this frame.
        /// </summary>
        private void CalculateTransformationMatrix()
        {
            mAxis = new Axis
                (
                new xyz(mCosAngleP, mSinAngleP),
                new xyz(-mSinAngleP, mCosAngleP),
                xyz.UNITARY_Z,
                mGravityCenter
                );
        }
        /// <summary>
        /// Adds onto Area rather than replacing it, so callers zero it first. Each segment's
        /// CalculatePositiveArea gets the axis through Center with direction (CosAngle, SinAngle).
        /// </summary>
        private void AccumulatedPositiveArea(double CosAngle, double SinAngle, xyz Center, ref double Area)
        {
            Axis TravelAxis = new Axis
                (
                new xyz(CosAngle, SinAngle),
                new xyz(-SinAngle, CosAngle),
                xyz.UNITARY_Z,
                Center
                );
            double PosArea;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                Segment.CalculatePositiveArea(TravelAxis, out PosArea);
                Area += PosArea;
            }
        }

        /// <summary>
        /// Places a vertical line (direction (0, 1)) X from the gravity center and returns what the
        /// segments report for it minus what they report for its reverse. CalculatePlasticCenter
        /// looks for the X where this is zero.
        /// </summary>
        private double PlasticDifferentialAreaAlongX(double X)
        {
            xyz TravelCenter = new xyz(mGravityCenter.x + X, mGravityCenter.y);
            double TraveledPositiveArea = 0;
            AccumulatedPositiveArea(0, 1, TravelCenter, ref TraveledPositiveArea);
            double TraveledNegativeArea = 0;
            AccumulatedPositiveArea(0, -1, TravelCenter, ref TraveledNegativeArea);
            return TraveledPositiveArea - TraveledNegativeArea;
        }

        /// <summary>
        /// The horizontal counterpart: direction (1, 0), moved Y from the gravity center.
        /// </summary>
        private double PlasticDifferentialAreaAlongY(double Y)
        {
            xyz TravelCenter = new xyz(mGravityCenter.x, mGravityCenter.y + Y);
            double TraveledPositiveArea = 0;
            AccumulatedPositiveArea(1, 0, TravelCenter, ref TraveledPositiveArea);
            double TraveledNegativeArea = 0;
            AccumulatedPositiveArea(-1, 0, TravelCenter, ref TraveledNegativeArea);
            return TraveledPositiveArea - TraveledNegativeArea;
        }

        /// <summary>
        /// The line runs along the second principal direction (-sin, cos) and is moved X along the
        /// first; the offset (X, 0) goes through mAxis.ToGlobal and is added to the gravity center.
        /// </summary>
        private double PlasticDifferentialAreaAlongPrincipalX(double X)
        {
            xyz TravelCenter = mAxis.ToGlobal(new xyz(X, 0), false) + mGravityCenter;
            double TraveledPositiveArea = 0;
            AccumulatedPositiveArea(-mSinAngleP, +mCosAngleP, TravelCenter, ref TraveledPositiveArea);
            double TraveledNegativeArea = 0;
            AccumulatedPositiveArea(+mSinAngleP, -mCosAngleP, TravelCenter, ref TraveledNegativeArea);
            return TraveledPositiveArea - TraveledNegativeArea;
        }

        /// <summary>
        /// The same along the first principal direction, moved Y along the second.
        /// </summary>
        private double PlasticDifferentialAreaAlongPrincipalY(double Y)
        {
            xyz TravelCenter = mAxis.ToGlobal(new xyz(0, Y), false) + mGravityCenter;
            double TraveledPositiveArea = 0;
            AccumulatedPositiveArea(mCosAngleP, mSinAngleP, TravelCenter, ref TraveledPositiveArea);
            double TraveledNegativeArea = 0;
            AccumulatedPositiveArea(-mCosAngleP, -mSinAngleP, TravelCenter, ref TraveledNegativeArea);
            return TraveledPositiveArea - TraveledNegativeArea;
        }
        /// <summary>
        /// The y offset is searched first over the global height, measured from the gravity center,
        /// and then the x offset over the width. Root gets the lower bound, the width, 0.00001 and
        /// 100. A failed search leaves that offset at 0, so the plastic center falls back to the
        /// gravity center coordinate.
        /// </summary>
        private void CalculatePlasticCenter()
        {
            CBisections Eq = new CBisections() { onGetFunctionY = PlasticDifferentialAreaAlongY };
            double Max = mMaxy - mGravityCenter.y, Min = mMiny - mGravityCenter.y;
            double y = 0;
            if(!Eq.Root(Min, Max - Min, 0.00001, 100, out y))
            {
                y = 0;
            }

            Eq.onGetFunctionY = PlasticDifferentialAreaAlongX;
            Max = mMaxx - mGravityCenter.x;
            Min = mMinx - mGravityCenter.x;
            double x = 0;
            if (!Eq.Root(Min, Max - Min, 0.00001, 100, out x))
            {
                x = 0;
            }

            mPlasticCenter = new xyz(mGravityCenter.x + x, mGravityCenter.y + y);
        }
        /// <summary>
        /// The principal extents are used as bounds without subtracting anything, since they
        /// already are offsets from the gravity center. The found (X, Y) is turned back with mAxis
        /// and shifted by the gravity center.
        /// </summary>
        private void CalculatePrincipalPlasticCenter()
        {
            CBisections Eq = new CBisections() { onGetFunctionY = PlasticDifferentialAreaAlongPrincipalY };
            Eq.MaxX = mMaxyP;
            Eq.MinX = mMinyP;
            double Y = 0;
            if(!Eq.Root(mMinyP, mMaxyP - mMinyP, 0.00001, 100, out Y))
            {
                Y = 0;
            }

            Eq.onGetFunctionY = PlasticDifferentialAreaAlongPrincipalX;
            Eq.MaxX = mMaxxP;
            Eq.MinX = mMinxP;
            double X = 0;
            if (!Eq.Root(mMinxP, mMaxxP - mMinxP, 0.00001, 100, out X))
            {
                X = 0;
            }

            mPrincipalPlasticCenter = mAxis.ToGlobal(new xyz(X, Y), false) + mGravityCenter;
        }
        /// <summary>
        /// Adds each segment's contribution for the axis through Center with direction (CosAngle,
        /// SinAngle); callers pass a direction and its reverse into the same sum.
        /// </summary>
        private void AccumulatePlasticModulus(double CosAngle, double SinAngle, xyz Center, ref double ZP)
        {
            Axis Axis = new Axis
                (
                new xyz(CosAngle, SinAngle, 0),
                new xyz(-SinAngle, CosAngle, 0),
                xyz.UNITARY_Z,
                Center
                );
            double PartZP;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                Segment.CalculatePlasticModulus(Axis, out PartZP);
                ZP += PartZP;
            }
        }
        /// <summary>
        /// Zrr uses horizontal lines through the plastic center and Ztt vertical ones. Each total
        /// combines both directions of the same line.
        /// </summary>
        private void CalculatePlasticModulus()
        {
            mZrr = 0;
            AccumulatePlasticModulus(1, 0, mPlasticCenter, ref mZrr);
            AccumulatePlasticModulus(-1, 0, mPlasticCenter, ref mZrr);
            mZtt = 0;
            AccumulatePlasticModulus(0, 1, mPlasticCenter, ref mZtt);
            AccumulatePlasticModulus(0, -1, mPlasticCenter, ref mZtt);
        }
        /// <summary>
        /// The principal version: ZrrP uses the first principal direction and ZttP the second, both
        /// through the principal plastic center.
        /// </summary>
        private void CalculatePrincipalPlasticModulus()
        {
            mZrrP = 0;
            AccumulatePlasticModulus(mCosAngleP, mSinAngleP, mPrincipalPlasticCenter, ref mZrrP);
            AccumulatePlasticModulus(-mCosAngleP, -mSinAngleP, mPrincipalPlasticCenter, ref mZrrP);
            mZttP = 0;
            AccumulatePlasticModulus(-mSinAngleP, +mCosAngleP, mPrincipalPlasticCenter, ref mZttP);
            AccumulatePlasticModulus(mSinAngleP, -mCosAngleP, mPrincipalPlasticCenter, ref mZttP);
        }
        #endregion

        /// <summary>
        /// A positive mRgc puts the gravity center right of the extents' midpoint; extents 0 to 10
        /// with centroid x = 4 give -1.
        /// </summary>
        private void CalculateDistancesToGravityCenterFromGeometricalCenter()
        {
            mRgc = mGravityCenter.x - mGeometricalCenter.x;
            mTgc = mGravityCenter.y - mGeometricalCenter.y;
        }
        /// <summary>
        /// Sums, halves, divides by the principal inertia and subtracts a shear-center coordinate.
        /// mRscP and mTscP must therefore be set first, which CalculateProperties does through
        /// CalculateShearCenter.
        /// </summary>
        private void Calculatejrjt()
        {
            double Sum1 = 0, Sum2 = 0;
            double Part1, Part2;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                Segment.Calculatejrjt(mAxis, out Part1, out Part2);
                Sum1 += Part1;
                Sum2 += Part2;
            }
            mJrrP = Sum1 / 2 / mIrrP - mTscP;
            mJttP = Sum2 / 2 / mIttP - mRscP;
        }

        /// <summary>
        /// r0 = sqrt((IrrP + IttP)/A + Rsc² + Tsc²); IrrP = 8, IttP = 2, A = 1 and a shear center
        /// at (1, 0) give √11.
        /// </summary>
        private void CalculatePolarRadiousOfGyration()
        {
            mr0 = Math.Sqrt(mIrrP / mArea + mRscP * mRscP + mIttP / mArea + mTscP * mTscP);
        }
        /// <summary>
        /// Inertia over the distance from the gravity center to each extreme. Irr = 100, y from -3
        /// to 5 and centroid y = 1 give 100/4 = 25 for both top and bottom.
        /// </summary>
        public void CalculateSectionModulus()
        {
            mSrrPos = mIrr / (mMaxy - mGravityCenter.y);
            mSrrNeg = mIrr / (mGravityCenter.y - mMiny);
            mSttPos = mItt / (mMaxx - mGravityCenter.x);
            mSttNeg = mItt / (mGravityCenter.x - mMinx);
        }
        /// <summary>
        /// The principal limits already are offsets from the gravity center, so they divide
        /// directly; the minima are negated to give positive distances.
        /// </summary>
        public void CalculatePrincipalSectionModulus()
        {
            mSrrPPos = mIrrP / mMaxyP;
            mSrrPNeg = mIrrP / -mMinyP;
            mSttPPos = mIttP / mMaxxP;
            mSttPNeg = mIttP / -mMinxP;
        }

        /// <summary>
        /// Solves sectorial ordinates about mAxis, then integrates them against principal
        /// coordinates over each segment.
        /// </summary>
        private void CalculateSectorialLinearMoments()
        {
            CSectorialCoordinates Sc = new CSectorialCoordinates(mPoints, mSegments);
            Sc.Calculate(mAxis);
            mIwx = 0;
            mIwy = 0;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                // Sc is indexed by position in mPoints, so IndexOf maps each segment end to its
                // ordinate.
                double wi = Sc[mPoints.IndexOf(Segment.StartPoint)];
                double wj = Sc[mPoints.IndexOf(Segment.EndPoint)];

                xyz Pi = mAxis.ToLocal(Segment.StartPoint.XYZ);
                xyz Pj = mAxis.ToLocal(Segment.EndPoint.XYZ);

                double TI = Segment.Thickness;
                double L = Segment.Length;
                // The exact integral of a product of two linearly varying quantities. For wi = wj
                // = 1, yi = yj = 2, t = 1 and L = 3 the terms give 4 + 2 = 6, equal to w·y·t·L.
                mIwx += 1.0 / 3 * (wi * Pi.y + wj * Pj.y) * TI * L +
                        1.0 / 6 * (wi * Pj.y + wj * Pi.y) * TI * L;
                mIwy += 1.0 / 3 * (wi * Pi.x + wj * Pj.x) * TI * L +
                        1.0 / 6 * (wi * Pj.x + wj * Pi.x) * TI * L;
            }
        }

        /// <summary>
        /// Coordinates in the principal frame: Rsc = Iwx/IrrP along the first axis and Tsc =
        /// -Iwy/IttP along the second.
        /// </summary>
        private void CalculateShearCenter()
        {
            mRscP = mIwx/mIrrP;
            mTscP = -mIwy / mIttP;
        }

        /// <summary>
        /// Ordinates are recomputed about the shear center and shifted to zero area-weighted mean,
        /// then their squares are integrated.
        /// </summary>
        private void CalculateWarpingConstant()
        {
            mCw = 0;
            // Turns the principal shear-center coordinates into global ones by rotating through
            // the principal angle and adding the gravity center; with angle 0 and shear center (2,
            // 0) the origin is the gravity center plus (2, 0).
            Axis TwisterCenter = new Axis
                (new xyz
                    (
                    mGravityCenter.x + mRscP * mCosAngleP - mTscP * mSinAngleP,
                    mGravityCenter.y + mRscP * mSinAngleP + mTscP * mCosAngleP
                    )
                );
            CSectorialCoordinates wSc = new CSectorialCoordinates(mPoints, mSegments);
            wSc.Calculate(TwisterCenter);

            double AccumulateWSubSAreaT = 0;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                double w1 = wSc[mPoints.IndexOf(Segment.StartPoint)];
                double w2 = wSc[mPoints.IndexOf(Segment.EndPoint)];
                double ti = Segment.Thickness;
                double L = Segment.Length;
                AccumulateWSubSAreaT += (w1 + w2) * ti * L;
            }
            // Each segment's mean ordinate is (w1 + w2)/2, so dividing the sum by 2A gives the
            // area-weighted mean.
            AccumulateWSubSAreaT /= 2 * mArea;

            double[] NormalizedwSc = new double[mPoints.Count];
            for (int i = 0; i < mPoints.Count; i++)
            {
                NormalizedwSc[i] = wSc[i] - AccumulateWSubSAreaT;
            }

            foreach (CCustomSectionSegment Segment in mSegments)
            {
                double wi = NormalizedwSc[mPoints.IndexOf(Segment.StartPoint)];
                double wj = NormalizedwSc[mPoints.IndexOf(Segment.EndPoint)];
                double ti = Segment.Thickness;
                double L = Segment.Length;
                // The exact integral of w² for linear w: wi = 1, wj = -1, t = 1 and L = 3 give (1
                // - 1 + 1)/3·3 = 1.
                mCw += 1.0 / 3 * (wi * wi + wi * wj + wj * wj) * ti * L;
            }
        }
        /// <summary>
        /// True when every segment's line passes within 0.2 of its thickness of the shear center,
        /// measured in mAxis; at thickness 10 a distance of up to 2 still counts. With no segments
        /// it returns true.
        /// </summary>
        bool AllSegmentsPassTroughtShearCenter()
        {
            xyz SC = new xyz(mRscP, mTscP);
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                xyz Si = mAxis.ToLocal(Segment.StartPoint.XYZ);
                xyz Sj = mAxis.ToLocal(Segment.EndPoint.XYZ);
                if (SC.DistanceToLine(Si, Sj) > 0.2 * Segment.Thickness)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// When all segments meet at the shear center, the warping constant is raised to at least
        /// the sum of t³·L³/36. One segment with t = 10 and L = 100 adds 10⁹/36 ≈ 2.78·10⁷.
        /// </summary>
        private void CorrectDueToSecondaryWarping()
        {
            if (AllSegmentsPassTroughtShearCenter())
            {
                double CWShearCenter = 0;
                foreach(CCustomSectionSegment Segment in mSegments)
                {
                    CWShearCenter += 
                        Math.Pow(Segment.Thickness, 3) * Math.Pow(Segment.Length, 3) / 36;
                }
                mCw = Math.Max(mCw, CWShearCenter);
            }
        }
        /// <summary>
        /// The search starts from 0, so only positive slenderness can be picked and null comes back
        /// when no segment has it; the first of equal values wins.
        /// </summary>
        CCustomSectionSegment GetSlendererSegment()
        {
            double MaximumSlenderness = 0;
            CCustomSectionSegment Slenderer = null;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                if (Segment.Slenderness > MaximumSlenderness)
                {
                    MaximumSlenderness = Segment.Slenderness;
                    Slenderer = Segment;
                }
            }
            return Slenderer;
        }
        /// <summary>
        /// Prefers the most slender non-join segment at the given location and falls back to the
        /// most slender segment overall when none matches.
        /// </summary>
        CCustomSectionSegment GetSlendererSegment(ESectionSegment SectionSegment)
        {
            double MaximumSlenderness = 0;
            CCustomSectionSegment Slenderer = null;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                if (Segment.SegmentLocation == SectionSegment && 
                    !Segment.IsJoin && Segment.Slenderness>MaximumSlenderness)
                {
                    MaximumSlenderness = Segment.Slenderness;
                    Slenderer = Segment;
                }
            }
            if (Slenderer != null)
            {
                return Slenderer;
            }
            return GetSlendererSegment();
        }
        /// <summary>
        /// These three read the segment GetSlendererSegment picks, so they need at least one
        /// segment with positive slenderness.
        /// </summary>
        public override double GetSegmentLength(ESectionSegment Segment)
        {
            return GetSlendererSegment(Segment).Length;
        }
        public override double GetSegmentThickness(ESectionSegment Segment)
        {
            return GetSlendererSegment(Segment).Thickness;
        }
        public override ERigid GetSegmentRigidity(ESectionSegment Segment)
        {
            return GetSlendererSegment(Segment).Rigid;
        }

        /// <summary>
        /// Open segments add L·t³/3 each. The closed segments are treated as one cell whose
        /// enclosed area and Σ L/t give the Bredt term 4A²/Σ(L/t). A 100 × 100 square cell 10 thick
        /// gives A = 10000 and Σ L/t = 40, so J = 10⁷ and mTormod = 1/(2·10000·10) = 5·10⁻⁶.
        /// </summary>
        private void CalculateThinWalledJandTormod()
        {
            mJ = 0;
            double EnclosedArea = 0;
            double LengthOverThickness = 0;
            double MaximumThicknessOfOpenSegments = -MathEx.INFINITE;
            double MinimumThicknessOfCloseSegments = MathEx.INFINITE;
            // The triangles are taken about the mean of the closed segments' midpoints, which lies
            // inside a convex cell wherever the cell is and whichever way its sides run.
            xyz MidpointSum = new xyz(0, 0);
            int ClosedSegmentCount = 0;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                if (Segment.Closed)
                {
                    MidpointSum = MidpointSum + Segment.GravityCenter;
                    ClosedSegmentCount++;
                }
            }
            xyz CellCentre = MidpointSum / ClosedSegmentCount;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                if (Segment.Closed)
                {
                    xyz Side = Segment.EndPoint.XYZ - Segment.StartPoint.XYZ;
                    xyz Start = Segment.StartPoint.XYZ - CellCentre;
                    // Distance from the cell centre to the line of the side; half of it times the
                    // side length is the area of the triangle the side forms with the centre, and
                    // these areas are summed as the enclosed area.
                    double d = (Start.x * Side.y - Start.y * Side.x) / Side.Length();
                    // For the square cell's bottom side from (0, 0) to (100, 0) with the centre at
                    // (50, 50), d = 50 and the triangle is 2500; four sides give 10000. Abs
                    // removes the sign set by the side's direction.
                    EnclosedArea += Math.Abs(d * Side.Length() / 2);
                    LengthOverThickness += Segment.Length / Segment.Thickness;
                    MinimumThicknessOfCloseSegments = Math.Min
                        (MinimumThicknessOfCloseSegments, Segment.Thickness);
                }
                else
                {
                    MaximumThicknessOfOpenSegments = Math.Max(MaximumThicknessOfOpenSegments, Segment.Thickness);
                    mJ += 1.0 / 3 * Segment.Length * Math.Pow(Segment.Thickness, 3);
                }
            }
            mTormod = 0;
            if (LengthOverThickness > MathEx.ZERO)
            {
                // The cell term is added only when closed segments exist, and the cell's mTormod
                // also needs a nonzero enclosed area.
                mJ += 4 * EnclosedArea * EnclosedArea / LengthOverThickness;
                if (EnclosedArea > MathEx.ZERO)
                {
                    mTormod = 1 / (2 * EnclosedArea * MinimumThicknessOfCloseSegments);
                }
            }
            // With no open segments the maximum thickness stays at -INFINITE, so the ratio is
            // negative and the cell value stands; otherwise the larger of the two wins.
            mTormod = Math.Max(mTormod, MaximumThicknessOfOpenSegments / mJ);
        }
        /// <summary>
        /// Q is the shorter side over the longer, in (0, 1]. A square gives 1/3 - 0.21·11/12 ≈
        /// 0.141, and zero height gives 0.
        /// </summary>
        double Alpha(double Width, double Height)
        {
            if (Height > MathEx.ZERO)
            {
                double Q = Width / Height;
                if (Q > 1)
                {
                    Q = 1 / Q;
                }
                return 1.0 / 3 - 0.21 * Q * (1 - Math.Pow(Q, 4) / 12);
            }
            return 0;
        }

        /// <summary>
        /// A rectangle torsion estimate scaled by the fill ratio A/(W·H) raised to 1.45, written as
        /// exp(1.45·ln). A full 20 × 10 rectangle has ratio 1 and Alpha ≈ 0.229, so J ≈
        /// 0.229·20·1000 ≈ 4578.
        /// </summary>
        private void CalculateSolidJandTormod()
        {
            double Width = mMaxx - mMinx;
            double Height = mMaxy - mMiny;
            mJ = Math.Exp(1.45 * Math.Log(mArea / (Width * Height))) * Alpha(Width, Height) *
                Math.Max(Width, Height) * Math.Pow(Math.Min(Width, Height), 3);
            // Reads mr0, so CalculatePolarRadiousOfGyration must have run before.
            mTormod = 1 / mArea / mr0;
        }

        /// <summary>
        /// mAwt weights thickness by vertical projection and mAwr by horizontal projection; a
        /// vertical web 100 long and 6 thick adds 600 to mAwt and nothing to mAwr.
        /// </summary>
        private void CalculateAwrandAwt()
        {
            mAwr = 0;
            mAwt = 0;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                mAwt += Math.Abs(Segment.EndPoint.XYZ.y - Segment.StartPoint.XYZ.y) * Segment.Thickness;
                mAwr += Math.Abs(Segment.EndPoint.XYZ.x - Segment.StartPoint.XYZ.x) * Segment.Thickness;
            }
        }
        public override double GetClearDistanceBetweenFlanges()
        {
            if (mSegments.Count == 0)
            {
                return 0;
            }
            // The lowest upper face and the highest lower face give the clear gap between the
            // innermost faces.
            double LowestUpperFace = MathEx.INFINITE, HighestLowerFace = -MathEx.INFINITE;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                LowestUpperFace = Math.Min(LowestUpperFace, Segment.GravityCenter.y + 0.5 * Segment.Thickness);
                HighestLowerFace = Math.Max(HighestLowerFace, Segment.GravityCenter.y - 0.5 * Segment.Thickness);
            }
            // With flanges centred at y = 0 and y = 100, both 10 thick, and a web centred at y =
            // 50, the lowest upper face is 5 and the highest lower face 95, so 90 is returned.
            return HighestLowerFace - LowestUpperFace;
        }
        /// <summary>
        /// The flange example above gives 100 - 0 = 100.
        /// </summary>
        public override double GetDistanceBetweenFlangeCentroids()
        {
            if (mSegments.Count == 0)
            {
                return 0;
            }
            double Lowest = MathEx.INFINITE, Highest = -MathEx.INFINITE;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                Lowest = Math.Min(Lowest, Segment.GravityCenter.y);
                Highest = Math.Max(Highest, Segment.GravityCenter.y);
            }
            return Highest - Lowest;
        }
        /// <summary>
        /// Zero-thickness segments are ignored. A segment at the current level Y widens the x range
        /// and adds its thickness·length and its length; a segment at a new level restarts all of
        /// them from itself. Y then takes the segment's level.
        /// </summary>
        private void AssignSegmentValues(CCustomSectionSegment Segment, ref double Y, ref double StartX, 
            ref double EndX, ref double Thickness, ref double Length)
        {
            if (MathEx.IsZero(Segment.Thickness))
            {
                return;
            }
            StartX = Math.Min(StartX, Math.Min(Segment.StartPoint.XYZ.x, Segment.EndPoint.XYZ.x));
            EndX = Math.Max(EndX, Math.Max(Segment.StartPoint.XYZ.x, Segment.EndPoint.XYZ.x));
            if (MathEx.IsZero(Segment.GravityCenter.y - Y))
            {
                Thickness += Segment.Thickness * Segment.Length;
                Length += Segment.Length;
            }
            else
            {
                Thickness = Segment.Thickness * Segment.Length;
                Length = Segment.Length;
                StartX = Math.Min(Segment.StartPoint.XYZ.x, Segment.EndPoint.XYZ.x);
                EndX = Math.Max(Segment.StartPoint.XYZ.x, Segment.EndPoint.XYZ.x);
            }
            Y = Segment.GravityCenter.y;
        }
        /// <summary>
        /// A positive moment takes the highest segment level and a negative one the lowest. Width
        /// is the x span at that level and Thickness the length-weighted mean there. Two top
        /// segments 50 long, 10 and 20 thick, spanning x 0 to 100, give Width 100 and Thickness
        /// (500 + 1000)/100 = 15.
        /// </summary>
        public override void GetCompressionFlange(bool PositiveMoment, out double Width, out double Thickness)
        {
            if (mSegments.Count == 0)
            {
                Width = 0;
                Thickness = 0;
                return;
            }
            double CriticalY = PositiveMoment ? -MathEx.INFINITE : MathEx.INFINITE;
            double StartX = MathEx.INFINITE;
            double EndX = -MathEx.INFINITE;
            double Length = 0, AveragedThickness = 0;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                // Segments below the current level, or above it for a negative moment, are
                // skipped; ties within ZERO pass and accumulate.
                if (PositiveMoment && Segment.GravityCenter.y > CriticalY - MathEx.ZERO ||
                    !PositiveMoment && Segment.GravityCenter.y < CriticalY + MathEx.ZERO)
                {
                    AssignSegmentValues(Segment, ref CriticalY, ref StartX, ref EndX,
                        ref AveragedThickness, ref Length);
                }
            }
            Width = EndX - StartX;
            Thickness = AveragedThickness / Length;
        }

        /// <summary>
        /// Depth and width come from the global extents, so they are set only after
        /// CalculateBasicProperties.
        /// </summary>
        public override double GetFullNominalDepth()
        {
            return mMaxy - mMiny;
        }
        public double GetFullNominalWidth()
        {
            return mMaxx - mMinx;
        }

        /// <summary>
        /// Length-weighted mean thickness of closed segments with equal T at both ends; if there
        /// are none, closed segments whose R change exceeds their T change are used instead.
        /// </summary>
        public double GetAverageFlangeThickness()
        {
            double acc = 0;
            double length = 0;
            foreach(CCustomSectionSegment Segment in mSegments)
            {
                if (Segment.Closed && MathEx.IsEqual(Segment.StartPoint.T, Segment.EndPoint.T))
                {
                    acc += Segment.Thickness * Segment.Length;
                    length += Segment.Length;
                }
            }
            if (MathEx.IsZero(length))
            {
                foreach (CCustomSectionSegment Segment in mSegments)
                {
                    if (Segment.Closed && MathEx.IsGreaterThan(Math.Abs(Segment.StartPoint.R - Segment.EndPoint.R),
                        Math.Abs(Segment.StartPoint.T - Segment.EndPoint.T)))                       
                    {
                        acc += Segment.Thickness * Segment.Length;
                        length += Segment.Length;
                    }
                }
            }
            return acc / length;
        }
        /// <summary>
        /// The web counterpart: closed segments with equal R at both ends, or else closed segments
        /// whose R change is not greater than their T change.
        /// </summary>
        public double GetAverageWebThickness()
        {
            double acc = 0;
            double length = 0;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                if (Segment.Closed && MathEx.IsEqual(Segment.StartPoint.R, Segment.EndPoint.R))
                {
                    acc += Segment.Thickness * Segment.Length;
                    length += Segment.Length;
                }
            }
            if (MathEx.IsZero(length))
            {
                foreach (CCustomSectionSegment Segment in mSegments)
                {
                    if (Segment.Closed && MathEx.IsLessOrEqualThan(Math.Abs(Segment.StartPoint.R - Segment.EndPoint.R),
                        Math.Abs(Segment.StartPoint.T - Segment.EndPoint.T)))
                    {
                        acc += Segment.Thickness * Segment.Length;
                        length += Segment.Length;
                    }
                }
            }
            return acc / length;
       }

        /// <summary>
        /// Thickness is weighted by vertical projection, so horizontal segments add nothing; a
        /// 100-long web 6 thick between two flat flanges returns 6.
        /// </summary>
        public override double GetOverallWebThickness()
        {
            if (mSegments.Count == 0)
            {
                return 0;
            }
            double acc = 0, length =0;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                double lenght = Math.Abs(Segment.StartPoint.XYZ.y - Segment.EndPoint.XYZ.y);
                acc += lenght * Segment.Thickness;
                length += lenght;
            }
            return acc / length;
        }
        /// <summary>
        /// Only horizontal segments count. Top is the inner face of the highest one and Bottom of
        /// the lowest; flanges at y = 0 and 100, 10 thick, with the centroid at y = 50 give 2·(95 -
        /// 50) = 90 for either sign.
        /// </summary>
        public override double GetTwiceDistanceCentroidToInsideFaceCompressionFlange(bool PositiveMoment)
        {
            if (mSegments.Count == 0)
            {
                return 0;
            }
            double Top = -MathEx.INFINITE, Bottom = MathEx.INFINITE;
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                double lenght = Math.Abs(Segment.StartPoint.XYZ.y - Segment.EndPoint.XYZ.y);
                if (lenght < MathEx.ZERO)
                {
                    Top = Math.Max(Top, Segment.StartPoint.XYZ.y - Segment.Thickness / 2);
                    Bottom = Math.Min(Bottom, Segment.StartPoint.XYZ.y + Segment.Thickness / 2);
                }
            }
            if (PositiveMoment)
            {
                return 2 * (Top - mGravityCenter.y);
            }
            else
            {
                return 2 * (mGravityCenter.y - Bottom);
            }
        }
        /// <summary>
        /// Rounds the corner at O between the legs toward P and Q with an arc of the given radius.
        /// It returns Divisions + 3 points: a tangent point on each leg and Divisions + 1 corners
        /// of a polygon whose edges touch the arc. It fails when a leg is shorter than Radius or
        /// the legs are collinear.
        /// </summary>
        private bool Fillet(int Divisions, double Radius, xyz O, xyz P, xyz Q,
                            out xyz[] Points)
        {
            xyz PO = P - O;
            xyz QO = Q - O;
            if (PO.Length() < Radius || QO.Length() < Radius)
            {
                Points = null;
                return false;
            }
            PO = PO.Unitary();
            QO = QO.Unitary();
            double InnerProduct = PO.DotBy(QO);
            if (MathEx.IsEqual(Math.Abs(InnerProduct), 1.0))
            {
                Points = null;
                return false;
            }
            // Angle is the turn between the legs, and t = Radius·tan(Angle/2) is the distance from
            // O to each tangent point; a right-angle corner gives Angle = π/2 and t = Radius.
            double Angle = Math.PI - Math.Acos(InnerProduct);
            double t = Radius * Math.Tan(Angle / 2);
            xyz R = O + t * PO;
            // The sign of the z cross product picks the side of the PO leg that holds the centre
            // S, which is the side the outline turns toward.
            double Sign = Math.Sign(PO.CrossBy(QO).z);
            xyz S = R + Sign * Radius * new xyz(-PO.y, PO.x);
            xyz RS = R.SubtractU(S);
            // Beta is the polar angle of RS: acos of its x component, turned to 2π - Beta when
            // RS.y is negative.
            double Beta = Math.Acos(xyz.UNITARY_X.DotBy(RS));
            if (RS.y < -MathEx.ZERO)
            {
                Beta = 2 * Math.PI - Beta;
            }
            Points = new xyz[Divisions + 3];
            Points[0] = S + Radius * new xyz(Math.Cos(Beta), Math.Sin(Beta));
            for (int i = 1; i <= Divisions + 1; i++)
            {
                double alpha = Beta - Sign * (i - 0.5) * Angle / (Divisions + 1);
                // Intermediate points sit at half-steps of angle, at radius Radius/cos(step/2),
                // where the tangents at neighbouring step angles meet. With Divisions = 0 the
                // single middle point is Radius/cos(Angle/2) from S, which is O itself, so the
                // outline is unchanged.
                Points[i] = S + Radius / Math.Cos(Angle / (Divisions + 1) / 2) *
                            new xyz(Math.Cos(alpha), Math.Sin(alpha));
            }
            Points[Divisions + 2] = S + Radius * 
                                new xyz(Math.Cos(Beta - Sign * Angle), 
                                Math.Sin(Beta - Sign * Angle));
            return true;
        }

        /// <summary>
        /// OtherSegments is cleared, then join segments go into it, and the first two non-join
        /// segments become Previous and Next. True comes back only for exactly two non-join
        /// segments.
        /// </summary>
        private bool FindPreviousAndNextSegment(CPoint Point, out CCustomSectionSegment Previous,
            out CCustomSectionSegment Next, List<CCustomSectionSegment> OtherSegments)
        {
            CCustomSectionSegment[] Segs2 = new CCustomSectionSegment[2];
            int i = 0;
            Previous = null;
            Next = null;
            OtherSegments.Clear();
            foreach (CCustomSectionSegment Segment in mSegments)
            {
                if (Segment.StartPoint == Point || Segment.EndPoint == Point)
                {
                    if (Segment.IsJoin || i > 2)
                    {
                        OtherSegments.Add(Segment);
                    }
                    else
                    {
                        if (i < 2)
                        {
                            Segs2[i] = Segment;
                        }
                        i++;
                    }
                }
            }
            Previous = Segs2[0];
            Next = Segs2[1];
            return i == 2;
        }
        /// <summary>
        /// For each point with a nonzero fillet radius and exactly two non-join segments, fillet
        /// points are computed; NewPoints[k] belongs to OldPoints[k]. Nothing changes yet, so every
        /// corner is measured on the unsmoothed outline.
        /// </summary>
        private void FindSmoothPoints(int StepCount, List<xyz[]> NewPoints, List<CPoint> OldPoints)
        {
            foreach (CPoint Point in mPoints)
            {
                if (!MathEx.IsZero(Point.FilletRadious))
                {
                    CCustomSectionSegment PreviousSegment, NextSegment;
                    List<CCustomSectionSegment> OtherSegments = new List<CCustomSectionSegment>();
                    if (FindPreviousAndNextSegment(Point, out PreviousSegment,
                                                                 out NextSegment, OtherSegments))
                    {
                        CPoint P = (PreviousSegment.StartPoint == Point) ?
                            PreviousSegment.EndPoint : PreviousSegment.StartPoint;
                        CPoint Q = (NextSegment.StartPoint == Point) ?
                            NextSegment.EndPoint : NextSegment.StartPoint;
                        xyz[] NewCloudOfPoints;
                        if (Fillet(StepCount, Point.FilletRadious, Point.XYZ, P.XYZ, Q.XYZ,
                                                                 out NewCloudOfPoints))
                        {
                            NewPoints.Add(NewCloudOfPoints);
                            OldPoints.Add(Point);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Replaces whichever end equals OldPoint; a segment whose start is not OldPoint gets its
        /// end replaced.
        /// </summary>
        private void ReconnectPoint(CCustomSectionSegment Segment, CPoint OldPoint, CPoint NewPoint)
        {
            if (Segment.StartPoint == OldPoint)
            {
                Segment.StartPoint = NewPoint;
            }
            else
            {
                Segment.EndPoint = NewPoint;
            }
        }
        /// <summary>
        /// Works through the corners in the order found and re-finds each corner's two segments.
        /// New points are appended to mPoints directly, without the AddPoint merge, and consecutive
        /// points are joined by new segments that copy thickness, type and Closed from the previous
        /// segment.
        /// </summary>
        private void CreateAndReconnectPoints(List<xyz[]> NewPoints, List<CPoint> OldPoints)
        {
            for (int i = 0; i < OldPoints.Count; i++)
            {
                CCustomSectionSegment PreviousSegment, NextSegment;
                List<CCustomSectionSegment> OtherSegments = new List<CCustomSectionSegment>();
                if (FindPreviousAndNextSegment(OldPoints[i], out PreviousSegment,
                                                                     out NextSegment, OtherSegments))
                {
                    CPoint PreviousPoint = null;
                    for (int j = 0; j < NewPoints[i].GetLength(0); j++)
                    {
                        CPoint InternalPreviousPoint = PreviousPoint;
                        PreviousPoint = new CPoint(NewPoints[i][j].x, NewPoints[i][j].y);
                        mPoints.Add(PreviousPoint);
                        // The first point, the tangent point on the previous leg, takes over the
                        // previous segment and the join segments from the old corner.
                        if (j == 0)
                        {
                            ReconnectPoint(PreviousSegment, OldPoints[i], PreviousPoint);
                            foreach (CCustomSectionSegment Segment in OtherSegments)
                            {
                                ReconnectPoint(Segment, OldPoints[i], PreviousPoint);
                            }
                        }
                        else
                        {
                            // The last point takes over the next segment. The join segments move
                            // on from the first new point, which sits length entries back from the
                            // end of mPoints, to this last one.
                            if (j == NewPoints[i].GetLength(0) - 1)
                            {
                                ReconnectPoint(NextSegment, OldPoints[i], PreviousPoint);
                                foreach (CCustomSectionSegment Segment in OtherSegments)
                                {
                                    ReconnectPoint(Segment, mPoints[mPoints.Count - NewPoints[i].GetLength(0)], PreviousPoint);
                                }
                            }
                            CCustomSectionSegment NewSegment =
                                new CCustomSectionSegment(InternalPreviousPoint, PreviousPoint,
                                                                                  PreviousSegment.Thickness,
                                                                                  PreviousSegment.SectionType);
                            NewSegment.Closed = PreviousSegment.Closed;
                            mSegments.Add(NewSegment);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after every segment has been reconnected away from the replaced corners.
        /// </summary>
        private void DeletePoints(List<CPoint> Points)
        {
            foreach (CPoint Point in Points)
            {
                mPoints.Remove(Point);
            }
        }
        /// <summary>
        /// Walks backwards so that removals do not shift indices still to be visited.
        /// </summary>
        public void DeleteSegmentsLengthZero()
        {
            for (int i = mSegments.Count - 1; i >= 0; i--)
            {
                if (MathEx.IsZero(mSegments[i].Length))
                {
                    mSegments.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// All fillets are computed before any change, reconnection needs the old corners still
        /// present, and zero-length segments are cleared last. Properties reflect the new outline
        /// only when calculated afterwards.
        /// </summary>
        public void Smooth(int StepCount)
        {
            List<xyz[]> NewPoints = new List<xyz[]>();
            List<CPoint> OldPoints = new List<CPoint>();
            FindSmoothPoints(StepCount, NewPoints, OldPoints);
            CreateAndReconnectPoints(NewPoints, OldPoints);
            DeletePoints(OldPoints);
            DeleteSegmentsLengthZero();
        }
        /// <summary>
        /// Counts segments marked Closed; four or more make a box, whatever their arrangement.
        /// </summary>
        public override bool ConsiderAsBox
        {
            get
            {
                int Counter = 0;
                foreach (CCustomSectionSegment Segment in mSegments)
                {
                    if (Segment.Closed)
                    {
                        Counter++;
                    }
                }
                return Counter >= 4;
            }
        }

        /// <summary>
        /// Computes one sectorial ordinate per point about a given axis, solving each connected
        /// group of segments separately; it holds the section's own point and segment lists, not
        /// copies.
        /// </summary>
        class CSectorialCoordinates
        {
            /// <summary>
            /// Null marks a point not yet solved; Calculate uses this to find the next group, and
            /// the indexer reads it as 0.
            /// </summary>
            private double?[] mw;
            private List<CPoint> mPoints = new List<CPoint>();
            private List<CCustomSectionSegment> mSegments = new List<CCustomSectionSegment>();
            public CSectorialCoordinates(List<CPoint> Points, List<CCustomSectionSegment> Segments)
            {
                mw = new double?[Points.Count];
                mPoints = Points;
                mSegments = Segments;
            }
            public double this[int Index]
            {
                get
                {
                    if (!mw[Index].HasValue)
                    {
                        return 0;
                    }
                    return mw[Index].Value;
                }
            }
            /// <summary>
            /// Grows a group from InitialPoint, repeating passes over all segments until a pass
            /// adds neither a point nor a segment.
            /// </summary>
            public void GetSubSection(CPoint InitialPoint, List<CPoint> SubPoints, List<CCustomSectionSegment> SubSegments)
            {
                SubPoints.Clear();
                SubSegments.Clear();
                SubPoints.Add(InitialPoint);
                int OldSP = -1, OldSS = -1;
                while (OldSP != SubPoints.Count || OldSS != SubSegments.Count)
                {
                    OldSP = SubPoints.Count;
                    OldSS = SubSegments.Count;
                    foreach (CCustomSectionSegment Segment in mSegments)
                    {
                        // Only an unvisited segment that touches a point already in the group is
                        // taken in, and its end points join the group with it.
                        if (SubSegments.IndexOf(Segment) == -1 &&
                            (SubPoints.IndexOf(Segment.StartPoint) >= 0 || SubPoints.IndexOf(Segment.EndPoint) >= 0))
                        {
                            if (SubPoints.IndexOf(Segment.StartPoint) == -1)
                            {
                                SubPoints.Add(Segment.StartPoint);
                            }
                            if (SubPoints.IndexOf(Segment.EndPoint) == -1)
                            {
                                SubPoints.Add(Segment.EndPoint);
                            }
                            if (SubPoints.IndexOf(Segment.StartPoint) >= 0 &&
                                SubPoints.IndexOf(Segment.EndPoint) >= 0 &&
                                SubSegments.IndexOf(Segment) == -1)
                            {
                                SubSegments.Add(Segment);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// One equation per group point: each segment at point i adds t/ΔA to K[i,i] and
            /// subtracts it from K[i,j] at its other end. It also subtracts ±D·t from b[i], plus
            /// when i is the segment start and minus when it is the end.
            /// </summary>
            private void CalculateSubSection(Axis Axis, List<CPoint> SubPoints, List<CCustomSectionSegment> SubSegments)
            {
                double[,] K = new double[SubPoints.Count, SubPoints.Count];
                double[] b = new double[SubPoints.Count];

                for (int i = 0; i < SubPoints.Count; i++)
                {
                    double Pi, D, DeltaA;
                    int j;
                    foreach (CCustomSectionSegment Segment in SubSegments)
                    {
                        if (Segment.StartPoint == SubPoints[i] || Segment.EndPoint == SubPoints[i])
                        {
                            Segment.SectorialProperties(Axis, out D, out DeltaA);
                            if (SubPoints[i] == Segment.StartPoint)
                            {
                                j = SubPoints.IndexOf(Segment.EndPoint);
                                Pi = 1.0;
                            }
                            else
                            {
                                j = SubPoints.IndexOf(Segment.StartPoint);
                                Pi = -1.0;
                            }
                            K[i, i] += Segment.Thickness / DeltaA;
                            K[i, j] -= Segment.Thickness / DeltaA;
                            b[i] -= Pi * D * Segment.Thickness;
                        }
                    }
                }
                // After SolverGauss, b is read as the ordinates of the group's points in SubPoints
                // order.
                Matrixes.SolverGauss(ref K, ref b);
                // The ordinates are shifted to zero area-weighted mean before being written at
                // each point's position in the full list.
                Normalize(SubPoints, SubSegments, ref b);
                for(int i = 0; i< SubPoints.Count; i ++)
                {
                    mw[mPoints.IndexOf(SubPoints[i])] = b[i];
                }
            }

            /// <summary>
            /// Starts at the first point, so the point list must not be empty. After each group the
            /// first unsolved point begins the next, until every point has a value.
            /// </summary>
            public void Calculate(Axis Axis)
            {
                List<CPoint> InternalSubPoints = new List<CPoint>();
                List<CCustomSectionSegment> InternalSubSegments  = new List<CCustomSectionSegment>();
                CPoint CurPoint = mPoints[0];
                while (CurPoint != null)
                {
                    GetSubSection(CurPoint, InternalSubPoints, InternalSubSegments);
                    CalculateSubSection(Axis, InternalSubPoints, InternalSubSegments);
                    CurPoint = null;
                    for (int i = 0; i < mPoints.Count; i++)
                    {
                        if (!mw[i].HasValue)
                        {
                            CurPoint = mPoints[i];
                            break;
                        }
                    }
                }
            }
            /// <summary>
            /// Subtracts Σ((wi + wj)/2·t·L) / Σ Area from every ordinate, and leaves a group with
            /// no segments unchanged. One segment with ordinates 0 and 2 and Area equal to t·L ends
            /// with -1 and 1.
            /// </summary>
            private void Normalize(List<CPoint> SubPoints, List<CCustomSectionSegment> SubSegments, ref double[] w)
            {
                double Num1 = 0, Num2 = 0;
                if (SubSegments.Count == 0)
                {
                    return;
                }
                foreach (CCustomSectionSegment Segment in SubSegments)
                {
                    Num1 += ((w[SubPoints.IndexOf(Segment.StartPoint)] +
                                      w[SubPoints.IndexOf(Segment.EndPoint)]) / 2 * Segment.Thickness * Segment.Length);
                    Num2 += Segment.Area;
                }
                for (int i = 0; i < SubPoints.Count; i++)
                {
                    w[i] -= Num1 / Num2;
                }
            }
        }
    }
}
