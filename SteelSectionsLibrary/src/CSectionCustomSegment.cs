/*
 * Models one straight segment of a custom section and computes its share of the section
 * properties. An eSolid segment is one edge of a closed outline; any other type is treated as a
 * wall with thickness. The constructor and the point setters derive length, direction cosines and
 * area from the two endpoints, while the gravity centre is rebuilt on each read. The property
 * methods first move the endpoints into a local axis supplied by the caller. Walls are then
 * integrated along their length, and solid edges give trapezoid or Green's-theorem terms that add
 * up over all edges of the outline. The plastic and positive-area methods keep only the part with
 * positive local y.
 */
using System;
using MathExtensions;
using XYZ = MathExtensions.XYZ;

namespace SteelSectionsLibrary
{
    internal class CSectionCustomSegment : ISectionCustomSegment
    {
        private CPoint mStartPoint; //xyz
        private CPoint mEndPoint; //xyz
        /// <summary>
        /// Backs SegmentType; the value is only stored.
        /// </summary>
        private ESegmentType mRigid;

        private double mThickness;
        private CPoint mDelta; //xyz
        private double mLength;
        private double mArea;
        private bool mClosed;
        private bool mIsJoin;
        private XYZ.xyz mGravityCenter;
        /// <summary>
        /// Absolute direction cosines against the R and T axes, so both lie in 0..1 whichever way
        /// the segment runs.
        /// </summary>
        private double mCosA;
        private double mSinA;
        private ESectionType mSectionType;

        #region Helper Methods

        /// <summary>
        /// Must rerun whenever an endpoint is replaced. A zero-length segment divides 0 by 0 here,
        /// which leaves mCosA and mSinA as NaN.
        /// </summary>
        private void CalculateDependOnPointsProperties()
        {
            mDelta = new CPoint(mEndPoint.XYZ - mStartPoint.XYZ);
            mLength = mDelta.XYZ.Length();
            mCosA = Math.Abs(EndPoint.R - StartPoint.R) / mLength;
            mSinA = Math.Abs(EndPoint.T - StartPoint.T) / mLength;
            // For a solid edge, the area is the negated signed trapezoid between the edge and the
            // R axis; summed around a counter-clockwise outline these give the enclosed area.
            // Example: for the 2 by 3 rectangle, edge (2,3)→(0,3) gives −(0−2)(3+3)/2 = 6 and its
            // other three edges give 0.
            if (mSectionType == ESectionType.eSolid)
                mArea = -CalculateLineArea(mStartPoint.XYZ, mEndPoint.XYZ);
            else
                mArea = mLength * mThickness;
        }

        private void CalculateGravityCenter()
        {
            // A solid edge uses the centroid of the trapezoid under it; a wall uses its midpoint.
            if (mSectionType == ESectionType.eSolid)
                mGravityCenter = CalculateLineGravityCenter(mStartPoint.XYZ, mEndPoint.XYZ);
            else
                mGravityCenter = 0.5 * (mStartPoint.XYZ + mEndPoint.XYZ);
        }

        /// <summary>
        /// Per-edge Green's-theorem terms for a closed outline: Ir is the edge's share of ∫y²dA, It
        /// of ∫x²dA and Irt of ∫xy dA, signed so that a counter-clockwise loop sums to positive
        /// values. Example: edge (2,3)→(0,3) gives Ir = 2·(6/24)·36 = 18 and Irt = 9, the full
        /// ∫y²dA and ∫xy dA of the 2 by 3 rectangle at the origin.
        /// </summary>
        private void CalculateLineInertias(XYZ.xyz Start, XYZ.xyz End, out double Ir, out double It, out double Irt)
        {
            Ir = (Start.x - End.x) * ((End.y + Start.y) / 24.0) *
                            (MathEx.Sqr(End.y + Start.y) + MathEx.Sqr(End.y - Start.y));
            It = (End.y - Start.y) * ((End.x + Start.x) / 24.0) *
                            (MathEx.Sqr(End.x + Start.x) + MathEx.Sqr(End.x - Start.x));
            Irt = 0;
            // An edge with no change in x adds no product term, and skipping it also avoids
            // dividing by zero.
            if (!MathEx.IsZero(End.x - Start.x))
            {
                Irt = (1 / (Start.x - End.x)) *
                    (0.125 * MathEx.Sqr(End.y - Start.y) * (End.x + Start.x) * (End.x * End.x + Start.x * Start.x) +
                     0.3333333333333333 * (Start.y - End.y) * (-End.x * Start.y + Start.x * End.y) *
                     (End.x * End.x + End.x * Start.x + Start.x * Start.x)
                     + 0.25 * MathEx.Sqr(-End.x * Start.y + Start.x * End.y) * (End.x + Start.x));
            }
        }

