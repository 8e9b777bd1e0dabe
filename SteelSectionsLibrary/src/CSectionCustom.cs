/*
 * Builds a steel cross-section from shared points and straight segments that have a thickness, and
 * derives its geometric, plastic and torsional properties. Callers add points with AddPoint, which
 * merges coincident points, connect them with AddSegment, then call CalculateProperties. That
 * method runs a fixed chain in which each step reads fields set by earlier ones: area, gravity
 * center, limits, inertias, principal angle, principal axis, then the plastic centers found by
 * bisection. Solid sections then get an empirical torsion constant. Other sections go through
 * sectorial coordinates, shear center, warping and thin-walled torsion. Smooth replaces filleted
 * corners with polylines, after which properties must be recalculated.
 */
using System;
using System.Collections.Generic;
using MathExtensions.XYZ;
using MathExtensions;
using MathExtensions.Solvers;

namespace SteelSectionsLibrary
{

    /// <summary>
    /// Results live in these fields and in inherited ones such as mArea, mIrr and mJ. The getters
    /// only read them, so before CalculateProperties runs they return default values.
    /// </summary>
    internal class CSectionCustom : CSection, ISectionCustom
    {

        /// <summary>
        /// Segments hold references to these CPoint instances. The sectorial coordinate arrays are
        /// indexed by position in this list, so a point's index must stay the same during a
        /// calculation.
        /// </summary>
        private readonly List<IPoint> mPoints = new List<IPoint>();
        private readonly List<ISectionCustomSegment> mSegments = new List<ISectionCustomSegment>();
        /// <summary>
        /// Stays null unless the constructor is given BuiltUp true, so SectionBuiltUp can return
        /// null.
        /// </summary>
        private CSectionBuiltUp mSectionBuiltUp;
        /// <summary>
        /// Cosine and sine of the principal angle, set in CalculatePrincipalInertias and reused by
        /// the principal axis, the principal plastic searches and the plastic modulus.
        /// </summary>
        private double mCosAngleP, mSinAngleP;
        private double mMaxx, mMinx, mMaxy, mMiny;
        /// <summary>
        /// Principal-frame limits, measured from the gravity center because mAxis has its origin
        /// there. The maxima are therefore usually positive and the minima negative.
        /// </summary>
        private double mMaxxP, mMinxP, mMaxyP, mMinyP;
        private xyz mGravityCenter, mPlasticCenter, mPrincipalPlasticCenter, mGeometricalCenter;
        /// <summary>
        /// Principal frame with its origin at the gravity center. Every ToLocal/ToGlobal call
        /// depends on it, so it must be built before the principal limits and every later step.
        /// </summary>
        private Axis mAxis;
        /// <summary>
        /// Sectorial linear moments about the principal axes, set by
        /// CalculateSectorialLinearMoments and divided by the principal inertias to place the shear
        /// center.
        /// </summary>
        private double mIwx, mIwy;
        /// <summary>
        /// Chooses between the solid branch and the thin-walled branch in CalculateProperties, and
        /// is passed on to every new segment.
        /// </summary>
        private ESectionType mType;

        public CSectionCustom(string Name, bool BuiltUp, ESectionType Type) : base(Name, EShape.Custom)
        {
            this.mType = Type;
            if (BuiltUp)
                mSectionBuiltUp = new CSectionBuiltUp(Name, EShape.Custom);
        }

        public void Clear()
        {
            mSegments.Clear();
            mPoints.Clear();
        }

        /// <summary>
        /// If any stored point lies within zero tolerance of (R, T), that instance is returned
        /// instead of a new one. Calling AddPoint(0,0) twice therefore yields the same object, and
        /// two segments sharing it are connected, because connectivity is tested by reference.
        /// </summary>
        public IPoint AddPoint(double R, double T)
        {
            CPoint p = new CPoint(R, T);
            foreach (CPoint i in mPoints)
                if (MathEx.IsZero(i.XYZ.DistanceToPoint(p.XYZ)))
                    return i;
            mPoints.Add(p);
            return p;
        }

        /// <summary>
        /// Both points must be instances held in mPoints; any other IPoint gives null. The segment
        /// stores the section's own CPoint objects, not the arguments.
        /// </summary>
        public ISectionCustomSegment AddSegment(IPoint StartPoint, IPoint EndPoint, double Thickness)
        {
            CPoint sPoint = FindPointInPointsCollection(StartPoint);
            CPoint ePoint = FindPointInPointsCollection(EndPoint);
            if (sPoint == null || ePoint == null)
                return null;
            // Returns null when both ends compare equal, so no segment has coincident endpoints.
            if (sPoint.XYZ == ePoint.XYZ)
                return null;
            CSectionCustomSegment s = new CSectionCustomSegment(sPoint, ePoint, Thickness, this.mType);
            mSegments.Add(s);
            return s;
        }

