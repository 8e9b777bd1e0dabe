/*
 * Treats an ordered array of child 2D curves as a single curve whose fraction parameter runs along
 * the total arc length of all children. Lengths are summed once into a lazily built table of
 * cumulative lengths, and FractionToCurveFraction and CurveFractionToFraction use it to map
 * between a chain fraction and a child index plus child fraction. Point evaluation, closest point
 * and portion all pass through that mapping. Transforms and reversal build a new chain from new
 * child curves, and XML is read and written as a wrapper element around the children's own XML.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Threading;
using System.Xml;
using Bentley.GeometryNET;
using Bentley.Structural.GeometryApi1;
using SC = Bentley.Structural.Geometry.StaticCaster;

namespace Bentley.Structural.Geometry
{
    /// <summary>
    /// A chain always has at least one child. A chain fraction is proportional to distance along
    /// the whole chain, so a long child takes up a larger share of the 0..1 range than a short one.
    /// </summary>
    public class CurveChain2D : Curve2D<CurveChain2D>, ICurveChain2D
    {
        #region NewCode

        #region ICurve2DFoundation
        /// <summary>
        /// The explicit interface members forward to the public members of the same name, so a
        /// change to one side must keep the other in step.
        /// </summary>
        int ICurveChain2D.CurveCount
        {
            get { return this.CurveCount; }
        }

        ICurve2D ICurveChain2D.Curve(int index)
        {
            return this.Curve(index);
        }
        #endregion

        #region ICurveChain2D members
        /// <summary>
        /// Interface arguments are converted to the concrete geometry types with SC.Cast before the
        /// call is forwarded.
        /// </summary>
        ICurveChain2D ICurveChain2D.Translated(IVector2D distance)
        {
            return this.Translated(SC.Cast(distance));
        }

        ICurveChain2D ICurveChain2D.RotatedAbout(IPoint2D center, double angle)
        {
            return this.RotatedAbout(SC.Cast(center), angle);
        }

        ICurveChain2D ICurveChain2D.Rotated(double angle)
        {
            return this.Rotated(angle);
        }

        ICurveChain2D ICurveChain2D.MirroredAboutYAxis()
        {
            return this.MirroredAboutYAxis();
        }

        ICurveChain2D ICurveChain2D.Scaled(double scaleFactor)
        {
            return this.Scaled(scaleFactor);
        }

        ICurveChain2D ICurveChain2D.Reversed()
        {
            return this.Reversed();
        }
        #endregion

        #endregion

        /// <summary>
        /// Throws when the array is empty, so every other member can assume that Curve(0) and
        /// Curve(CurveCount - 1) exist.
        /// </summary>
        public CurveChain2D(Curve2D[] curves)
        {
            int n = curves.Length;
            if (n < 1)
            {
                ExceptionHelper.ThrowArgumentInvalid("curves", "The length (number of curves) must be greater than zero.");
            }

            // The children are copied into a new array, so later writes to the caller's array do
            // not change this chain.
            m_curves = new Curve2D[n];
            for (int i = 0; i<n; i++)
            {
                m_curves[i] = curves[i];
            }

            // Construction does not fill the cumulative length table; LengthBeforeCurve builds it
            // on first use or when BuildCaches runs.
            this.FinishConstruction();
        }

        /// <summary>
        /// Expects the reader to be positioned on a CurveChain2D element. It consumes that whole
        /// element, including its end tag.
        /// </summary>
        public static CurveChain2D New(XmlReader reader)
        {
            Geometric.CheckAtElementType(reader, "CurveChain2D");

            reader.ReadStartElement();

            List<Curve2D> curves = new List<Curve2D>();

            // Each child element is parsed in turn and cast to Curve2D until the closing tag is
            // reached.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                curves.Add((Curve2D) GeometryParser.ParseXml(reader));
            }

            reader.ReadEndElement();

            // An element with no children yields an empty list, and the constructor then throws.
            return new CurveChain2D(curves.ToArray());
        }

        private void FinishConstruction()
        {
            CacheManager.ManageCaches(this);
        }

        public override bool Equals(Object other)
        {
            // Uses zero tolerances, so an object is equal only when it is a chain whose children
            // match one by one without slack.
            return Equals(other as CurveChain2D, 0.0, 0.0);
        }

        public override int GetHashCode()
        {
            int count = this.CurveCount;

            int result = 11;
            result = result * 17 + count;

            // use the hashcodes of every n-th object to limit the number contributing to the hashcode
            int interval = Math.Max(count / 4, 1);

            // Only every interval-th child is hashed. For example, 10 children give an interval of
            // 2, so indices 0, 2, 4, 6 and 8 are used; 3 children give an interval of 1, so all
            // are used.
            for (int i = 0; i < count; i += interval)
            {
                result = result * 17 + m_curves[i].GetHashCode();
            }

            return result;
        }

        public override void BuildCaches()
        {
            // Reading any entry forces the whole cumulative length table to be built before the
            // base caches are built.
            LengthBeforeCurve(0);

            base.BuildCaches();
        }
        
        /// <summary>
        /// Children are compared pairwise by position, so the same curves in another order, or the
        /// same path split into pieces differently, compare as unequal.
        /// </summary>
        public override bool Equals(Geometric other, double proportionalTolerance, double absoluteTolerance)
        {
            CurveChain2D otherCurve = other as CurveChain2D;
            if (otherCurve == null)
            {
                return false;
            }

            int curveCount = this.CurveCount;
            if (curveCount != otherCurve.CurveCount)
            {
                return false;
            }

            for (int i = 0; i < curveCount; i++)
            {
                if (!this.Curve(i).Equals(otherCurve.Curve(i), proportionalTolerance, absoluteTolerance))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes each child's XML in order inside the wrapper element, which is the layout New
        /// reads back.
        /// </summary>
        public override String ToXml(int significantFigures)
        {
            StringBuilder bld = new StringBuilder();
            bld.Append("<CurveChain2D>");
            foreach (Curve2D curve in this.m_curves)
            {
                bld.Append(curve.ToXml(significantFigures));
            }
            bld.Append("</CurveChain2D>");

            return bld.ToString();
        }

        public override BoundingBox2D BoundingBox()
        {
            BoundingBox2D result = null;

            int curveCount = CurveCount;
            for (int i = 0; i < this.CurveCount; i++)
            {
                BoundingBox2D curveBox = this.Curve(i).BoundingBox();
                // The first box becomes the running result even when it is null. A later non-null
                // box then replaces it, so null is returned only if every child reports null.
                if (result == null)
                {
                    result = curveBox;
                }
                else if (curveBox != null)
                {
                    result = result.UnionedWith(curveBox);
                }
            }

            return result;
        }

        /// <summary>
        /// Each child is transformed separately and the results form a new chain, so this chain is
        /// left unchanged.
        /// </summary>
        protected override Geometric2D InternalTransformed(DTransform3d transform)
        {
            int editCount = this.CurveCount;
            Curve2D[] editCurves = new Curve2D[editCount];

            for (int i = 0; i < editCount; i++)
            {
                editCurves[i] = this.Curve(i).Transformed(transform);
            }

            return new CurveChain2D(editCurves);
        }

        protected override CurvePrimitive BuildCurvePrimitive()
        {
            return BGConverter.ToBGCurvePrimitive(this);
        }

        /// <summary>
        /// The chain starts where its first child starts and ends where its last child ends,
        /// whatever gaps lie between the children.
        /// </summary>
        protected override Point2D BuildStartPoint()
        {
            return Curve(0).StartPoint;
        }

        protected override Point2D BuildEndPoint()
        {
            return Curve(this.CurveCount - 1).EndPoint;
        }
        
        public override Curve2DType CurveType
        {
            get { return Curve2DType.MultiCurve; }
        }

        /// <summary>
        /// The last table entry holds the sum of every child's length.
        /// </summary>
        public override double Length()
        {
            return LengthBeforeCurve(CurveCount);
        }

        /// <summary>
        /// A single child decides for itself. For several children, only the chain's outer start
        /// and end points are compared.
        /// </summary>
        public override bool IsClosed(double proportionalTolerance, double absoluteTolerance)
        {
            int count = CurveCount;

            if (count < 1)
            {
                return false;
            }
            else if (1 == count)
            {
                return this.Curve(0).IsClosed(proportionalTolerance, absoluteTolerance);
            }
            else
            {
                Point2D start = this.StartPoint;
                Point2D end = this.EndPoint;
                return start.Equals(end, proportionalTolerance, absoluteTolerance);
            }
        }
        
        public override Vector2D EndUnitTangent
        {
            get { return this.Curve(CurveCount - 1).EndUnitTangent; }
        }

        public override Vector2D StartUnitTangent
        {
            get { return this.Curve(0).StartUnitTangent; }
        }

        /// <summary>
        /// The chain start point is added first. It matches the first child's first polyline point,
        /// so the check below drops that duplicate.
        /// </summary>
        public override Polyline2D ToPolyline(double maxError)
        {
            List<Point2D> vertexList = new List<Point2D>();

            vertexList.Add(this.StartPoint);

            foreach (Curve2D curve in m_curves)
            {
                Curve2D localCurve = curve as Curve2D;
                Polyline2D polyline = localCurve.ToPolyline(maxError);

                int count = polyline.PointCount;
                for (int i = 0; i < count; i++)
                {
                    Point2D point = polyline.Point(i);

                    // Each child's first point is skipped when it lies within maxError of the last
                    // point already added, which joins adjacent children without a repeated
                    // vertex. A gap between children is kept as a straight edge.
                    if (0==i)
                    {
                        Point2D lastPoint = vertexList[vertexList.Count - 1];
                        if (lastPoint.Equals(point, 0.0, maxError))
                        {
                            continue;
                        }
                    }

                    vertexList.Add(point);
                }
            }

            return new Polyline2D(vertexList.ToArray(), PolylineCreationFlags.None);
        }

        /// <summary>
        /// Children are reversed and placed in mirror order. With 3 children, reversed child 0 goes
        /// to slot 2, child 1 to slot 1 and child 2 to slot 0.
        /// </summary>
        protected override Curve2D InternalReversed()
        {
            int n = this.CurveCount;
            Curve2D[] editCurves = new Curve2D[n];

            for (int i = 0; i < n; i++)
            {
                int j = n - i - 1;
                editCurves[j] = this.Curve(i).Reversed();
            }

            return new CurveChain2D(editCurves);
        }
       
        internal override DPoint3d InternalClosestPoint(DPoint3d point, bool boundedAtStart, bool boundedAtEnd, out double fraction)
        {
            int minChildIndex = -1;

            double minDistance = double.MaxValue;
            DPoint3d minChildPoint = new DPoint3d();
            double minChildFraction = 0;

            int childCount = CurveCount;
            for (int iChild = 0; iChild < childCount; iChild++)
            {
                bool isFirst = (0 == iChild);
                bool isLast = (iChild == childCount - 1);

                // A joint between two children is always bounded. Only the first child's start and
                // the last child's end follow the caller's flags, so a curve can be extended only
                // beyond the chain's outer ends.
                bool ba_start = boundedAtStart || !isFirst;
                bool ba_end = boundedAtEnd || !isLast;

                Curve2D curve = this.Curve(iChild);

                double childFraction;
                DPoint3d childPoint = curve.InternalClosestPoint(point, ba_start, ba_end, out childFraction);

                double distance = childPoint.Distance(point);

                // The test is strict, so on a tie the earlier child wins, for example at a shared
                // joint.
                if (distance < minDistance)
                {
                    minChildIndex = iChild;
                    minDistance = distance;
                    minChildPoint = childPoint;
                    minChildFraction = childFraction;
                }
            }

            // The winning child's fraction is converted to a fraction of the whole chain.
            fraction = CurveFractionToFraction(minChildIndex, minChildFraction);

            return minChildPoint;
        }

        protected override Curve2D InternalPortion(double startFraction, double endFraction)
        {
            // A zero-length range gives null instead of a degenerate curve.
            if (startFraction == endFraction)
            {
                return null;
            }
            else if (startFraction > endFraction)
            {
                // A backwards range is taken in forward order and then reversed, so the result
                // runs from startFraction to endFraction.
                return Portion(endFraction, startFraction).Reversed();
            }

            double startCurveFraction;
            // At a boundary between children the mapping picks the earlier child at fraction 1.0,
            // which is why a start piece that would be empty is skipped below.
            int startIndex = this.FractionToCurveFraction(startFraction, out startCurveFraction);

            double endCurveFraction;
            int endIndex = this.FractionToCurveFraction(endFraction, out endCurveFraction);

            int count = this.CurveCount;
            List<Curve2D> curveList = new List<Curve2D>(endIndex - startIndex + 1);

            for (int index = startIndex; index <= endIndex; index++)
            {
                Curve2D curve = this.Curve(index);
                bool isFirst = (index == startIndex);
                bool isLast = (index == endIndex);

                // The first child is cut from the start fraction to its end, and the last child
                // from its start to the end fraction. A piece that would have zero length at the
                // child's end or start is left out.
                if (isFirst)
                {
                    if (isLast)
                    {
                        curveList.Add(curve.Portion(startCurveFraction, endCurveFraction));
                    }
                    else if (startCurveFraction < 1.0)
                    {
                        curveList.Add(curve.Portion(startCurveFraction, 1.0));
                    }
                }
                else if (isLast)
                {
                    if (endCurveFraction > 0.0)
                    {
                        curveList.Add(curve.Portion(0.0, endCurveFraction));
                    }
                }
                else
                {
                    // Children strictly between the end pieces are reused as they are, not copied.
                    curveList.Add(curve);
                }
            }

            // If every piece was skipped, null is returned, matching the equal-fractions case.
            if (curveList.Count < 1)
            {
                return null;
            }
            else
            {
                return new CurveChain2D(curveList.ToArray());
            }
        }
        
        public override Point2D PointAtFraction(double fraction)
        {
            double curveFraction;
            int index = this.FractionToCurveFraction(fraction, out curveFraction);
            Curve2D curve = this.Curve(index);

            return curve.PointAtFraction(curveFraction);
        }

        /// <summary>
        /// The child supplies the point and tangent, but the details report the chain fraction and
        /// this chain as the curve, not the child's values.
        /// </summary>
        public override CurvePointDetails2D PointDetailsAtFraction(double fraction)
        {
            double curveFraction;
            int index = this.FractionToCurveFraction(fraction, out curveFraction);
            Curve2D curve = this.Curve(index);

            CurvePointDetails2D details = curve.PointDetailsAtFraction(curveFraction);
            return new CurvePointDetails2D(details.Point, fraction, details.UnitTangent, this);
        }

        /// <summary>
        /// Returns null when no child returns a list.
        /// </summary>
        public override List<Point2D> IntersectionPoints(LineSegment2D segment)
        {
            List<Point2D> result = null;

            int count = this.CurveCount;
            for (int i = 0; i < count; i++)
            {
                Curve2D child = this.Curve(i);
                List<Point2D> points = child.IntersectionPoints(segment);
                if (points != null)
                {
                    if (result == null)
                    {
                        // The first non-null child list becomes the result, and the points of
                        // later children are appended to it.
                        result = points;
                    }
                    else
                    {
                        result.AddRange(points);
                    }
                }
            }

            // Adjacent children that share an endpoint can each report the same intersection
            // point, so duplicates are removed once all children have been searched.
            if (result != null && result.Count > 1)
            {
                result.RemoveDuplicates();
            }

            return result;
        }
        
        #region Public API
        /// <summary>
        /// Valid indices run from 0 to CurveCount - 1; any other index throws.
        /// </summary>
        public Curve2D Curve(int index)
        {
            if ((index < 0) || (index >= this.CurveCount))
            {
                ExceptionHelper.ThrowArgumentInvalid("index", "The curve index must be greater than zero and less than the CurveCount.");
            }

            return m_curves[index];
        }

        public int CurveCount
        {
            get { return m_curves.Length; }
        }
        #endregion

        #region Private members
        /// <summary>
        /// Set once in the constructor with at least one element and never replaced.
        /// </summary>
        private Curve2D[] m_curves;

        /// <summary>
        /// Holds CurveCount + 1 entries, where entry i is the total length of the children before
        /// child i and the last entry is the chain length. It stays null until first use.
        /// </summary>
        private double[] m_cachedLengthBeforeCurve;

        /// <summary>
        /// Converts a curve chain fraction into curveIndex and a curve fraction
        /// where curveIndex is the index of the curve that contains the given chain fraction.
        /// </summary>
        private int FractionToCurveFraction(double chainFraction, out double curveFraction)
        {
            //// The caller must ensure that 0.0 <= chainFraction <= 1.0

            double chainSize = this.Length() * chainFraction;

            // Example: child lengths 2, 3 and 5 give the table [0, 2, 5, 10]. A fraction of 0.4
            // gives chainSize 4, which falls in child 1.
            int countMinusOne = this.CurveCount - 1;

            // Binary search for the right curve
            int a = 0;
            int b = countMinusOne;

            // The first child and the last child are checked directly before searching. Because
            // the test is >=, a distance exactly on a joint maps to the end of the earlier child.
            if (this.LengthBeforeCurve(a + 1) >= chainSize)
            {
                b = a;
            }
            else if (this.LengthBeforeCurve(b) < chainSize)
            {
                a = b;
            }
            else
            {
                // The loop keeps LengthBeforeCurve(a) <= chainSize <= LengthBeforeCurve(b) true.
                // It stops on the first m whose span contains chainSize; in the example, m = 1 is
                // found at once.
                while (a < b)
                {
                    int m = (a + b) / 2;

                    if (this.LengthBeforeCurve(m) > chainSize)
                    {
                        b = m;
                    }
                    else if (this.LengthBeforeCurve(m + 1) >= chainSize)
                    {
                        a = m;
                        b = m;
                    }
                    else
                    {
                        a = m;
                    }
                }
            }

            // This is the offset into the child divided by the child's length. In the example, (4
            // - 2) / 3 gives about 0.667.
            curveFraction = (chainSize - this.LengthBeforeCurve(a)) / CurveLength(a);

            return a;
        }

        /// <summary>
        /// Converts a curveIndex and a curve fraction into a curve chain fraction.
        /// </summary>
        private double CurveFractionToFraction(int curveIndex, double curveFraction)
        {
            // This inverts FractionToCurveFraction. With the table [0, 2, 5, 10], child 1 at
            // fraction 0.5 gives (2 + 0.5 * 3) / 10 = 0.35.
            double chainSize = this.LengthBeforeCurve(curveIndex) + curveFraction * CurveLength(curveIndex);
            return chainSize / this.Length();
        }

        private double LengthBeforeCurve(int curveIndex)
        {
            // CurveCount itself is a valid index here, because it reads the total length.
            if (curveIndex < 0 || curveIndex > this.CurveCount)
            {
                ExceptionHelper.ThrowArgumentInvalid("index", "Index must be non-negative and no more than CurveCount.");
            }

            // The table is filled with a running sum of child lengths, starting at 0 for child 0
            // and ending with the total.
            if (null == m_cachedLengthBeforeCurve)
            {
                int countMinusOne = CurveCount - 1;

                double[] lengths = new double[countMinusOne + 2];

                double totalDistance = 0.0;

                for (int i = 0; i <= countMinusOne; i++)
                {
                    lengths[i] = totalDistance;
                    totalDistance += this.Curve(i).Length();
                }

                lengths[countMinusOne + 1] = totalDistance;

                // The table is stored only if no other thread has already stored one. The read
                // below uses the field, so every caller sees the same array.
                Interlocked.CompareExchange(ref m_cachedLengthBeforeCurve, lengths, null);
            }

            return m_cachedLengthBeforeCurve[curveIndex];
        }

        private double CurveLength(int curveIndex)
        {
            // The child's length is read from the table, not measured again on the child.
            return LengthBeforeCurve(curveIndex + 1) - LengthBeforeCurve(curveIndex);
        }
        #endregion
    }
}