        /// <summary>
        /// Signed area between the edge and the x axis; the caller negates it for solid outlines.
        /// </summary>
        private double CalculateLineArea(XYZ.xyz Start, XYZ.xyz End)
        {
            return (End.x - Start.x) * (End.y + Start.y) / 2.0;
        }

        private XYZ.xyz CalculateLineGravityCenter(XYZ.xyz Start, XYZ.xyz End)
        {
            // When the heights sum to zero the trapezoid has no area, so the origin is returned
            // instead of dividing by zero.
            if (MathEx.IsZero(End.y + Start.y))
                return new XYZ.xyz();
            // Example: (0,2)→(2,2) gives (1,1), the centre of the 2 by 2 square under the edge.
            return new XYZ.xyz(
                Start.x + (End.x - Start.x) * (2 * End.y + Start.y) / (3 * (End.y + Start.y)),
                (Start.y * Start.y + Start.y * End.y + End.y * End.y) / (3 * (End.y + Start.y))
                );
        }

        /// <summary>
        /// Gives the segment outline in local coordinates. For a solid edge this is its two
        /// endpoints. For a wall it is four corners offset by half the thickness each way, ordered
        /// start and end on one side, then end and start on the other, so consecutive points form a
        /// closed loop.
        /// </summary>
        private void GenerateSegmentRectangle(XYZ.Axis Axis, out XYZ.xyz[] Rectangle)
        {
            Axis.ToLocal(mGravityCenter);
            XYZ.xyz vStart = Axis.ToLocal(mStartPoint.XYZ);
            XYZ.xyz vEnd = Axis.ToLocal(mEndPoint.XYZ);
            XYZ.xyz vC = vEnd - vStart;
            XYZ.xyz vOrigin = XYZ.xyz.UNITARY_Z;
            // Crossing the direction with the z axis gives a vector across the segment, in the
            // plane, for the corner offsets.
            XYZ.xyz vD = vC.CrossByU(vOrigin);
            if (mSectionType == ESectionType.eSolid)
            {
                Rectangle = new XYZ.xyz[] { vStart, vEnd };
            }
            else
            {
                Rectangle = new XYZ.xyz[4];
                Rectangle[0] = new XYZ.xyz(vStart.x + vD.x * mThickness / 2.0, vStart.y + vD.y * mThickness / 2.0);
                Rectangle[1] = new XYZ.xyz(vEnd.x + vD.x * mThickness / 2.0, vEnd.y + vD.y * mThickness / 2.0);
                Rectangle[2] = new XYZ.xyz(vEnd.x - vD.x * mThickness / 2.0, vEnd.y - vD.y * mThickness / 2.0);
                Rectangle[3] = new XYZ.xyz(vStart.x - vD.x * mThickness / 2.0, vStart.y - vD.y * mThickness / 2.0);
            }
        }

        /// <summary>
        /// Clips the edge to local y ≥ 0. If both endpoints are below, the result is empty. If one
        /// is below, it moves to where the edge meets the local x axis, or stays where it is if
        /// CoplanarIntersection finds no crossing.
        /// </summary>
        private void GeneratePositiveSegmentLine(XYZ.Axis Axis, out XYZ.xyz[] Line)
        {
            Line = new XYZ.xyz[2];
            Line[0] = Axis.ToLocal(mStartPoint.XYZ);
            Line[1] = Axis.ToLocal(mEndPoint.XYZ);
            if ((Line[0].y < 0) && (Line[1].y < 0))
            {
                Line = new XYZ.xyz[0];
                return;
            }
            if (Line[0].y < 0)
            {
                XYZ.xyz vInt = new XYZ.xyz();
                if (XYZ.MathXYZ.CoplanarIntersection(Line[0], Line[1],
                    XYZ.xyz.ZERO, XYZ.xyz.UNITARY_X, out vInt))
                    Line[0] = vInt;
            }
            else if (Line[1].y < 0)
            {
                XYZ.xyz vInt = new XYZ.xyz();
                if (XYZ.MathXYZ.CoplanarIntersection(Line[0], Line[1],
                    XYZ.xyz.ZERO, XYZ.xyz.UNITARY_X, out vInt))
                    Line[1] = vInt;
            }
        }