        /// <summary>
        /// The order matters: the principal limits need mAxis, the section modulus needs the limits
        /// and inertias, and the principal plastic center needs the principal limits.
        /// </summary>
        public void CalculateBasicProperties()
        {
            CalculateArea();
            // With zero area every later step would divide by mArea, so the method stops here and
            // the other fields keep their previous values.
            if (MathEx.IsZero(mArea)) return;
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

        public void CalculateProperties()
        {
            CalculateBasicProperties();
            if (MathEx.IsZero(mArea)) return;
            // ESectionType.eSolid takes the empirical solid path; any other type is treated as
            // thin-walled.
            switch (mType)
            {
                case ESectionType.eSolid:
                    CalculatePolarRadiousOfGyration();
                    CalculateSolidJandTormod();
                    break;
                // The shear center needs mIwx/mIwy. Warping, the secondary warping check and
                // Calculatejrjt need the shear center, so this order cannot change.
                default:
                    CalculateSectorialLinearMoments();
                    CalculateShearCenter();
                    CalculateWarpingConstant();
                    CorrectDueToSecondaryWarping();
                    CalculateThinWalledJandTormod();
                    Calculatejrjt();
                    CalculatePolarRadiousOfGyration();
                    CalculateAwrandAwt();
                    break;
            }
        }

        void CalculateArea()
        {
            double a = 0;
            foreach (CSectionCustomSegment s in mSegments)
                a += s.Area;
            mArea = a;
        }
        void CalculateSectionLimits()
        {
            // Starting at ±INFINITE lets the first segment set all four limits.
            mMaxx = -MathEx.INFINITE; mMinx = MathEx.INFINITE; mMaxy = -MathEx.INFINITE; mMiny = MathEx.INFINITE;
            foreach (CSectionCustomSegment s in mSegments)
            {
                mMaxx = Math.Max(mMaxx, s.MaxR); mMinx = Math.Min(mMinx, s.MinR);
                mMaxy = Math.Max(mMaxy, s.MaxT); mMiny = Math.Min(mMiny, s.MinT);
            }

        }
        /// <summary>
        /// Each segment is rebuilt in the principal frame so that the segment's own
        /// MaxR/MinR/MaxT/MinT logic applies to the rotated geometry.
        /// </summary>
        void CalculatePrincipalSectionLimits()
        {
            mMaxxP = -MathEx.INFINITE; mMinxP = MathEx.INFINITE; mMaxyP = -MathEx.INFINITE; mMinyP = MathEx.INFINITE;
            CPoint sp, ep; CSectionCustomSegment cs;
            foreach (CSectionCustomSegment s in mSegments)
            {
                sp = new CPoint(0, 0); sp.XYZ = mAxis.ToLocal(s.StartPoint.XYZ);
                ep = new CPoint(0, 0); ep.XYZ = mAxis.ToLocal(s.EndPoint.XYZ);
                cs = new CSectionCustomSegment(sp, ep, s.Thickness, s.SectionType);
                mMaxxP = Math.Max(mMaxxP, cs.MaxR); mMinxP = Math.Min(mMinxP, cs.MinR);
                mMaxyP = Math.Max(mMaxyP, cs.MaxT); mMinyP = Math.Min(mMinyP, cs.MinT);
            }
        }
        /// <summary>
        /// Area-weighted mean of the segment centroids. Segments of area 2 at x=0 and area 1 at x=3
        /// give x=(0+3)/3=1. Division by mArea is safe because CalculateBasicProperties returns on
        /// zero area first.
        /// </summary>
        void CalculateGravityCenter()
        {
            double sxa = 0, sya = 0;
            foreach (CSectionCustomSegment s in mSegments)
            {
                sxa += s.GravityCenter.x * s.Area;
                sya += s.GravityCenter.y * s.Area;
            }
            mGravityCenter = new xyz(sxa / mArea, sya / mArea);
        }

        /// <summary>
        /// Midpoint of the bounding box. An x range from -2 to 6 gives 2.
        /// </summary>
        void CalculateGeometricalCenter()
        {
            mGeometricalCenter = new xyz((mMaxx + mMinx) / 2, (mMaxy + mMiny) / 2);
        }

        /// <summary>
        /// Inertias are summed about an axis through the gravity center, so the centroid must
        /// already be known.
        /// </summary>
        void CalculateInertias()
        {
            mIrr = 0; mItt = 0; mIrt = 0;
            Axis A = new Axis(mGravityCenter);
            double tIrr, tItt, tIrt;
            foreach (CSectionCustomSegment s in mSegments)
            {
                s.CalculateInertias(A, out tIrr, out tItt, out tIrt);
                mIrr += tIrr; mItt += tItt; mIrt += tIrt;
            }
            // Snaps round-off in the product of inertia to exactly zero. Symmetric sections then
            // reach the zero-angle branch of CalculatePrincipalInertias.
            if (MathEx.IsZero(mIrt)) mIrt = 0;
        }
        void Test()
        {
            double Irr = 0;
            double Itt = 0;
            double Irt = 0;
            double xIrr; double xItt; double xIrt;
            foreach (CSectionCustomSegment s in mSegments)
            {
                s.CalculateInertias(mAxis, out xIrr, out xItt, out xIrt);
                Irr += xIrr; Itt += xItt; Irt += xIrt;
            }
        }
        /// <summary>
        /// Uses the Mohr circle: e is the radius and (mIrr+mItt)/2 the center. With values 10, 4
        /// and 4, e=sqrt(3²+4²)=5, giving principal inertias of 12 and 2.
        /// </summary>
        void CalculatePrincipalInertias()
        {
            double e = Math.Sqrt(Math.Pow((Irr - Itt) / 2, 2) + Irt * Irt);
            mIrrP = (mIrr + mItt) / 2 + e;
            mIttP = (mIrr + mItt) / 2 - e;
            // When the inertias are equal and there is no product, every direction is principal,
            // so angle 0 keeps the global axes. Otherwise, with 2Irt=8 and Irr-Itt=6, atan2 gives
            // 0.927 and the angle is -0.464 rad.
            if (MathEx.IsZero((mIrr - mItt) / mIttP) && MathEx.IsZero(mIrt / mIttP))
                mAngleP = 0;
            else
                mAngleP = -Math.Atan2(2 * mIrt , mIrr - mItt) / 2;

            mCosAngleP = Math.Cos(mAngleP);
            mSinAngleP = Math.Sin(mAngleP);

        }

        void CalculateTransformationMatrix()
        {
            // The rows are the rotated r axis (cos, sin), the rotated t axis (-sin, cos) and z,
            // with the gravity center as origin.
            mAxis = new Axis(new xyz(mCosAngleP, mSinAngleP), new xyz(-mSinAngleP, mCosAngleP), new xyz(0, 0, 1), mGravityCenter);
        }

        /// <summary>
        /// Builds a frame whose first axis points along (CosAngle, SinAngle) through Center, and
        /// adds each segment's positive-side area in that frame. It adds to Area rather than
        /// resetting it.
        /// </summary>
        private void AccumulatedPositiveArea(double CosAngle, double SinAngle, xyz Center, ref double Area)
        {
            Axis A = new Axis(new xyz(CosAngle, SinAngle), new xyz(-SinAngle, CosAngle), new xyz(0, 0, 1), Center);
            double tArea;
            foreach (CSectionCustomSegment s in mSegments)
            {
                s.CalculatePositiveArea(A, out tArea);
                Area += tArea;
            }
        }

        /// <summary>
        /// Compares the area on either side of a vertical line at offset X from the gravity center.
        /// The result is zero where the line splits the area in half, which is the plastic neutral
        /// axis that the bisection looks for.
        /// </summary>
        private double PlasticDifferentialAreaAlongX(double X)
        {
            xyz c = new xyz(mGravityCenter.x + X, mGravityCenter.y);
            double a = 0; AccumulatedPositiveArea(0, 1, c, ref a);
            double b = 0; AccumulatedPositiveArea(0, -1, c, ref b);
            return a - b;
        }
        /// <summary>
        /// Same as the X version, but for a horizontal line at offset Y, using the frames (1,0) and
        /// (-1,0).
        /// </summary>
        private double PlasticDifferentialAreaAlongY(double Y)
        {
            xyz c = new xyz(mGravityCenter.x, mGravityCenter.y + Y);
            double a = 0; AccumulatedPositiveArea(1, 0, c, ref a);
            double b = 0; AccumulatedPositiveArea(-1, 0, c, ref b);
            return a - b;
        }

        /// <summary>
        /// Rotates the offset X into global coordinates and adds the gravity center. The two frames
        /// run along the principal t axis in opposite directions, so the area difference is zero at
        /// the principal plastic axis.
        /// </summary>
        private double PlasticDifferentialAreaAlongPrincipalX(double X)
        {
            xyz c = mAxis.ToGlobal(new xyz(X, 0)) + mGravityCenter;
            double a = 0; AccumulatedPositiveArea(-mSinAngleP, mCosAngleP, c, ref a);
            double b = 0; AccumulatedPositiveArea(mSinAngleP, -mCosAngleP, c, ref b);
            return a - b;
        }
        private double PlasticDifferentialAreaAlongPrincipalY(double Y)
        {
            xyz c = mAxis.ToGlobal(new xyz(0, Y)) + mGravityCenter;
            double a = 0; AccumulatedPositiveArea(mCosAngleP, mSinAngleP, c, ref a);
            double b = 0; AccumulatedPositiveArea(-mCosAngleP, -mSinAngleP, c, ref b);
            return a - b;
        }

        /// <summary>
        /// Searches offsets from the gravity center, between the lowest and highest fiber, for a
        /// root of the area difference. If the search fails, the offset is 0 and the plastic center
        /// stays on the gravity center along that axis.
        /// </summary>
        private void CalculatePlasticCenter()
        {
            CBisections s = new CBisections();
            // El eje Y
            s.onGetFunctionY = PlasticDifferentialAreaAlongY;
            double ubicacionYMax = mMaxy - mGravityCenter.y;
            double ubicacionYMin = mMiny - mGravityCenter.y;
            double dy = 0;
            if (!s.Root(ubicacionYMin, ubicacionYMax - ubicacionYMin, 0.00001, 100, out dy))
                dy = 0;
            s.onGetFunctionY = PlasticDifferentialAreaAlongX;
            // The Y-named variables are reused here for the X search.
            ubicacionYMax = mMaxx - mGravityCenter.x; ubicacionYMin = mMinx - mGravityCenter.x;
            double dx = 0;
            if (!s.Root(ubicacionYMin, ubicacionYMax - ubicacionYMin, 0.00001, 100, out dx))
                dx = 0;
            mPlasticCenter = new xyz(mGravityCenter.x + dx, mGravityCenter.y + dy);
        }

        /// <summary>
        /// The principal limits are already measured from the gravity center, so they serve
        /// directly as the search range. The offsets found are rotated back and added to the
        /// gravity center.
        /// </summary>
        void CalculatePrincipalPlasticCenter()
        {
            CBisections s = new CBisections();
            s.onGetFunctionY = PlasticDifferentialAreaAlongPrincipalY;
            s.MaxX = mMaxyP;
            s.MinX = mMinyP;
            double dy = 0;
            if (!s.Root(mMinyP, mMaxyP - mMinyP, 0.00001, 100, out dy))
                dy = 0;
            s.onGetFunctionY = PlasticDifferentialAreaAlongPrincipalX;
            s.MaxX = mMaxxP;
            s.MinX = mMinxP;
            double dx = 0;
            if (!s.Root(mMinxP, mMaxxP - mMinxP, 0.00001, 100, out dx))
                dx = 0;
            mPrincipalPlasticCenter = mAxis.ToGlobal(new xyz(dx, dy)) + mGravityCenter;
        }

        /// <summary>
        /// Adds each segment's plastic-modulus contribution about a line through Center in the
        /// given direction. Like AccumulatedPositiveArea, it accumulates into ZP.
        /// </summary>
        private void AccumulatePlasticModulus(double CosAngle, double SinAngle, xyz Center, ref double ZP)
        {
            Axis A = new Axis(new xyz(CosAngle, SinAngle, 0), new xyz(-SinAngle, CosAngle, 0), new xyz(0, 0, 1), Center);
            double ameZP;
            foreach (CSectionCustomSegment s in mSegments)
            {
                s.CalculatePlasticModulus(A, out ameZP);
                ZP += ameZP;
            }
        }

        /// <summary>
        /// Each modulus is the sum over both sides of the axis through the plastic center, taken
        /// once with each opposite direction of the same axis.
        /// </summary>
        void CalculatePlasticModulus()
        {
            mZrr = 0;
            AccumulatePlasticModulus(1, 0, mPlasticCenter, ref mZrr);
            AccumulatePlasticModulus(-1, 0, mPlasticCenter, ref mZrr);
            mZtt = 0;
            AccumulatePlasticModulus(0, 1, mPlasticCenter, ref mZtt);
            AccumulatePlasticModulus(0, -1, mPlasticCenter, ref mZtt);
        }

        /// <summary>
        /// Same as CalculatePlasticModulus, but with lines along the principal axes through the
        /// principal plastic center.
        /// </summary>
        void CalculatePrincipalPlasticModulus()
        {
            mZrrP = 0;
            AccumulatePlasticModulus(mCosAngleP, mSinAngleP, mPrincipalPlasticCenter, ref mZrrP);
            AccumulatePlasticModulus(-mCosAngleP, -mSinAngleP, mPrincipalPlasticCenter, ref mZrrP);
            mZttP = 0;
            AccumulatePlasticModulus(-mSinAngleP, mCosAngleP, mPrincipalPlasticCenter, ref mZttP);
            AccumulatePlasticModulus(mSinAngleP, -mCosAngleP, mPrincipalPlasticCenter, ref mZttP);
        }

        /// <summary>
        /// Offset of the gravity center from the bounding-box center. A gravity x of 1 and a
        /// geometric x of 2 give mRgc = -1.
        /// </summary>
        void CalculateDistancesToGravityCenterFromGeometricalCenter()
        {
            mRgc = mGravityCenter.x - mGeometricalCenter.x;
            mTgc = mGravityCenter.y - mGeometricalCenter.y;
        }

        /// <summary>
        /// Sums the segment integrals in the principal frame and subtracts the shear-center
        /// coordinate, so CalculateShearCenter must run first. A zero principal inertia leaves that
        /// field unchanged.
        /// </summary>
        void Calculatejrjt()
        {
            double jrr = 0;
            double jtt = 0;
            double tjrr;
            double tjtt;
            foreach (CSectionCustomSegment s in mSegments)
            {
                s.Calculatejrjt(mAxis, out tjrr, out tjtt);
                jrr += tjrr; jtt += tjtt;
            }
            if (!MathEx.IsZero(mIrrP))
                mJrrP = jrr / 2 / mIrrP - mTscP;
            if (!MathEx.IsZero(mIttP))
                mJttP = jtt / 2 / mIttP - mRscP;
        }
        /// <summary>
        /// With IrrP=12, IttP=2, area 2 and shear center (1, 0), the result is sqrt(6+1+1+0) ≈
        /// 2.83. On the solid path mRscP and mTscP are not computed here and enter with their
        /// current values.
        /// </summary>
        void CalculatePolarRadiousOfGyration()
        {
            mr0 = Math.Sqrt(mIrrP / mArea + mRscP * mRscP + mIttP / mArea + mTscP * mTscP);
        }
        void CalculateSectorialLinearMoments()
        {
            // Sectorial coordinates use the principal-axis origin, the gravity center, as pole.
            // They are indexed by mPoints position, which is why IndexOf is used below.
            var w = new CSectorialCoordinates(mPoints, mSegments);
            w.Calculate(mAxis);
            mIwx = 0;
            mIwy = 0;
            double w1, w2, g, L;
            xyz P1, P2;
            foreach (CSectionCustomSegment s in mSegments)
            {
                w1 = w[mPoints.IndexOf(s.StartPoint)];
                w2 = w[mPoints.IndexOf(s.EndPoint)];
                P1 = mAxis.ToLocal(s.StartPoint.XYZ);
                P2 = mAxis.ToLocal(s.EndPoint.XYZ);
                g = s.Thickness;
                L = s.Length;
                // w and y both vary linearly along a segment, so the integral of w·y·dA over a
                // segment is exactly gL(1/3(w1y1+w2y2)+1/6(w1y2+w2y1)).
                mIwx += 1.0/3 * (w1 * P1.y + w2 * P2.y) * g * L + 1.0/6 * (w1 * P2.y + w2 * P1.y) * g * L;
                mIwy += 1.0/3 * (w1 * P1.x + w2 * P2.x) * g * L + 1.0/6 * (w1 * P2.x + w2 * P1.x) * g * L;
            }
        }
        void CalculateShearCenter()
        {
            // Divides by the principal inertias, so it relies on CalculatePrincipalInertias and on
            // mIwx/mIwy from the step before.
            mRscP = mIwx / mIrrP;
            mTscP = -mIwy / mIttP;
        }
        void CalculateWarpingConstant()
        {
            mCw = 0;
            // The pole moves to the shear center: the principal-frame offsets (mRscP, mTscP) are
            // rotated to global and added to the gravity center.
            Axis A = new Axis(new xyz(mGravityCenter.x + mRscP * mCosAngleP - mTscP * mSinAngleP, mGravityCenter.y + mRscP * mSinAngleP + mTscP * mCosAngleP));
            var w = new CSectorialCoordinates(mPoints, mSegments);
            w.Calculate(A);
            double wm = 0;
            double w1, w2, g, L;
            foreach (CSectionCustomSegment s in mSegments)
            {
                w1 = w[mPoints.IndexOf(s.StartPoint)];
                w2 = w[mPoints.IndexOf(s.EndPoint)];
                g = s.Thickness;
                L = s.Length;
                wm += (w1 + w2) * g * L;
            }
            // wm is the area-weighted mean, computed as the sum of (w1+w2)/2·g·L divided by the
            // area, hence the factor 2.
            wm /= 2 * mArea;
            double w0, w3, w4, w5, L1;
            double[] wPrime = new double[mPoints.Count];
            for (int i = 0; i < mPoints.Count; i++)
                wPrime[i] = w[i] - wm;
            foreach (CSectionCustomSegment s in mSegments)
            {
                w3 = wPrime[mPoints.IndexOf(s.StartPoint)];
                w4 = wPrime[mPoints.IndexOf(s.EndPoint)];
                w5 = s.Thickness;
                L1 = s.Length;

                // For a linear w' the integral of w'² is L/3·(w3²+w3·w4+w4²)·t. With w3=1, w4=-1,
                // t=1 and L=3, the segment adds 1.
                mCw += 1.0/3 * (MathEx.Sqr(w3) + w3 * w4 + MathEx.Sqr(w4)) * w5 * L1;
            }
        }
        bool AllSegmentsPassTroughtShearCenter()
        {
            xyz S = new xyz(mRscP, mTscP);
            foreach (CSectionCustomSegment s in mSegments)
            {
                xyz P1 = mAxis.ToLocal(s.StartPoint.XYZ);
                xyz P2 = mAxis.ToLocal(s.EndPoint.XYZ);
                // A segment line counts as passing through the shear center when it comes within
                // 0.2 of its thickness.
                if (S.DistanceToLine(P1, P2) > 0.2 * s.Thickness)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Only sections whose walls all meet at the shear center, where primary warping is near
        /// zero, get the Σt³L³/36 term. A segment with t=1 and L=6 adds 6, and the larger of the
        /// two constants is kept.
        /// </summary>
        void CorrectDueToSecondaryWarping()
        {
            if (!AllSegmentsPassTroughtShearCenter())
                return;
            double Cw = 0;
            foreach (CSectionCustomSegment s in mSegments)
                Cw += Math.Pow(s.Thickness, 3) * Math.Pow(s.Length, 3) / 36;
            mCw = Math.Max(mCw, Cw);
        }
        /// <summary>
        /// Returns the segment with the highest slenderness, or null when none is above 0.
        /// </summary>
        CSectionCustomSegment GetSlendererSegment()
        {
            double Slendeness = 0;
            CSectionCustomSegment Segment = null;
            foreach (CSectionCustomSegment s in mSegments)
            {
                if (s.Slenderness > Slendeness)
                {
                    Slendeness = s.Slenderness;
                    Segment = s;
                }
            }
            return Segment;
        }
        /// <summary>
        /// Considers only non-join segments with the requested orientation, and falls back to the
        /// whole section when none match.
        /// </summary>
        CSectionCustomSegment GetSlendererSegment(ESegmentOrientation SectionSegment)
        {
            double Slendeness = 0;
            CSectionCustomSegment Segment = null;
            foreach (CSectionCustomSegment s in mSegments)
            {
                if (s.SegmentLocation == SectionSegment && !s.IsJoin && s.Slenderness > Slendeness )
                {
                    Slendeness = s.Slenderness;
                    Segment = s;
                }
            }
            if (Segment != null)
                return Segment;
            else
                return GetSlendererSegment();
        }
        /// <summary>
        /// Open segments add L·t³/3. All closed segments are treated as one cell, using Bredt's
        /// 4A²/Σ(L/t). A 10×10 cell of thickness 1 gives 4·100²/40 = 1000.
        /// </summary>
        void CalculateThinWalledJandTormod()
        {
            mJ = 0;
            double A = 0;
            double beta = 0;
            // With no open segments maxt stays -INFINITE, so maxt/mJ is negative and the
            // closed-cell value wins in the Max below.
            double maxt = -MathEx.INFINITE;
            double mint = MathEx.INFINITE;
            foreach (CSectionCustomSegment s in mSegments)
            {
                if (s.Closed)
                {
                    xyz v = s.EndPoint.XYZ - s.StartPoint.XYZ;
                    // This is the signed distance from the origin to the segment line. Multiplied
                    // by the length and halved, it gives the signed triangle area, and the signed
                    // sum is the enclosed area wherever the origin lies.
                    double d = (s.StartPoint.XYZ.x * v.y - s.StartPoint.XYZ.y * v.x) / v.Length();
                    A += d * v.Length() / 2;
                    beta += s.Length / s.Thickness;
                    mint = Math.Min(mint, s.Thickness);
                }
                else
                {
                    maxt = Math.Max(maxt, s.Thickness);
                    mJ += s.Length * Math.Pow(s.Thickness, 3) / 3;
                }
            }
            // The sign depends on which way the cell runs, so only the magnitude is kept.
            A = Math.Abs(A);
            mTormod = 0;
            if (beta > MathEx.ZERO)
            {
                mJ += 4 * A * A / beta;
                
                if (A > MathEx.ZERO)
                    mTormod = 1 / (2 * A * mint); // Razón de torsión unitaria
            }
            // The open-part ratio maxt/mJ competes with the closed-cell ratio, and the larger one
            // is kept.
            mTormod = Math.Max(mTormod,maxt/mJ);
        }

        double Alpha(double Width, double Height) // Así se evitan los errores de convergencia numérica del límite real
        {
            if (Height > MathEx.ZERO)
            {
                // Taking the ratio as short side over long side keeps r in 0..1 whichever side is
                // larger. A square gives r=1 and 1/3-0.21·(11/12) ≈ 0.141.
                double r = Width / Height;
	            if (r > 1)
		            r = 1 / r;
	        
	            return (double)1/3 - (double)21/100*r*(1 - Math.Pow(r,4) / 12);
            }
            // A non-positive height gives 0.
            return 0;
        }

        void CalculateSolidJandTormod()
        {
            double Width = mMaxx - mMinx;
            double Height = mMaxy - mMiny;
            // exp(1.45·ln x) is x^1.45, where x is the area over the bounding-box area, so a full
            // rectangle keeps the rectangle formula. For a full 2×1 rectangle, Alpha ≈ 0.229 and J
            // ≈ 0.229·2·1³ ≈ 0.458.
            mJ = Math.Exp( 1.45 * Math.Log(mArea / (Width * Height)))  * Alpha(Width, Height) * Math.Max(Width, Height) * Math.Pow(Math.Min(Width, Height), 3);
            // Needs mr0, which CalculateProperties sets just before this call on the solid path.
            mTormod = 1 / mArea / mr0;
        }
        /// <summary>
        /// Each segment adds its projection on an axis times its thickness. A vertical segment from
        /// (0,0) to (0,10) with t=1 adds 10 to mAwt and 0 to mAwr.
        /// </summary>
        void CalculateAwrandAwt()
        {
            mAwr = 0; mAwt = 0;
            foreach (CSectionCustomSegment s in mSegments)
            {
                mAwt += Math.Abs(s.EndPoint.XYZ.y - s.StartPoint.XYZ.y) * s.Thickness;
                mAwr += Math.Abs(s.EndPoint.XYZ.x - s.StartPoint.XYZ.x) * s.Thickness;
            }
        }
        /// <summary>
        /// Widens the running x range, and adds t·L and L to the running totals while consecutive
        /// segments share centroid height Y. Otherwise it restarts them. Thickness therefore
        /// carries a sum of t·L, not a thickness. Zero-thickness segments change nothing.
        /// </summary>
        void AssignSegmentValues(CSectionCustomSegment Segment, ref double Y, ref double StartX, ref double EndX, ref double Thickness, ref double Length)
        {
            if (MathEx.IsZero(Segment.Thickness))
                return; 
            StartX = Math.Min(StartX, Math.Min(Segment.StartPoint.XYZ.x, Segment.EndPoint.XYZ.x));
            EndX = Math.Max(EndX, Math.Max(Segment.StartPoint.XYZ.x, Segment.EndPoint.XYZ.x));
            xyz g = Segment.GravityCenter;
            if (MathEx.IsZero(g.y - Y))
            {
                Thickness += Segment.Thickness * Segment.Length;
                Length += Segment.Length;
            }
            else
            {
                Thickness = Segment.Thickness * Segment.Length;
                Length = Segment.Length;
            }
            Y = Segment.GravityCenter.y;
        }

        /// <summary>
        /// O is the corner, and P and Q are the far ends of its two legs. It fails when either leg
        /// is shorter than Radius or when the legs are collinear.
        /// </summary>
        bool Fillet(int Divisions, double Radius, xyz O, xyz P, xyz Q, out xyz[] Points)
        {

            xyz OP = P - O;
            xyz OQ = Q - O;
            if (OP.Length() < Radius || OQ.Length() < Radius)
            {
                Points = null;
                return false;
            }
            OP = OP.Unitary();
            OQ = OQ.Unitary();
            double cosa = OP.DotBy(OQ);
            if (MathEx.IsEqual(Math.Abs(cosa), 1))
            {
                Points = null;
                return false;
            }
            // a is the turning angle at the corner and trz the tangent length. For a right angle,
            // a=π/2 and trz=Radius.
            double a = Math.PI - Math.Acos(cosa);
            double trz = Radius * Math.Tan(a / 2);
            xyz I = O + trz*OP;
            xyz z = OP.CrossBy(OQ);
            double ind = Math.Sign(z.z);
            // The arc center lies a distance Radius to the side of OP chosen by the sign of the
            // cross product, so the arc bends toward the inside of the corner.
            xyz K = I + ind * Radius * new xyz(-OP.y, OP.x);
            xyz KI = I.SubtractU(K);
            xyz unitario=xyz.UNITARY_X;
            double b = Math.Acos(unitario.DotBy(KI));
            // Acos only returns 0..π, so a downward KI is moved into π..2π. For example, KI=(0,-1)
            // gives b=3π/2.
            if (KI.y < -MathEx.ZERO)
                b = 2 * Math.PI - b;
            // Divisions+3 points: the two tangent points plus Divisions+1 vertices in between.
            Points = new xyz[Divisions + 3];
            Points[0] = K + Radius * new xyz(Math.Cos(b), Math.Sin(b));
            for (int i = 1; i <= Divisions + 1; i++)
            {
                double z1 = b-ind*( i - (double)1 / 2) * a / (Divisions+1);
                // The vertices sit at the mid-angles of equal steps, at radius R/cos(step/2), so
                // every chord touches the true arc. With Divisions=1 and a=π/2 the steps are π/4
                // and the radius is R/cos(π/8).
                Points[i] = K + Radius / Math.Cos(a / (Divisions+1) / 2) * new xyz(Math.Cos(z1), Math.Sin(z1));
            }
            Points[Divisions + 2] = K + Radius * new xyz(Math.Cos(b-ind*a), Math.Sin(b-ind*a));
            return true;
        }

        /// <summary>
        /// Non-join segments that touch Point, in mSegments order, become Previous and Next; join
        /// segments go to OtherSegments. It returns true only when exactly two non-join segments
        /// touch the point, compared by reference.
        /// </summary>
        bool FindPreviousAndNextSegment(CPoint Point, out CSectionCustomSegment Previous, out CSectionCustomSegment Next, List<CSectionCustomSegment> OtherSegments )
        {
            CSectionCustomSegment[] Intersection = new CSectionCustomSegment[2];
            int i = 0;
            Previous = null;
            Next = null;
            OtherSegments.Clear();
            foreach (CSectionCustomSegment s in mSegments)
            {
                if ((s.StartPoint == Point) || (s.EndPoint == Point))
                    if (s.IsJoin || i > 2)
                        OtherSegments.Add(s);
                    else
                    {
                        if (i < 2)
                            Intersection[i] = s;
                        i++;
                    }
            }
            Previous = Intersection[0];
            Next = Intersection[1];
            return i == 2;
        }

        void FindSmoothPoints(int StepCount, List<xyz[]> NewPoints, List<CPoint> OldPoints)
        {
            CSectionCustomSegment PreviousSegment, NextSegment;
            List<CSectionCustomSegment> others = new List<CSectionCustomSegment>();
            xyz[] Points;
            // This pass only collects results, so mPoints is not changed while it is being
            // iterated. NewPoints[k] pairs with OldPoints[k].
            foreach (CPoint p in mPoints)
            {
                if (!MathEx.IsZero(p.FilletRadious))
                {
                    others.Clear();
                    if (FindPreviousAndNextSegment(p, out PreviousSegment, out NextSegment, others)) 
                    {
                        CPoint P = (PreviousSegment.StartPoint == p) ? PreviousSegment.EndPoint : PreviousSegment.StartPoint;
                        CPoint Q = (NextSegment.StartPoint == p) ? NextSegment.EndPoint : NextSegment.StartPoint;

                        // Corners whose fillet fails stay sharp and are left out of both lists.
                        if (Fillet(StepCount, p.FilletRadious, p.XYZ, P.XYZ, Q.XYZ, out Points))
                        {
                            NewPoints.Add(Points);
                            OldPoints.Add(p);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Matches by reference, not by coordinates, so an equal point from another section is not
        /// found.
        /// </summary>
        CPoint FindPointInPointsCollection(IPoint Point)
        {
            foreach (CPoint p in mPoints)
                if (p == Point) return p;
            return null;
        }
        /// <summary>
        /// Segment must touch OldPoint: a segment that does not start at OldPoint has its end
        /// replaced.
        /// </summary>
        void ReconnectPoint(CSectionCustomSegment Segment, CPoint OldPoint, CPoint NewPoint)
        {
            if (Segment.StartPoint == OldPoint)
                Segment.StartPoint = NewPoint;
            else
                Segment.EndPoint = NewPoint;
        }

        void CreateAndReconnectPoints(List<xyz[]> NewPoints, List<CPoint> OldPoints)
        {
            for (int i = 0; i < OldPoints.Count; i++)
            {
                CSectionCustomSegment PreviousSegment, NextSegment;
                CPoint P = null, First = null;
                List<CSectionCustomSegment> others = new List<CSectionCustomSegment>();
                // The corner must still have exactly two non-join segments. Earlier corners only
                // moved their own ends, so shared segments still touch this one.
                if (FindPreviousAndNextSegment(OldPoints[i], out PreviousSegment, out NextSegment, others))
                {
                    for (int j = 0; j < NewPoints[i].GetLength(0); j++)
                    {
                        CPoint ant = P;
                        P = new CPoint(NewPoints[i][j].x,NewPoints[i][j].y);
                        mPoints.Add(P);
                        // The first polyline point takes the corner's place in the previous
                        // segment and in any join segments.
                        if (j == 0)
                        {
                            First = P;
                            ReconnectPoint(PreviousSegment, OldPoints[i], P);
                            foreach (CSectionCustomSegment s in others)
                                ReconnectPoint(s, OldPoints[i], P);
                        }
                        else
                        {
                            if (j == NewPoints[i].GetLength(0) - 1)
                            {
                                // The last point takes the corner's place in the next segment, and
                                // the join segments are moved on from First to this point.
                                ReconnectPoint(NextSegment, OldPoints[i], P);
                                foreach (CSectionCustomSegment s in others)
                                    ReconnectPoint(s, First, P);
                            }
                            // The chords run the way the previous segment runs, so a closed cell keeps one
                            // direction round it.
                            CSectionCustomSegment NewSegment = PreviousSegment.StartPoint == First
                                ? new CSectionCustomSegment(P, ant, PreviousSegment.Thickness, PreviousSegment.SectionType)
                                : new CSectionCustomSegment(ant, P, PreviousSegment.Thickness, PreviousSegment.SectionType);
                            NewSegment.Closed = PreviousSegment.Closed;
                            mSegments.Add(NewSegment);
                        }
                    }
                }
            }
        }

        void DeletePoints(List<CPoint> Points)
        {
            // No segment references the old corners after reconnection, so they can be dropped.
            // New points were appended, so indices before a removed point do not shift.
            foreach (CPoint p in Points)
                mPoints.Remove(p);
        }

        void DeleteSegmentsLengthZero()
        {
            // Going backwards keeps RemoveAt from skipping the item after each one it removes.
            // Zero-length pieces appear when a tangent point lands on a leg's far end.
            for (int i = mSegments.Count - 1; i >= 0; i--)
            {
                if (MathEx.IsZero(mSegments[i].Length))
                    mSegments.RemoveAt(i);
            }
        }
        /// <summary>
        /// The order is needed: collect first, then add points and segments, then remove corners
        /// and degenerate pieces. Cached properties are stale until CalculateProperties runs again.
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

        public ESectionType Type { get { return mType; } set { mType = value; } }
        public ISectionBuiltUp SectionBuiltUp { get { return mSectionBuiltUp; } }
        /// <summary>
        /// Returns the internal list itself. The loops cast each item to CSectionCustomSegment, and
        /// the Points loops to CPoint, so anything added here must be of those types.
        /// </summary>
        public IList<ISectionCustomSegment> Segments { get { return mSegments; } }
        public IList<IPoint> Points { get { return mPoints; } }
        public void CalculateSectionModulus()
        {
            // Extreme fiber distances are measured from the gravity center. Irr=100 with the top
            // fiber 5 above gives 20.
            mSrrPos = mIrr / (mMaxy - mGravityCenter.y); mSrrNeg = mIrr / (mGravityCenter.y - mMiny);
            mSttPos = mItt / (mMaxx - mGravityCenter.x); mSttNeg = mItt / (mGravityCenter.x - mMinx);
        }
        public void CalculatePrincipalSectionModulus()
        {
            // The principal limits are already relative to the gravity center. The minima are
            // negated so that both moduli come out positive.
            mSrrPPos = mIrrP / mMaxyP; mSrrPNeg = mIrrP / (-mMinyP);
            mSttPPos = mIttP / mMaxxP; mSttPNeg = mIttP / (-mMinxP);
        }
        public double MaxR { get { return mMaxx; } }
        public double MinR { get { return mMinx; } }
        public double MaxT { get { return mMaxy; } }
        public double MinT { get { return mMiny; } }
        public double MaxRP { get { return mMaxxP; } }
        public double MinRP { get { return mMinxP; } }
        public double MaxTP { get { return mMaxyP; } }
        public double MinTP { get { return mMinyP; } }
        /// <summary>
        /// Each call returns a new CPoint built from the stored center.
        /// </summary>
        public IPoint GravityCenter { get { return new CPoint(mGravityCenter); } }
        public IPoint PlasticCenter { get { return new CPoint(mPlasticCenter); } }
        public IPoint PrincipalPlasticCenter { get { return new CPoint(mPrincipalPlasticCenter); } }
        /// <summary>
        /// Holds references to the section's own point and segment lists. mw stays null for a point
        /// until its connected part is solved, and Calculate uses that to find the next unsolved
        /// part.
        /// </summary>
        private class CSectorialCoordinates
        {
            private List<IPoint> mPoints;
            private List<ISectionCustomSegment> mSegments;
            private double?[] mw;

            /// <summary>
            /// Writes one equation per point from every segment that touches it: Thickness/A times
            /// (w_i - w_j), with wCtt·Thickness on the right. The sign h is flipped when the point
            /// is the segment's end, so the segment's direction is respected.
            /// </summary>
            private void CalculateSubSection(Axis Axis, List<IPoint> SubPoints, List<ISectionCustomSegment> SubSegments)
            {
                double[,] coe = new double[SubPoints.Count, SubPoints.Count];
                double[] b = new double[SubPoints.Count];
                for (int i = 0; i < SubPoints.Count; i++)
                {
                    double h, wCtt, A;
                    int j;
                    foreach (CSectionCustomSegment s in SubSegments)
                    {
                        if (s.StartPoint == SubPoints[i] || s.EndPoint == SubPoints[i])
                        {
                            s.SectorialProperties(Axis, out wCtt, out A);
                            if (SubPoints[i] == s.StartPoint)
                            {
                                j = SubPoints.IndexOf(s.EndPoint);
                                h = 1;
                            }
                            else
                            {
                                j = SubPoints.IndexOf(s.StartPoint);
                                h = -1;
                            }
                            coe[i, i] += s.Thickness / A;
                            coe[i, j] -= s.Thickness / A;
                            b[i] -= h * wCtt * s.Thickness;
                        }
                    }
                }
                Matrixes.SolverGauss(ref coe, ref b);
                // The solution is shifted to zero mean before it is stored at each point's index
                // in the full list.
                Normalize(SubPoints, SubSegments, ref b);
                for (int i = 0; i < SubPoints.Count; i++)
                mw[mPoints.IndexOf(SubPoints[i])] = b[i];
            }

            private void Normalize(List<IPoint> SubPoints, List<ISectionCustomSegment> SubSegments, ref double[] w)
            {
                double a = 0, b = 0;
                // With no segments the area sum would be zero, so w is left unchanged.
                if (SubSegments.Count == 0) return;
                foreach (CSectionCustomSegment s in SubSegments)
                {
                    a += (w[SubPoints.IndexOf(s.StartPoint)] + w[SubPoints.IndexOf(s.EndPoint)]) / 2 * s.Thickness * s.Length;
                    b += s.Area;
                }
                for (int i = 0; i < SubPoints.Count; i++)
                    w[i] -= a / b;

            }
            public CSectorialCoordinates(List<IPoint> Points, List<ISectionCustomSegment> Segments)
            {
                // Every entry starts null, which marks a point as not yet solved.
                mw = new double?[Points.Count];
                mPoints = Points; mSegments = Segments;
            }
            public double this[int Index] {
                get
                {
                    // A point that was never solved reads as 0.
                    if (!mw[Index].HasValue)
                        return 0;
                    else
                        return mw[Index].Value;
                }
            }

            /// <summary>
            /// Repeats until no new points or segments are added. The loop adds the other endpoint
            /// of every segment that touches a point already included, so it gathers the segments
            /// connected to InitialPoint.
            /// </summary>
            public void GetSubSection(IPoint InitialPoint, List<IPoint> SubPoints, List<ISectionCustomSegment> SubSegments)
            {
                SubPoints.Clear(); SubSegments.Clear();
                SubPoints.Add(InitialPoint);
                int N = -1, M = -1;
                // N and M start at -1 to force the first pass. The loop stops after a pass that
                // adds nothing.
                while (N != SubPoints.Count || M != SubSegments.Count)
                {
                    N = SubPoints.Count; M = SubSegments.Count;
                    foreach (CSectionCustomSegment s in mSegments)
                    {
                        if (SubSegments.IndexOf(s) == -1)
                        {
                            if (SubPoints.IndexOf(s.StartPoint) >= 0 && SubPoints.IndexOf(s.EndPoint) == -1) SubPoints.Add(s.EndPoint);
                            if (SubPoints.IndexOf(s.EndPoint) >= 0 && SubPoints.IndexOf(s.StartPoint) == -1) SubPoints.Add(s.StartPoint);
                            if (SubPoints.IndexOf(s.StartPoint) >= 0 && SubPoints.IndexOf(s.EndPoint) >= 0 
                                && SubSegments.IndexOf(s) == -1) 
                                SubSegments.Add(s);
                        }
                    }
                }
            }

            public void Calculate(Axis Axis)
            {
                List<IPoint> SubPoints = new List<IPoint>();
                List<ISectionCustomSegment> SubSegments = new List<ISectionCustomSegment>();

                // Needs at least one point: mPoints[0] throws on an empty list.
                IPoint ip = mPoints[0];
                while (ip != null)
                {
                    GetSubSection(ip, SubPoints, SubSegments);
                    CalculateSubSection(Axis, SubPoints, SubSegments);
                    ip = null;
                    // Takes the first point still without a value as the seed for the next
                    // connected part, and ends once every point has one.
                    for (int i = 0; i < mPoints.Count; i++)
                        if (!mw[i].HasValue)
                        {
                            ip = mPoints[i];
                            break;
                        }
                }
            }
        }

    }
}
