using System;
using System.Collections.Generic;
using Bentley.GeometryNET;
using Bentley.Structural.GeometryApi1;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
    {
    /// <summary>
    /// Represents a curve in 2D space.
    /// </summary>
    public abstract class Curve2D : Geometric2D<Curve2D>, ICurve2D
        {
        // Caches
        private CurvePrimitive m_cachedCurvePrimitive;
        /// <summary>
        /// Each cache starts null and is filled once by its property. It is never cleared in this
        /// class, so the curve's geometry must not change after the first read.
        /// </summary>
        private Point2D m_cachedStartPoint; // public StartPoint property takes care of populating these.
        private Point2D m_cachedEndPoint;

        #region Abstract methods

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="InitABGPrimitive"]/remarks/*' />
        protected abstract CurvePrimitive BuildCurvePrimitive();

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="InitStartEndPoints"]/remarks/*' />
        protected abstract Point2D BuildStartPoint();

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="InitStartEndPoints"]/remarks/*' />
        protected abstract Point2D BuildEndPoint();

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="IsClosed()"]/remarks/*' />
        public abstract bool IsClosed(double proportionalTolerance, double absoluteTolerance);

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="CurveType"]/remarks/*' />
        public abstract Curve2DType CurveType { get; }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="Length()"]/remarks/*' />
        public abstract double Length();

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="ClosestPoint"]/remarks/*' />
        internal abstract DPoint3d InternalClosestPoint(DPoint3d point, bool boundedAtStart, bool boundedAtEnd, out double fraction);

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="ReversedCurve()--protected"]/remarks/*' />
        protected abstract Curve2D InternalReversed();

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="PortionOfCurve():protected"]/remarks/*' />
        protected abstract Curve2D InternalPortion(double startFraction, double endFraction);

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="ToPolyline()"]/remarks/*' />
        public abstract Polyline2D ToPolyline(double maxError);
        #endregion

        #region Explicitly implemented ICurve2D methods for the API 1 backward compatibility
        /// <summary>
        /// These explicit members adapt the interface types by converting arguments and results
        /// with SC.Cast, then forward to the public members of this class.
        /// </summary>
        Curve2DType ICurve2D.CurveType
            {
            get { return CurveType; }
            }

        IPoint2D ICurve2D.StartPoint
            {
            get { return StartPoint; }
            }

        IPoint2D ICurve2D.EndPoint
            {
            get { return EndPoint; }
            }

        IVector2D ICurve2D.StartUnitTangent
            {
            get { return StartUnitTangent; }
            }

        IVector2D ICurve2D.EndUnitTangent
            {
            get { return EndUnitTangent; }
            }

        double ICurve2D.Length()
            {
            return Length();
            }

        IPoint2D ICurve2D.PointAtFraction(double fraction)
            {
            return PointAtFraction(fraction);
            }

        ICurvePointDetails2D ICurve2D.PointDetailsAtFraction(double fraction)
            {
            return PointDetailsAtFraction(fraction);
            }

        IPoint2D ICurve2D.ClosestPointBounded(IPoint2D point)
            {
            // The interface point is converted before the call, so the bounded search runs exactly
            // as it does for a Point2D caller.
            return ClosestPointBounded(SC.Cast(point));
            }

        ICurvePointDetails2D ICurve2D.ClosestPointBoundedDetails(IPoint2D point)
            {
            return ClosestPointBoundedDetails(SC.Cast(point));
            }

        IPoint2D ICurve2D.ClosestPointUnbounded(IPoint2D point)
            {
            return ClosestPointUnbounded(SC.Cast(point));
            }

        ICurvePointDetails2D ICurve2D.ClosestPointUnboundedDetails(IPoint2D point)
            {
            return ClosestPointUnboundedDetails(SC.Cast(point));
            }

        double ICurve2D.DistanceBounded(IPoint2D point)
            {
            return DistanceBounded(SC.Cast(point));
            }

        double ICurve2D.DistanceUnbounded(IPoint2D point)
            {
            return DistanceUnbounded(SC.Cast(point));
            }

        double ICurve2D.FractionBounded(IPoint2D point)
            {
            return FractionBounded(SC.Cast(point));
            }

        double ICurve2D.FractionUnbounded(IPoint2D point)
            {
            return FractionUnbounded(SC.Cast(point));
            }

        IList<IGeometric2D> ICurve2D.Intersections(ICurve2D otherCurve)
            {
            // Every list-returning intersection member here can get null back when nothing
            // intersects, so the cast helper must handle a null list.
            return SC.Cast1(Intersections(SC.Cast(otherCurve)));
            }

        IList<IPoint2D> ICurve2D.IntersectionPoints(ICurve2D otherCurve)
            {
            return SC.Cast1(IntersectionPoints(SC.Cast(otherCurve)));
            }

        IList<ICurve2D> ICurve2D.IntersectionCurves(ICurve2D otherCurve)
            {
            return SC.Cast1(IntersectionCurves(SC.Cast(otherCurve)));
            }

        IList<ICurveIntersectionDetails2D> ICurve2D.IntersectionDetails(ICurve2D otherCurve)
            {
            return SC.Cast1(IntersectionDetails(SC.Cast(otherCurve)));
            }

        ICurve2D ICurve2D.Translated(IVector2D distance)
            {
            return Translated(SC.Cast(distance));
            }

        ICurve2D ICurve2D.RotatedAbout(IPoint2D center, double angle)
            {
            return RotatedAbout(SC.Cast(center), angle);
            }

        ICurve2D ICurve2D.Rotated(double angle)
            {
            return Rotated(angle);
            }

        ICurve2D ICurve2D.MirroredAboutYAxis()
            {
            return MirroredAboutYAxis();
            }

        ICurve2D ICurve2D.Scaled(double scaleFactor)
            {
            return Scaled(scaleFactor);
            }

        ICurve2D ICurve2D.Reversed()
            {
            return Reversed();
            }

        ICurve2D ICurve2D.Portion(double startFraction, double endFraction)
            {
            return Portion(startFraction, endFraction);
            }

        IPolyline2D ICurve2D.ToPolyline(double maxError)
            {
            return ToPolyline(maxError);
            }

        bool ICurve2D.IsClosed(double proportionalTolerance, double absoluteTolerance)
            {
            return IsClosed(proportionalTolerance, absoluteTolerance);
            }

        bool ICurve2D.IsCcw()
            {
            return IsCcw();
            }
        #endregion // end: Explicit implementations of ICurve2D

        #region Cache Management
        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="BuildCaches()"]/remarks/*' />
        public override void BuildCaches()
            {
            // Populate the start and end point caches.
            var start = StartPoint;
            // Reading the properties fills the caches. The local values are not used afterwards.
            var end = EndPoint;

            // Populate the CurvePrimitive cache.
            var prim = BGCurvePrimitive();

            // Now let the base class do it's stuff, to polulate the caches of the base class itself.
            base.BuildCaches();
            }

        #region internal protected cache management methods

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="CurvePrimitive"]/remarks/*' />
        public CurvePrimitive BGCurvePrimitive()
            {
            // A null field means the primitive has not been built yet.
            if (m_cachedCurvePrimitive != null) 
                return m_cachedCurvePrimitive;

            // Build and set the cache
            SetCachedCurvePrimitive(BuildCurvePrimitive());

            // Return the field, not the built value. If two threads race, only the first stored
            // primitive survives, and every caller gets that one.
            return m_cachedCurvePrimitive;
            }

        /// <summary>
        /// Sets the cached CurvePrimitive.
        /// </summary>
        /// <param name="primitive">Primitive to be set in the cache. Must not be null.</param>
        internal void SetCachedCurvePrimitive(CurvePrimitive primitive)
            {
            // The swap happens only while the field is still null. A later call never replaces an
            // existing primitive, and a null argument leaves the cache empty.
            System.Threading.Interlocked.CompareExchange<CurvePrimitive>(ref m_cachedCurvePrimitive, primitive, null);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="StartPoint"]/remarks/*' />
        public Point2D StartPoint
            {
            get
                {
                if (m_cachedStartPoint != null) 
                    return m_cachedStartPoint;

                // Set cache
                SetCachedStartPoint(BuildStartPoint());

                // The field is re-read because another thread may have stored its point first. All
                // callers then share one Point2D instance.
                return m_cachedStartPoint;
                }
            }
        
        /// <summary>
        /// Sets the cached start point.
        /// </summary>
        /// <param name="startPoint">Start point to be set in the cache. Must not be null.</param>
        internal void SetCachedStartPoint(Point2D startPoint)
            {
            // First writer wins, so BuildStartPoint may run more than once under contention. Only
            // one result is kept.
            System.Threading.Interlocked.CompareExchange<Point2D>(ref m_cachedStartPoint, startPoint, null);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="EndPoint"]/remarks/*' />
        public Point2D EndPoint
            {
            get 
                {
                if (m_cachedEndPoint != null) 
                    return m_cachedEndPoint;

                // Set the cache
                SetCachedEndPoint(BuildEndPoint());

                // The field is re-read for the same reason as the start point. The stored instance
                // is the one returned.
                return m_cachedEndPoint;
                }
            }

        /// <summary>
        /// Sets the cached end point.
        /// </summary>
        /// <param name="endPoint">End point to be set in the cache. Must not be null.</param>
        internal void SetCachedEndPoint(Point2D endPoint)
            {
            // Only a null field is replaced. A later call with a different point has no effect.
            System.Threading.Interlocked.CompareExchange<Point2D>(ref m_cachedEndPoint, endPoint, null);
            }

        /// <summary>
        /// Returns the cached start or end point in the 0 and 1 cases, for any other
        /// fraction a new point is created from the input point.
        /// </summary>
        /// <param name="fraction">Fraction to use as a switch statement.</param>
        /// <param name="point">Point to use for any other fraction.</param>
        /// <returns>Point <see cref="Point2D"/>.</returns>
        public Point2D CachedPoint(double fraction, DPoint3d point)
            {
            // This is an exact floating-point comparison. Only fractions of exactly 0.0 or 1.0
            // reuse the cached end points; 1e-15 builds a new point from the argument.
            if (fraction == 0.0) 
                return StartPoint;

            if (fraction == 1.0) 
                return EndPoint;

            // For any other fraction, including values outside [0, 1] from unbounded searches, a
            // new point is made from the given coordinates.
            return new Point2D(point);
            }
        #endregion
        #endregion

        #region Unit Tangent Vectors
        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="StartUnitTangent"]/remarks/*' />
        public virtual Vector2D StartUnitTangent
            {
            get
                {
                DPoint3d pointStart, pointEnd;
                DVector3d tangentStart, tangentEnd;
                // The primitive returns both ends in one call, so the end values are read and
                // ignored here.
                BGCurvePrimitive().GetStartEnd(out pointStart, out pointEnd, out tangentStart, out tangentEnd);

                // Convert the Vector3d tangent into a Vector2d and return it.
                // The assumption that a 3 dim tangent vector can be cast to a 2 dim is unsafe.
                // If we wanted to be safe we cold call DPoint2d::DFromDPoint3d(...) and check the returned codes i.e. normalizationSucceeded, projectionSucceeded
                return new Vector2D(tangentStart);
                }
            }
        #endregion

        #region Parameterization Functions
        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="PointAtFraction(fraction)"]/remarks/*' />
        public virtual Point2D PointAtFraction(double fraction)
            {
            DPoint3d point;
            // The fraction is handed to the primitive unchanged. Values outside [0, 1] give points
            // on the curve's extension, as the primitive defines it.
            BGCurvePrimitive().FractionToPoint(fraction, out point);
            return new Point2D(point);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="PointDetailsAtFraction(fraction)"]/remarks/*' />
        public virtual CurvePointDetails2D PointDetailsAtFraction(double fraction)
            {
            DPoint3d point3d;
            DVector3d derivUnnormalized;
            BGCurvePrimitive().FractionToPoint(fraction, out point3d, out derivUnnormalized);

            // Use the cached point in the 0 and 1 fraction case. If not the CachedPoint() method creates a point from the input point.
            Point2D point = CachedPoint(fraction, point3d);

            // At this stage we have computed the un-normalized tangent, normalize it.
            // Then convert to Vector2D and return the composite structure
            // We are not checking that the underlying point is a 2D point in the XY plane (z=0). We are assuming that we are dealing
            // with a curve primitive in the XY plane. Even if this assumption is false the Z value in the returned vector will be discarded.
            derivUnnormalized.TryNormalizeInPlace();
            // If normalization fails, for example with a zero derivative, the vector is still
            // built from whatever the derivative then holds.
            Vector2D tangentVector = new Vector2D(derivUnnormalized);

            return new CurvePointDetails2D(point, fraction, tangentVector, this);
            }
        #endregion

        #region Distance from - & - Closest Point To Curve 
        #region bounded versions 

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="ClosestPoint"]/remarks/*' />
        public Point2D ClosestPointBounded(Point2D point)
            {
            bool isBounded = true;
            return ClosestPoint(point, isBounded);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="ClosestPoint"]/remarks/*' />
        public Point2D ClosestPointUnbounded(Point2D point)
            {
            bool isBounded = false;
            return ClosestPoint(point, isBounded);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="ClosestPoint"]/remarks/*' />
        public Point2D ClosestPoint(Point2D point, bool bounded)
            {
            double fractionOnCurve;
            // The same flag bounds both ends, so a half-bounded search is not available through
            // this method.
            DPoint3d pointOnCurve = InternalClosestPoint(point.ToDPoint3d(), bounded, bounded, out fractionOnCurve);
            return CachedPoint(fractionOnCurve, pointOnCurve); // code in caller ala try get point at fraction, saves up to 1 call to DPoint3d::FractionToPoint
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="ClosestPoint"]/remarks/*' />
        public CurvePointDetails2D ClosestPointBoundedDetails(Point2D point)
            {
            bool isBounded = true;
            return ClosestPointDetails(point, isBounded);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="ClosestPoint"]/remarks/*' />
        public CurvePointDetails2D ClosestPointUnboundedDetails(Point2D point)
            {
            bool isBounded = false;
            return ClosestPointDetails(point, isBounded);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="ClosestPoint"]/remarks/*' />
        public CurvePointDetails2D ClosestPointDetails(Point2D point, bool bounded)
            { 
            double closestPointFraction;
            // Only the fraction is kept. The point and tangent are recomputed by
            // PointDetailsAtFraction, which also reuses the cached ends at exactly 0 or 1.
            InternalClosestPoint(point.ToDPoint3d(), bounded, bounded, out closestPointFraction);
            return PointDetailsAtFraction(closestPointFraction);
            }
        #endregion

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="DistanceUnbounded()"]/remarks/*' />
        public double DistanceUnbounded(Point2D point)
            {
            bool boundToCurveRange = false;
            return Distance(point, boundToCurveRange);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="DistanceBounded()"]/remarks/*' />
        public double DistanceBounded(Point2D point)
            {
            bool boundToCurveRange = true;
            return Distance(point, boundToCurveRange);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="Distance()"]/remarks/*' />
        public double Distance(Point2D point, bool bounded)
            {
            double closestPointFraction;
            // When unbounded, the closest point may lie on the curve's extension, so the distance
            // can be smaller than the bounded distance.
            DPoint3d closestPoint = InternalClosestPoint(point.ToDPoint3d(), bounded, bounded, out closestPointFraction);
            return closestPoint.Distance(point.ToDPoint3d());
            }

        /// <summary>
        /// Returns the fraction of the closest point on the curve, bounded to the curve range.
        /// </summary>
        /// <param name="point">The point to project onto the curve.</param>
        /// <returns>The fraction of the closest point.</returns>
        public double FractionBounded(Point2D point)
            {
            bool boundToCurveRange = true;
            return Fraction(point, boundToCurveRange);
            }

        /// <summary>
        /// Returns the fraction of the closest point on the unbounded curve.
        /// </summary>
        /// <param name="point">The point to project onto the curve.</param>
        /// <returns>The fraction of the closest point.</returns>
        public double FractionUnbounded(Point2D point)
            {
            bool boundToCurveRange = false;
            return Fraction(point, boundToCurveRange);
            }

        /// <summary>
        /// Returns the fraction of the closest point on the curve.
        /// </summary>
        /// <param name="point">The point to project onto the curve.</param>
        /// <param name="bounded">Whether the search is bounded to the curve range.</param>
        /// <returns>The fraction of the closest point.</returns>
        public double Fraction(Point2D point, bool bounded)
            {
            double closestPointFraction;
            InternalClosestPoint(point.ToDPoint3d(), bounded, bounded, out closestPointFraction);
            // When unbounded, the returned fraction may fall outside [0, 1].
            return closestPointFraction;
            }
        #endregion
        
        #region Unit Tangent Vector
        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="EndUnitTangent"]/remarks/*' />
        public virtual Vector2D EndUnitTangent
            {
            get
                {
                DPoint3d startPoint, endPoint;
                DVector3d startTangent, endTangent;
                BGCurvePrimitive().GetStartEnd(out startPoint, out endPoint, out startTangent, out endTangent);
                // The Z component of the 3D tangent is dropped when it becomes a 2D vector.
                return new Vector2D(endTangent);
                }
            }
        #endregion

        #region Intersections
        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="IntersectionDetails"]/remarks/*' />
        public List<CurveIntersectionDetails2D> IntersectionDetails(Curve2D otherCurve)
            {
            bool includePointIntersections = true;
            bool includeCurveIntersections = true;
            
            return InternalIntersectionDetails(otherCurve, includePointIntersections, includeCurveIntersections);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="Intersections"]/remarks/*' />
        public List<Geometric2D> Intersections(Curve2D otherCurve)
            {
            bool includePointIntersections = true;
            bool includeCurveIntersections = true;

            List<CurveIntersectionDetails2D> intersectionDetails = InternalIntersectionDetails(otherCurve, includePointIntersections, includeCurveIntersections);

            // Null, not an empty list, means no intersections. Callers must check for it.
            if (intersectionDetails == null)
                return null;

            // Convert to a list of Geometric2D intersections.
            return intersectionDetails.ConvertAll(delegate(CurveIntersectionDetails2D element)
                {
                // Each element is either a point or a curve, according to which constructor built
                // it.
                return element.Intersection;
                });
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="IntersectionPoints"]/remarks/*' />
        public List<Point2D> IntersectionPoints(Curve2D otherCurve)
            {
            // If the otherCurve is a LineSegment2D then we should actually call otherCurve's IntersectionPoints version, 
            // because that's the one that is optimized.
            // Else if "this" (not otherCurve) is a LineSegment2D then we should call IntersectionPoints from otherCurve with "this" as argument.
            LineSegment2D otherLineSegment = otherCurve as LineSegment2D;
            // The static type LineSegment2D selects the virtual overload below, which derived
            // classes may override.
            if (otherLineSegment != null)
                return this.IntersectionPoints(otherLineSegment);

            LineSegment2D thisLineSegment = this as LineSegment2D;
            // The arguments are swapped so the other curve's LineSegment2D overload runs. The
            // points are the same, but their order comes from the other curve's search.
            if (thisLineSegment != null)
                return otherCurve.IntersectionPoints(thisLineSegment);

            // De-virtualized call to this.InternalIntersectionPoints
            return InternalIntersectionPoints(otherCurve);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="IntersectionPoints"]/remarks/*' />
        public virtual List<Point2D> IntersectionPoints(LineSegment2D segment)
            {
            // De-virtualized call to this.InternalIntersectionPoints
            return InternalIntersectionPoints(segment);
            }

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="IntersectionCurves"]/remarks/*' />
        public List<Curve2D> IntersectionCurves(Curve2D otherCurve)
            {
            // This returns only the overlapping portions. Isolated crossing points are left out.
            return InternalIntersectionCurves(otherCurve);
            }

        /// <summary>
        /// Computes the intersections of this curve with another curve in the XY plane.
        /// </summary>
        /// <param name="otherCurve">The other curve.</param>
        /// <param name="includePoints">Whether point intersections are reported.</param>
        /// <param name="includeCurves">Whether overlapping curve portions are reported.</param>
        /// <returns>The intersection details, or null if there are none.</returns>
        private List<CurveIntersectionDetails2D> InternalIntersectionDetails(Curve2D otherCurve, bool includePoints, bool includeCurves)
            {
            CurvePrimitive thisPrimitive = BGCurvePrimitive();
            CurvePrimitive otherPrimitive = otherCurve.BGCurvePrimitive();
            CurveVector intersectionsA = CurveVector.Create(CurveVector.BoundaryType.None);
            CurveVector intersectionsB = CurveVector.Create(CurveVector.BoundaryType.None);
            // The intersection is computed in the XY plane with an identity projection, so any Z
            // values in the primitives do not affect the result.
            CurveCurve.IntersectionsXY(intersectionsA, intersectionsB, thisPrimitive, otherPrimitive, DMatrix4d.Identity);

            // The two result vectors are filled in step, so entry i of A pairs with entry i of B.
            int intersectionCount = intersectionsA.Count;
            if (intersectionCount == 0)
                return null;

            List<CurveIntersectionDetails2D> details = new List<CurveIntersectionDetails2D>(intersectionCount);
            for (int i = 0; i < intersectionCount; i++)
                {
                double fractionA, fractionB;
                DPoint3d pointA, pointB;
                // Fraction A refers to this curve and fraction B to the other curve. The point is
                // taken from side A.
                if (CurveCurve.IsSinglePointPair(intersectionsA, intersectionsB, (uint)i, out fractionA, out pointA, out fractionB, out pointB))
                    {
                    if (includePoints)
                        {
                        CurveIntersectionDetails2D pointDetails = new CurveIntersectionDetails2D(new Point2D(pointA), this, fractionA, otherCurve, fractionB);
                        details.Add(pointDetails);
                        }
                    }
                else if (includeCurves)
                    {
                    PartialCurveDetail detailA, detailB;
                    if (CurveCurve.IsPartialCurveDetailPair(intersectionsA, intersectionsB, (uint)i, out detailA, out detailB))
                        {
                        long userData = 0L;
                        // The overlap curve is cut from the A-side parent between Fraction0 and
                        // Fraction1, so it follows that parent's parameterization.
                        CurvePrimitive partialCurve = CurvePrimitive.CreatePartialCurve(detailA.ParentCurve, detailA.Fraction0, detailA.Fraction1, userData);
                        Curve2D intersectionCurve = BGConverter.ToCurve2D(partialCurve);
                        double startFractionA = detailA.Fraction0;
                        double endFractionA = detailA.Fraction1;
                        double startFractionB = detailB.Fraction0;
                        double endFractionB = detailB.Fraction1;
                        CurveIntersectionDetails2D curveDetails = new CurveIntersectionDetails2D(intersectionCurve, this, startFractionA, endFractionA, otherCurve, startFractionB, endFractionB);
                        details.Add(curveDetails);
                        }
                    else
                        {
                        // A pair that is neither a point nor a partial curve is treated as an
                        // internal error rather than skipped.
                        ExceptionHelper.ThrowInternalError("Curve-Curve intersection is neither a point nor a curve?!?");
                        }
                    }
                }

            // The list can be empty when all entries were filtered out by the include flags. This
            // is also reported as null, the same as having no intersections.
            if (details.Count == 0)
                return null;

            return details;
            }

        /// <summary>
        /// Computes the point intersections of this curve with another curve.
        /// </summary>
        /// <param name="otherCurve">The other curve.</param>
        /// <returns>The intersection points, or null if there are none.</returns>
        private List<Point2D> InternalIntersectionPoints(Curve2D otherCurve)
            {
            bool includePointIntersections = true;
            bool includeCurveIntersections = false;

            List<CurveIntersectionDetails2D> intersectionDetails = InternalIntersectionDetails(otherCurve, includePointIntersections, includeCurveIntersections);

            if (intersectionDetails == null)
                return null;

            // In this path the list holds only point entries, because curve entries were excluded
            // above.
            return intersectionDetails.ConvertAll(delegate(CurveIntersectionDetails2D element)
                {
                return element.IntersectionPoint;
                });
            }

        /// <summary>
        /// Computes the overlapping curve portions of this curve with another curve.
        /// </summary>
        /// <param name="otherCurve">The other curve.</param>
        /// <returns>The intersection curves, or null if there are none.</returns>
        private List<Curve2D> InternalIntersectionCurves(Curve2D otherCurve)
            {
            bool includePointIntersections = false;
            bool includeCurveIntersections = true;

            List<CurveIntersectionDetails2D> intersectionDetails = InternalIntersectionDetails(otherCurve, includePointIntersections, includeCurveIntersections);

            if (intersectionDetails == null)
                return null;

            // In this path the list holds only curve entries, so each IntersectionCurve is set.
            return intersectionDetails.ConvertAll(delegate(CurveIntersectionDetails2D element)
                {
                return element.IntersectionCurve;
                });
            }
        #endregion // end: Intersections

        #region transformation

        /// <summary>
        /// The curve between the two defined points on the curve.
        /// </summary>
        /// <param name="startFraction">The given fraction is a value in the range [0, 1], it must be less then <paramref name="endFraction"/>.</param>
        /// <param name="endFraction">The given fraction is a value in the range [0, 1], it must be more then <paramref name="startFraction"/>.</param>
        /// <returns>Returns <see cref="Curve2D"/>.</returns>
        public Curve2D Portion(double startFraction, double endFraction)
            {
            // Fraction checks and the resulting curve type are left entirely to the derived class.
            return InternalPortion(startFraction, endFraction);
            }

        /// <summary>
        /// Returns the reversed curve.
        /// </summary>
        /// <returns>Returns <see cref="Curve2D"/>.</returns>
        public Curve2D Reversed()
            {
            return InternalReversed();
            }
        #endregion  // end: Transformation

        #region Linear Approximation: Polyline

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="ToDefaultPolyline()"]/remarks/*' />
        public Polyline2D ToDefaultPolyline()
            {
            // The largest possible error tolerance asks for the coarsest approximation the derived
            // ToPolyline produces.
            const double maxError = Double.MaxValue;
            return ToPolyline(maxError);
            }
        #endregion

        /// <include file="IncludeFile1.xml" path='STRGeometrynet/Curve2D[@name="IsCcw()"]/remarks/*' />
        public bool IsCcw()
            {
            // Orientation is judged on the coarse polyline, so it depends on that approximation
            // keeping the curve's general shape.
            Polyline2D polyline = ToDefaultPolyline();

            double totalArea = 0.0;
            int polylinePointCount = polyline.PointCount;
            Point2D firstPoint = polyline.Point(0);
            // This is a fan triangulation from the first point. The sum of the triangle areas is
            // the signed area of the polygon closed back to point 0. For example, a 4-point
            // polyline gives the two triangles (0,1,2) and (0,2,3). With fewer than 3 points the
            // loop does not run.
            for (int i = 1; i < polylinePointCount - 1; i++)
                {
                Point2D i1Point = polyline.Point(i);
                Point2D i2Point = polyline.Point(i + 1);

                double signedArea = MathHelper.ThreePointSignedArea(firstPoint, i1Point, i2Point);
                totalArea += signedArea;
                }

            // A zero total, such as a straight or degenerate polyline, counts as
            // counter-clockwise.
            return totalArea >= 0.0;
            }
        }
    }