        /// <summary>
        /// Clips the wall rectangle to local y &gt; 0 by walking each edge I→J, with J wrapping to
        /// 0. A corner above the axis is kept, and the crossing is added when the next corner is at
        /// or below. From a corner at or below, only the crossing into the upper side is added.
        /// Corners lying exactly on the axis are left out, and their crossing point stands in for
        /// them.
        /// </summary>
        private void GeneratePositiveSegmentRectangle(XYZ.Axis Axis, out XYZ.xyz[] Polygon)
        {
            int I;
            int J;
            XYZ.xyz vInt = new XYZ.xyz();
            XYZ.xyz[] vRectangle;
            GenerateSegmentRectangle(Axis, out vRectangle);
            // A four-corner convex shape cut by one line has at most five corners; Array.Resize
            // trims the array to count afterwards.
            Polygon = new XYZ.xyz[5];
            int count = 0;
            for (I = 0; I < vRectangle.GetLength(0); I++)
            {
                if (I == vRectangle.GetLength(0) - 1) J = 0;
                else J = I + 1;
                if (vRectangle[I].y > 0)
                {
                    Polygon[count] = vRectangle[I];
                    count += 1;
                    if ((vRectangle[J].y <= 0) && (XYZ.MathXYZ.CoplanarIntersection(vRectangle[I]
                        , vRectangle[J], XYZ.xyz.ZERO, XYZ.xyz.UNITARY_X, out vInt))
                        && (vRectangle[I] != vInt))
                    {
                        Polygon[count] = vInt;
                        count += 1;
                    }
                }
                else if ((vRectangle[J].y > 0) && (XYZ.MathXYZ.CoplanarIntersection(vRectangle[I]
                        , vRectangle[J], XYZ.xyz.ZERO, XYZ.xyz.UNITARY_X, out vInt))
                        && (vRectangle[J] != vInt))
                {
                    Polygon[count] = vInt;
                    count += 1;
                }
            }
            Array.Resize(ref Polygon, count);
        }

        #endregion

        #region Constructors

        public CSectionCustomSegment(CPoint StartPoint, CPoint EndPoint
                                      , double Thickness
                                      , ESectionType SectionType)
        {
            mSectionType = SectionType;
            mStartPoint = StartPoint;
            mEndPoint = EndPoint;
            mThickness = Thickness;
            CalculateDependOnPointsProperties();
        }

        #endregion

        #region ISectionCustomSegment Members

        IPoint ISectionCustomSegment.StartPoint => mStartPoint;

        IPoint ISectionCustomSegment.EndPoint => mEndPoint;

        /// <summary>
        /// Area of the part on the positive-y side of Axis, as AreaXY reports for the clipped
        /// points.
        /// </summary>
        public void CalculatePositiveArea(XYZ.Axis Axis, out double Area)
        {
            XYZ.xyz[] vPolygon;
            if (mSectionType == ESectionType.eSolid)
                GeneratePositiveSegmentLine(Axis, out vPolygon);
            else
                GeneratePositiveSegmentRectangle(Axis, out vPolygon);
            Area = XYZ.MathXYZ.AreaXY(vPolygon);
        }

        /// <summary>
        /// First moment about the local x axis of the part on the positive-y side: its area times
        /// its centroid height.
        /// </summary>
        public void CalculatePlasticModulus(XYZ.Axis Axis, out double Z)
        {
            XYZ.xyz vCentroid = new XYZ.xyz();
            double vArea = 0;
            XYZ.xyz[] vPolygon;
            if (mSectionType == ESectionType.eSolid)
                GeneratePositiveSegmentLine(Axis, out vPolygon);
            else
                GeneratePositiveSegmentRectangle(Axis, out vPolygon);
            XYZ.MathXYZ.GravityCenterAndAreaXY(vPolygon, out vCentroid, out vArea);
            Z = vArea * vCentroid.y;
        }

        /// <summary>
        /// A solid edge gives its own Green's-theorem terms. A wall sums the terms of its four
        /// rectangle edges, with index 3 wrapping to 0, which yields the rectangle's complete
        /// second moments in local axes.
        /// </summary>
        public void CalculateInertias(XYZ.Axis Axis, out double Ir, out double It, out double Irt)
        {
            XYZ.xyz[] vRectangle;
            GenerateSegmentRectangle(Axis, out vRectangle);

            Ir = 0;
            It = 0;
            Irt = 0;

            if (mSectionType == ESectionType.eSolid)
                CalculateLineInertias(vRectangle[0], vRectangle[1], out Ir, out It, out Irt);
            else
            {
                double iIr;
                double iIt;
                double iIrt;
                for (int i = 0; i < vRectangle.GetLength(0); i++)
                {
                    CalculateLineInertias(vRectangle[i], vRectangle[i == 3 ? 0 : i + 1], out iIr, out iIt, out iIrt);
                    Ir += iIr;
                    It += iIt;
                    Irt += iIrt;
                }
            }
        }

        /// <summary>
        /// Thin-wall estimate of ∫|y|dA and ∫|x|dA. The wall is split where the local coordinate
        /// crosses zero, at a fraction s of its length, and each part adds its area times the
        /// absolute coordinate at its middle. Example: y from −2 to 6, length 8 and thickness 1
        /// give s = 0.25, parts 2·1 = 2 and 6·3 = 18, so Zr = 20. mLength and mThickness are used
        /// for solid edges too.
        /// </summary>
        public void CalculatePlasticModulus(XYZ.Axis Axis, out double Zr, out double Zt)
        {
            XYZ.xyz vStart = Axis.ToLocal(mStartPoint.XYZ);
            XYZ.xyz vEnd = Axis.ToLocal(mEndPoint.XYZ);
            XYZ.xyz vDelta = vEnd - vStart;
            // A segment parallel to the axis takes s = 1, so it is counted as a single part.
            double scalefactor = MathEx.IsZero(vDelta.y) ? 1 : -vStart.y / vDelta.y;
            // Clamping puts a segment that lies wholly on one side into one part; for example, y
            // from 1 to 3 gives s = −0.5, which is clamped to 0.
            scalefactor = Math.Max(0, Math.Min(1, scalefactor));
            Zr = Math.Abs(vStart.y + vDelta.y * scalefactor / 2) * mLength * scalefactor * mThickness +
                 Math.Abs(vStart.y + vDelta.y * (1 + scalefactor) / 2) * mLength * (1 - scalefactor) * mThickness;

            scalefactor = Math.Abs(vDelta.x) < MathEx.ZERO ? 1 : -vStart.x / vDelta.x;
            scalefactor = Math.Max(0, Math.Min(1, scalefactor));
            Zt = Math.Abs(vStart.x + vDelta.x * scalefactor / 2) * mLength * scalefactor * mThickness +
                 Math.Abs(vStart.x + vDelta.x * (1 + scalefactor) / 2) * mLength * (1 - scalefactor) * mThickness;
        }

        /// <summary>
        /// jr = ∫y(x²+y²)dA and jt = ∫x(x²+y²)dA over the wall. Each is integrated exactly with x
        /// and y varying linearly along the segment, then multiplied by thickness and length.
        /// </summary>
        public void Calculatejrjt(XYZ.Axis Axis, out double jr, out double jt)
        {
            XYZ.xyz vStart = Axis.ToLocal(mStartPoint.XYZ);
            XYZ.xyz vEnd = Axis.ToLocal(mEndPoint.XYZ);
            XYZ.xyz vDelta = vEnd - vStart;
            jr = (vStart.y * vStart.y * vStart.y + vStart.y * vStart.y * vDelta.y * 3 / 2 +
                vStart.y * vDelta.y * vDelta.y + vDelta.y * vDelta.y * vDelta.y / 4) * mThickness * mLength +
                (vStart.y * vStart.x * vStart.x + vStart.x * vStart.y * vDelta.x +
                vStart.y * vDelta.x * vDelta.x / 3 + vDelta.y * vStart.x * vStart.x / 2 +
                vStart.x * vDelta.y * vDelta.x * 2 / 3 + vDelta.y * vDelta.x * vDelta.x / 4) *
                mThickness * mLength;

            jt = (vStart.x * vStart.x * vStart.x + vStart.x * vStart.x * vDelta.x * 3 / 2 +
                vStart.x * vDelta.x * vDelta.x + vDelta.x * vDelta.x * vDelta.x / 4) * mThickness * mLength +
                (vStart.x * vStart.y * vStart.y + vStart.y * vStart.x * vDelta.y +
                vStart.x * vDelta.y * vDelta.y / 3 + vDelta.x * vStart.y * vStart.y / 2 +
                vStart.y * vDelta.x * vDelta.y * 2 / 3 + vDelta.x * vDelta.y * vDelta.y / 4) *
                mThickness * mLength;
        }

        /// <summary>
        /// b is the local length and rc is the signed perpendicular distance from the local origin
        /// to the segment's line, the cross product of start and direction divided by b. A
        /// zero-length segment divides by zero. Example: (0,5)→(4,5) gives b = 4 and rc = −5.
        /// </summary>
        public void SectorialProperties(XYZ.Axis Axis, out double rc, out double b)
        {
            XYZ.xyz vStart = Axis.ToLocal(mStartPoint.XYZ);
            XYZ.xyz vEnd = Axis.ToLocal(mEndPoint.XYZ);
            XYZ.xyz vDelta = vEnd - vStart;
            b = vDelta.Length();
            rc = (vStart.x * vDelta.y) / b - (vStart.y * vDelta.x) / b;
        }

        public ESectionType SectionType => mSectionType;

        public IPoint Delta => mDelta;

        /// <summary>
        /// Replacing the point reruns the derived values. Moving the existing CPoint through its
        /// XYZ setter does not refresh Length, Area or the cosines.
        /// </summary>
        public CPoint StartPoint {
            get => mStartPoint;
            set
            {
                mStartPoint = value;
                CalculateDependOnPointsProperties();
            }
        }

        public CPoint EndPoint {
            get => mEndPoint;
            set
            {
                mEndPoint = value;
                CalculateDependOnPointsProperties();
            }
        }

        public double Length => mLength;

        /// <summary>
        /// The extents widen by half the thickness times the sine for R and the cosine for T. A
        /// horizontal wall 10 thick reaches 5 past its line in T and no further in R. The widening
        /// applies to solid edges as well.
        /// </summary>
        public double MaxR => Math.Max(mStartPoint.XYZ.x + mSinA * mThickness / 2
                                       , mEndPoint.XYZ.x + mSinA * mThickness / 2);

        public double MinR => Math.Min(mStartPoint.XYZ.x - mSinA * mThickness / 2
                                       , mEndPoint.XYZ.x - mSinA * mThickness / 2);

        public double MaxT => Math.Max(mStartPoint.XYZ.y + mCosA * mThickness / 2
                                       , mEndPoint.XYZ.y + mCosA * mThickness / 2);

        public double MinT => Math.Min(mStartPoint.XYZ.y - mCosA * mThickness / 2
                                       , mEndPoint.XYZ.y - mCosA * mThickness / 2);

        public double Thickness => mThickness;

        public double Area => mArea;

        public ESegmentType SegmentType { get => mRigid; set => mRigid = value; }

        public bool Closed { get => mClosed; set => mClosed = value; }

        public bool IsJoin { get => mIsJoin; set => mIsJoin = value; }

        public XYZ.xyz GravityCenter
        {
            get
            {
                // Recomputed on every read. MiddlePoint reads it through this getter, so it is
                // always current.
                CalculateGravityCenter();
                return mGravityCenter;
            }
        }

        /// <summary>
        /// Zero thickness returns 0 rather than dividing by zero.
        /// </summary>
        public double Slenderness => MathEx.IsZero(mThickness) ? 0 : mLength / mThickness;

        /// <summary>
        /// At exactly 45 degrees the two orientation members disagree: this one needs sinA to be
        /// strictly greater and so reports Horizontal, while Orientation accepts equality and
        /// reports Vertical.
        /// </summary>
        public ESegmentOrientation SegmentLocation => MathEx.IsGreaterThan(mSinA, mCosA)
                    ? ESegmentOrientation.Vertical
                    : ESegmentOrientation.Horizontal;

        /// <summary>
        /// For a solid edge this is the trapezoid centroid rather than the middle of the segment.
        /// </summary>
        public IPoint MiddlePoint => new CPoint(GravityCenter);

        public ESegmentOrientation Orientation =>
            MathEx.IsLessOrEqualThan(Math.Abs(EndPoint.R - StartPoint.R),
                Math.Abs(EndPoint.T - StartPoint.T))
                ? ESegmentOrientation.Vertical
                : ESegmentOrientation.Horizontal;

        #endregion
    }
}
