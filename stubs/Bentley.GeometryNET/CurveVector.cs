// A stand-in for the outside geometry kernel's CurveVector (namespace Bentley.GeometryNET), written
// from the calls 011 makes: loops and regions of lines, line strings and elliptic arcs; exact area,
// centroid and second-moment integrals (Green's theorem, Gauss–Legendre on arcs); point in/on/out;
// splitting open curves by a region; region union, intersection, difference and offset, handed on
// to Clipper2 with arcs stroked to polylines (arcs stay exact where no clipping is needed).
using System;
using System.Collections.Generic;
using Clipper2Lib;

namespace Bentley.GeometryNET
{
    public class CurveVector
    {
        public enum BoundaryType
        {
            None = 0,
            Open = 1,
            Outer = 2,
            Inner = 3,
            ParityRegion = 4,
            UnionRegion = 5,
        }

        public enum InOutClassification
        {
            Unknown = 0,
            IN = 1,
            OUT = 2,
            ON = 3,
        }

        private BoundaryType m_boundaryType;
        private List<CurvePrimitive> m_primitives = new List<CurvePrimitive>();

        private CurveVector(BoundaryType boundaryType)
        {
            m_boundaryType = boundaryType;
        }

        public static CurveVector Create(BoundaryType boundaryType)
        {
            return new CurveVector(boundaryType);
        }

        public void Add(CurvePrimitive primitive)
        {
            m_primitives.Add(primitive);
        }

        public int Count { get { return m_primitives.Count; } }

        public CurvePrimitive GetAt(int index) { return m_primitives[index]; }

        public CurvePrimitive GetPrimitive(int index) { return m_primitives[index]; }

        public BoundaryType GetBoundaryType() { return m_boundaryType; }

        public bool IsParityRegion { get { return m_boundaryType == BoundaryType.ParityRegion; } }

        public bool IsUnionRegion { get { return m_boundaryType == BoundaryType.UnionRegion; } }

        internal void SwapContents(CurveVector source)
        {
            List<CurvePrimitive> mine = m_primitives;
            m_primitives = source.m_primitives;
            source.m_primitives = mine;
        }

        /// <summary>A copy of the vector tree (new vectors; line, arc and line string primitives shared).</summary>
        internal CurveVector CloneStructure()
        {
            CurveVector copy = new CurveVector(m_boundaryType);
            foreach (CurvePrimitive primitive in m_primitives)
            {
                CurveVector child = primitive.GetChildCurveVector();
                copy.Add(child == null ? primitive : CurvePrimitive.CreateChildCurveVector(child.CloneStructure()));
            }
            return copy;
        }

        #region Loops and components

        /// <summary>One closed loop: its lines and arcs in order.</summary>
        internal class Loop
        {
            public List<CurvePrimitive> Leaves = new List<CurvePrimitive>();

            public double SignedArea()
            {
                return Moments()[0];
            }

            /// <summary>Signed [A, ∫x, ∫y, ∫x², ∫y², ∫xy] for the loop as traversed.</summary>
            public double[] Moments()
            {
                double[] m = new double[6];
                foreach (CurvePrimitive leaf in Leaves)
                    AddMoments(leaf, m);
                return m;
            }

            public Loop Reversed()
            {
                Loop loop = new Loop();
                for (int i = Leaves.Count - 1; i >= 0; i--)
                    loop.Leaves.Add(Leaves[i].Reversed());
                return loop;
            }

            public Loop Oriented(bool counterClockwise)
            {
                return (SignedArea() >= 0) == counterClockwise ? this : Reversed();
            }

            public DPoint3d SamplePoint()
            {
                DPoint3d point;
                Leaves[0].FractionToPoint(0, out point);
                return point;
            }

            public CurveVector ToVector(BoundaryType boundaryType)
            {
                CurveVector vector = new CurveVector(boundaryType);
                foreach (CurvePrimitive leaf in Leaves)
                    vector.Add(leaf);
                return vector;
            }
        }

        /// <summary>An outer loop and the holes in it.</summary>
        internal class Component
        {
            public Loop Outer;
            public List<Loop> Holes = new List<Loop>();

            public IEnumerable<Loop> Loops()
            {
                yield return Outer;
                foreach (Loop hole in Holes)
                    yield return hole;
            }
        }

        private Loop AsLoop()
        {
            Loop loop = new Loop();
            foreach (CurvePrimitive primitive in m_primitives)
                AddLeaves(primitive, loop.Leaves);
            return loop;
        }

        private static void AddLeaves(CurvePrimitive primitive, List<CurvePrimitive> leaves)
        {
            switch (primitive.GetCurvePrimitiveType())
            {
                case CurvePrimitive.CurvePrimitiveType.Line:
                case CurvePrimitive.CurvePrimitiveType.Arc:
                case CurvePrimitive.CurvePrimitiveType.LineString:
                    leaves.Add(primitive);
                    break;
                case CurvePrimitive.CurvePrimitiveType.CurveVector:
                    foreach (CurvePrimitive child in primitive.GetChildCurveVector().m_primitives)
                        AddLeaves(child, leaves);
                    break;
                case CurvePrimitive.CurvePrimitiveType.PartialCurve:
                    AddLeaves(primitive.CloneDereferenced(false, true), leaves);
                    break;
            }
        }

        /// <summary>
        /// The region as components. A loop vector is one component; a parity region's first loop
        /// is the outer one and the rest are holes; a union region adds up its children.
        /// </summary>
        internal List<Component> Components()
        {
            List<Component> components = new List<Component>();
            switch (m_boundaryType)
            {
                case BoundaryType.UnionRegion:
                    foreach (CurvePrimitive primitive in m_primitives)
                    {
                        CurveVector child = primitive.GetChildCurveVector();
                        if (child != null)
                            components.AddRange(child.Components());
                    }
                    break;
                case BoundaryType.ParityRegion:
                    {
                        Component component = null;
                        foreach (CurvePrimitive primitive in m_primitives)
                        {
                            CurveVector child = primitive.GetChildCurveVector();
                            if (child == null)
                                continue;
                            Loop loop = child.AsLoop();
                            if (loop.Leaves.Count == 0)
                                continue;
                            if (component == null)
                                component = new Component { Outer = loop };
                            else
                                component.Holes.Add(loop);
                        }
                        if (component != null)
                            components.Add(component);
                        break;
                    }
                default:
                    {
                        Loop loop = AsLoop();
                        if (loop.Leaves.Count > 0)
                            components.Add(new Component { Outer = loop });
                        break;
                    }
            }
            return components;
        }

        /// <summary>
        /// Region from components: null when empty; one loop → Outer; one component with holes →
        /// ParityRegion; several → UnionRegion. Outer loops counter-clockwise, holes clockwise.
        /// </summary>
        internal static CurveVector FromComponents(List<Component> components)
        {
            if (components.Count == 0)
                return null;
            if (components.Count == 1)
                return FromComponent(components[0]);
            CurveVector union = new CurveVector(BoundaryType.UnionRegion);
            foreach (Component component in components)
                union.Add(CurvePrimitive.CreateChildCurveVector(FromComponent(component)));
            return union;
        }

        private static CurveVector FromComponent(Component component)
        {
            CurveVector outer = component.Outer.Oriented(true).ToVector(BoundaryType.Outer);
            if (component.Holes.Count == 0)
                return outer;
            CurveVector parity = new CurveVector(BoundaryType.ParityRegion);
            parity.Add(CurvePrimitive.CreateChildCurveVector(outer));
            foreach (Loop hole in component.Holes)
                parity.Add(CurvePrimitive.CreateChildCurveVector(hole.Oriented(false).ToVector(BoundaryType.Inner)));
            return parity;
        }

        private IEnumerable<Loop> AllLoops()
        {
            foreach (Component component in Components())
                foreach (Loop loop in component.Loops())
                    yield return loop;
        }

        private List<CurvePrimitive> AllLeaves()
        {
            List<CurvePrimitive> leaves = new List<CurvePrimitive>();
            foreach (Loop loop in AllLoops())
                leaves.AddRange(loop.Leaves);
            return leaves;
        }

        /// <summary>Largest absolute coordinate of the boundary.</summary>
        internal double Size()
        {
            double size = 0;
            foreach (CurvePrimitive leaf in AllLeaves())
                size = Math.Max(size, CurveCurve.Size(leaf.Pieces()));
            return size;
        }

        #endregion

        #region Area integrals

        /// <summary>
        /// Adds the signed line integrals of one curve: A = ∮x dy, ∫x = ∮x²/2 dy, ∫y = ∮xy dy,
        /// ∫x² = ∮x³/3 dy, ∫y² = ∮xy² dy, ∫xy = ∮x²y/2 dy.
        /// </summary>
        private static void AddMoments(CurvePrimitive primitive, double[] m)
        {
            foreach (CurvePrimitive.Piece piece in primitive.Pieces())
            {
                DSegment3d segment;
                DEllipse3d ellipse;
                if (piece.Primitive.TryGetLine(out segment))
                {
                    DPoint3d p0 = segment.StartPoint, p1 = segment.EndPoint;
                    double dy = p1.Y - p0.Y;
                    Integrate(0, 1, u => new DPoint3d(p0.X + u * (p1.X - p0.X), p0.Y + u * (p1.Y - p0.Y), 0), u => dy, m);
                }
                else if (piece.Primitive.TryGetArc(out ellipse))
                {
                    Integrate(ellipse.StartAngle.Radians, ellipse.SweepAngle.Radians,
                        theta => ellipse.PointAtRadians(theta), theta => ellipse.DerivativeAtRadians(theta).Y, m);
                }
            }
        }

        private static void Integrate(double start, double sweep, Func<double, DPoint3d> point, Func<double, double> dy, double[] m)
        {
            double[] sum = new double[6];
            int pieces = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / (Math.PI / 4)));
            double h = sweep / pieces;
            for (int piece = 0; piece < pieces; piece++)
            {
                double mid = start + (piece + 0.5) * h;
                for (int i = 0; i < s_nodes.Length; i++)
                {
                    double t = mid + 0.5 * h * s_nodes[i];
                    double w = 0.5 * h * s_weights[i] * dy(t);
                    DPoint3d p = point(t);
                    double x = p.X, y = p.Y;
                    m[0] += w * x;
                    m[1] += w * x * x / 2;
                    m[2] += w * x * y;
                    m[3] += w * x * x * x / 3;
                    m[4] += w * x * y * y;
                    m[5] += w * x * x * y / 2;
                }
            }
        }

        private static readonly double[] s_nodes =
        {
            -0.9324695142031521, -0.6612093864662645, -0.2386191860831969,
             0.2386191860831969,  0.6612093864662645,  0.9324695142031521,
        };
        private static readonly double[] s_weights =
        {
            0.1713244923791704, 0.3607615730481386, 0.4679139345726910,
            0.4679139345726910, 0.3607615730481386, 0.1713244923791704,
        };

        /// <summary>[A, ∫x, ∫y, ∫x², ∫y², ∫xy] of the region: outer loops add, holes subtract.</summary>
        private double[] RegionMoments()
        {
            double[] total = new double[6];
            foreach (Component component in Components())
            {
                bool isOuter = true;
                foreach (Loop loop in component.Loops())
                {
                    double[] m = loop.Moments();
                    double sign = (m[0] >= 0 ? 1.0 : -1.0) * (isOuter ? 1.0 : -1.0);
                    for (int i = 0; i < 6; i++)
                        total[i] += sign * m[i];
                    isOuter = false;
                }
            }
            return total;
        }

        /// <summary>Area (positive) and centroid of the region. False when it has no area.</summary>
        public bool CentroidAreaXY(out DPoint3d centroid, out double area)
        {
            double[] m = RegionMoments();
            area = m[0];
            if (area == 0)
            {
                centroid = DPoint3d.Zero;
                return false;
            }
            centroid = new DPoint3d(m[1] / area, m[2] / area, 0);
            return true;
        }

        /// <summary>
        /// ∫[x y z 1]ᵀ[x y z 1] dA about the global origin (z = 0): (3,3) area, (0,3) ∫x, (1,3) ∫y,
        /// (0,0) ∫x², (1,1) ∫y², (0,1) ∫xy.
        /// </summary>
        public bool ComputeSecondMomentAreaProducts(out DMatrix4d products)
        {
            double[] m = RegionMoments();
            double[] e = new double[16];
            e[4 * 3 + 3] = m[0];
            e[4 * 0 + 3] = e[4 * 3 + 0] = m[1];
            e[4 * 1 + 3] = e[4 * 3 + 1] = m[2];
            e[4 * 0 + 0] = m[3];
            e[4 * 1 + 1] = m[4];
            e[4 * 0 + 1] = e[4 * 1 + 0] = m[5];
            products = new DMatrix4d(e);
            return m[0] != 0;
        }

        #endregion

        #region Point classification

        /// <summary>
        /// ON within a tolerance scaled to the region size; otherwise IN or OUT by crossing parity
        /// (a union region: IN when inside any of its components).
        /// </summary>
        public InOutClassification PointInOnOutXY(DPoint3d point)
        {
            double tolerance = Tolerance.Relative * Math.Max(Size(), Math.Max(Math.Abs(point.X), Math.Abs(point.Y)));
            List<Component> components = Components();
            bool on = false;
            foreach (Component component in components)
            {
                InOutClassification c = Classify(component, point, tolerance);
                if (c == InOutClassification.IN)
                    return InOutClassification.IN;
                if (c == InOutClassification.ON)
                    on = true;
            }
            return on ? InOutClassification.ON : InOutClassification.OUT;
        }

        private static InOutClassification Classify(Component component, DPoint3d point, double tolerance)
        {
            int crossings = 0;
            foreach (Loop loop in component.Loops())
            {
                foreach (CurvePrimitive leaf in loop.Leaves)
                {
                    foreach (CurvePrimitive.Piece piece in leaf.Pieces())
                    {
                        if (DistanceXY(piece.Primitive, point) <= tolerance)
                            return InOutClassification.ON;
                        crossings += RayCrossings(piece.Primitive, point);
                    }
                }
            }
            return crossings % 2 == 1 ? InOutClassification.IN : InOutClassification.OUT;
        }

        internal static double DistanceXY(CurvePrimitive simple, DPoint3d point)
        {
            DSegment3d segment;
            DEllipse3d ellipse;
            double fraction;
            DPoint3d closest = point;
            if (simple.TryGetLine(out segment))
                segment.ClosestFractionAndPointXY(point, true, out fraction, out closest);
            else if (simple.TryGetArc(out ellipse))
                ellipse.ClosestFractionAndPointXY(point, true, out fraction, out closest);
            double dx = closest.X - point.X, dy = closest.Y - point.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        // An irregular ray direction, so a ray through a vertex or along an edge is not to be expected.
        private static readonly double s_rayX = Math.Cos(0.3719), s_rayY = Math.Sin(0.3719);

        private static int RayCrossings(CurvePrimitive simple, DPoint3d point)
        {
            DVector3d ray = new DVector3d(s_rayX, s_rayY, 0);
            DSegment3d segment;
            DEllipse3d ellipse;
            if (simple.TryGetLine(out segment))
            {
                DVector3d d = segment.EndPoint - segment.StartPoint;
                double cross = ray.CrossProductXY(d);
                if (cross == 0)
                    return 0;
                DVector3d c = segment.StartPoint - point;
                double s = c.CrossProductXY(d) / cross;    // along the ray
                double t = c.CrossProductXY(ray) / cross;  // along the segment
                return s > 0 && t >= 0 && t < 1 ? 1 : 0;
            }
            if (simple.TryGetArc(out ellipse))
            {
                double a0, b0, a1, b1;
                if (!ellipse.LocalCoordinatesXY(point, out a0, out b0)
                    || !ellipse.LocalCoordinatesXY(new DPoint3d(point.X + ray.X, point.Y + ray.Y, 0), out a1, out b1))
                    return 0;
                double da = a1 - a0, db = b1 - b0;
                double qa = da * da + db * db, qb = 2 * (a0 * da + b0 * db), qc = a0 * a0 + b0 * b0 - 1;
                double disc = qb * qb - 4 * qa * qc;
                if (disc <= 0)
                    return 0;
                double sq = Math.Sqrt(disc);
                int count = 0;
                foreach (double s in new[] { (-qb - sq) / (2 * qa), (-qb + sq) / (2 * qa) })
                {
                    if (s <= 0)
                        continue;
                    double f = ellipse.FractionOfRadians(Math.Atan2(b0 + s * db, a0 + s * da));
                    if (f >= 0 && f < 1)
                        count++;
                }
                return count;
            }
            return 0;
        }

        #endregion

        #region Splitting open curves by a region

        /// <summary>
        /// Splits each curve of this vector at its crossings with the region boundary and appends
        /// every piece to the collector of its side, judged at the piece's middle. Pieces on the
        /// boundary go to 'on', or to 'inside' when 'on' is null.
        /// </summary>
        public void AppendSplitCurvesByRegion(CurveVector region, CurveVector inside, CurveVector on, CurveVector outside)
        {
            List<CurvePrimitive> boundary = region.AllLeaves();
            foreach (CurvePrimitive curve in m_primitives)
            {
                List<double> cuts = new List<double> { 0.0, 1.0 };
                foreach (CurvePrimitive edge in boundary)
                {
                    foreach (CurveCurve.Hit hit in CurveCurve.Intersect(curve, edge))
                    {
                        cuts.Add(hit.A0);
                        if (hit.IsOverlap)
                            cuts.Add(hit.A1);
                    }
                }
                cuts.Sort();
                double length = curve.Length();
                double minimumGap = length > 0 ? Tolerance.Relative * Math.Max(region.Size(), length) / length : Tolerance.Fraction;
                List<double> fractions = new List<double>();
                foreach (double cut in cuts)
                {
                    double f = Math.Max(0.0, Math.Min(1.0, cut));
                    if (fractions.Count == 0 || f - fractions[fractions.Count - 1] > minimumGap)
                        fractions.Add(f);
                    else if (f == 1.0)
                        fractions[fractions.Count - 1] = 1.0;
                }
                for (int i = 0; i + 1 < fractions.Count; i++)
                {
                    double f0 = fractions[i], f1 = fractions[i + 1];
                    DPoint3d middle;
                    curve.FractionToPoint(0.5 * (f0 + f1), out middle);
                    CurvePrimitive piece = f0 == 0.0 && f1 == 1.0 ? curve : curve.Portion(f0, f1);
                    switch (region.PointInOnOutXY(middle))
                    {
                        case InOutClassification.IN:
                            if (inside != null) inside.Add(piece);
                            break;
                        case InOutClassification.ON:
                            if (on != null) on.Add(piece);
                            else if (inside != null) inside.Add(piece);
                            break;
                        default:
                            if (outside != null) outside.Add(piece);
                            break;
                    }
                }
            }
        }

        #endregion

        #region Consolidation

        /// <summary>
        /// In place: consecutive lines and line strings of each loop become one line string with
        /// repeated points and collinear interior points removed.
        /// </summary>
        public void ConsolidateAdjacentPrimitives()
        {
            if (m_boundaryType == BoundaryType.ParityRegion || m_boundaryType == BoundaryType.UnionRegion)
            {
                foreach (CurvePrimitive primitive in m_primitives)
                {
                    CurveVector child = primitive.GetChildCurveVector();
                    if (child != null)
                        child.ConsolidateAdjacentPrimitives();
                }
                return;
            }

            List<CurvePrimitive> result = new List<CurvePrimitive>();
            List<DPoint3d> run = null;
            foreach (CurvePrimitive primitive in m_primitives)
            {
                List<DPoint3d> points = new List<DPoint3d>();
                DSegment3d segment;
                if (primitive.TryGetLine(out segment))
                {
                    points.Add(segment.StartPoint);
                    points.Add(segment.EndPoint);
                }
                else if (!primitive.TryGetLineString(points))
                {
                    if (run != null)
                        result.Add(CurvePrimitive.CreateLineString(Simplified(run)));
                    run = null;
                    result.Add(primitive);
                    continue;
                }
                if (run == null)
                    run = new List<DPoint3d>();
                foreach (DPoint3d point in points)
                    run.Add(point);
            }
            if (run != null)
                result.Add(CurvePrimitive.CreateLineString(Simplified(run)));
            m_primitives = result;
        }

        private static List<DPoint3d> Simplified(List<DPoint3d> points)
        {
            double size = 0;
            foreach (DPoint3d p in points)
                size = Math.Max(size, Math.Max(Math.Abs(p.X), Math.Abs(p.Y)));
            double tolerance = Tolerance.Relative * size;
            List<DPoint3d> unique = new List<DPoint3d>();
            foreach (DPoint3d p in points)
            {
                if (unique.Count == 0 || unique[unique.Count - 1].Distance(p) > tolerance)
                    unique.Add(p);
            }
            if (unique.Count < 3)
                return unique;
            List<DPoint3d> result = new List<DPoint3d> { unique[0] };
            for (int i = 1; i + 1 < unique.Count; i++)
            {
                DPoint3d previous = result[result.Count - 1], next = unique[i + 1];
                DVector3d d0 = unique[i] - previous, d1 = next - unique[i];
                double cross = d0.CrossProductXY(d1);
                bool collinear = Math.Abs(cross) <= tolerance * Math.Max(d0.Magnitude, d1.Magnitude) && d0.DotProduct(d1) > 0;
                if (!collinear)
                    result.Add(unique[i]);
            }
            result.Add(unique[unique.Count - 1]);
            return result;
        }

        #endregion

        #region Region booleans and offset

        public static CurveVector AreaUnion(CurveVector regionA, CurveVector regionB)
        {
            if (regionA == null)
                return regionB == null ? null : FromComponents(regionB.Components());
            if (regionB == null)
                return FromComponents(regionA.Components());
            List<Component> a = regionA.Components(), b = regionB.Components();
            bool meet = BoundariesMeet(regionA, regionB);
            // Regions that neither cross nor contain each other are kept exact, side by side.
            if (Separate(regionA, regionB, meet))
            {
                List<Component> all = new List<Component>(a);
                all.AddRange(b);
                return FromComponents(all);
            }
            if (Inside(regionA, regionB, meet))
                return FromComponents(b);
            if (Inside(regionB, regionA, meet))
                return FromComponents(a);
            return Boolean(ClipType.Union, a, b);
        }

        public static CurveVector AreaIntersection(CurveVector regionA, CurveVector regionB)
        {
            if (regionA == null || regionB == null)
                return null;
            List<Component> a = regionA.Components(), b = regionB.Components();
            bool meet = BoundariesMeet(regionA, regionB);
            if (Separate(regionA, regionB, meet))
                return null;
            if (Inside(regionA, regionB, meet))
                return FromComponents(a);
            if (Inside(regionB, regionA, meet))
                return FromComponents(b);
            return Boolean(ClipType.Intersection, a, b);
        }

        public static CurveVector AreaDifference(CurveVector regionA, CurveVector regionB)
        {
            if (regionA == null)
                return null;
            List<Component> a = regionA.Components();
            if (regionB == null)
                return FromComponents(a);
            List<Component> b = regionB.Components();
            bool meet = BoundariesMeet(regionA, regionB);
            if (Separate(regionA, regionB, meet))
                return FromComponents(a);
            if (Inside(regionA, regionB, meet))
                return null;
            // A hole wholly inside one component, crossing nothing, is kept exact.
            if (b.Count == 1 && b[0].Holes.Count == 0 && !meet)
            {
                Loop hole = b[0].Outer;
                foreach (Component component in a)
                {
                    if (Classify(component, hole.SamplePoint(), 0) != InOutClassification.IN)
                        continue;
                    bool swallowsLoop = false;
                    foreach (Loop loop in component.Loops())
                        if (Classify(b[0], loop.SamplePoint(), 0) == InOutClassification.IN)
                            swallowsLoop = true;
                    if (swallowsLoop)
                        break;
                    List<Component> result = new List<Component>();
                    foreach (Component other in a)
                    {
                        if (other != component)
                        {
                            result.Add(other);
                            continue;
                        }
                        Component withHole = new Component { Outer = other.Outer };
                        withHole.Holes.AddRange(other.Holes);
                        withHole.Holes.Add(hole);
                        result.Add(withHole);
                    }
                    return FromComponents(result);
                }
            }
            return Boolean(ClipType.Difference, a, b);
        }

        /// <summary>True when the boundaries of the two regions cross or touch.</summary>
        private static bool BoundariesMeet(CurveVector regionA, CurveVector regionB)
        {
            List<CurvePrimitive> a = regionA.AllLeaves(), b = regionB.AllLeaves();
            foreach (CurvePrimitive edgeA in a)
            {
                DRange3d rangeA = RangeOf(edgeA);
                foreach (CurvePrimitive edgeB in b)
                {
                    DRange3d rangeB = RangeOf(edgeB);
                    if (rangeA.Low.X > rangeB.High.X || rangeB.Low.X > rangeA.High.X || rangeA.Low.Y > rangeB.High.Y || rangeB.Low.Y > rangeA.High.Y)
                        continue;
                    if (CurveCurve.Intersect(edgeA, edgeB).Count > 0)
                        return true;
                }
            }
            return false;
        }

        private static DRange3d RangeOf(CurvePrimitive primitive)
        {
            DRange3d range = DRange3d.NullRange;
            foreach (CurvePrimitive.Piece piece in primitive.Pieces())
            {
                DSegment3d segment;
                DEllipse3d ellipse;
                DRange3d pieceRange = piece.Primitive.TryGetLine(out segment)
                    ? DRange3d.FromPoints(segment.StartPoint, segment.EndPoint)
                    : piece.Primitive.TryGetArc(out ellipse) ? DRange3d.FromEllipse(ellipse) : DRange3d.NullRange;
                range.ExtendX(pieceRange.Low.X); range.ExtendX(pieceRange.High.X);
                range.ExtendY(pieceRange.Low.Y); range.ExtendY(pieceRange.High.Y);
            }
            // A little slack for touching within tolerance.
            double slack = Tolerance.Relative * Math.Max(Math.Max(Math.Abs(range.Low.X), Math.Abs(range.High.X)), Math.Max(Math.Abs(range.Low.Y), Math.Abs(range.High.Y)));
            range.ExtendX(range.Low.X - slack); range.ExtendX(range.High.X + slack);
            range.ExtendY(range.Low.Y - slack); range.ExtendY(range.High.Y + slack);
            return range;
        }

        /// <summary>The regions have no common area: no boundary contact and no loop of either inside the other.</summary>
        private static bool Separate(CurveVector regionA, CurveVector regionB, bool boundariesMeet)
        {
            if (boundariesMeet)
                return false;
            foreach (Loop loop in regionA.AllLoops())
                if (regionB.PointInOnOutXY(loop.SamplePoint()) != InOutClassification.OUT)
                    return false;
            foreach (Loop loop in regionB.AllLoops())
                if (regionA.PointInOnOutXY(loop.SamplePoint()) != InOutClassification.OUT)
                    return false;
            return true;
        }

        /// <summary>
        /// The inner region lies wholly in the outer one: no boundary contact, every loop of the
        /// inner one inside the outer and no loop of the outer one inside the inner.
        /// </summary>
        private static bool Inside(CurveVector inner, CurveVector outer, bool boundariesMeet)
        {
            if (boundariesMeet)
                return false;
            foreach (Loop loop in inner.AllLoops())
                if (outer.PointInOnOutXY(loop.SamplePoint()) != InOutClassification.IN)
                    return false;
            foreach (Loop loop in outer.AllLoops())
                if (inner.PointInOnOutXY(loop.SamplePoint()) == InOutClassification.IN)
                    return false;
            return true;
        }

        /// <summary>
        /// Offset of the region boundary: a positive distance grows it. Corners are rounded (arcAngle
        /// and chamferAngle as 011 passes them give round joins). Null when nothing is left.
        /// </summary>
        public CurveVector AreaOffset(double distance, double arcAngle, double chamferAngle)
        {
            List<Component> components = Components();
            if (distance == 0)
                return FromComponents(components);
            // A full circle stays an exact circle.
            if (components.Count == 1 && components[0].Holes.Count == 0 && components[0].Outer.Leaves.Count == 1)
            {
                DEllipse3d ellipse;
                if (components[0].Outer.Leaves[0].TryGetArc(out ellipse) && ellipse.IsCircular()
                    && Math.Abs(Math.Abs(ellipse.SweepAngle.Radians) - 2 * Math.PI) < 1.0e-12)
                {
                    double radius = ellipse.Vector0.Magnitude;
                    double grown = radius + distance;
                    if (grown <= 0)
                        return null;
                    ellipse.Vector0 = ellipse.Vector0 * (grown / radius);
                    ellipse.Vector90 = ellipse.Vector90 * (grown / radius);
                    Loop circle = new Loop();
                    circle.Leaves.Add(CurvePrimitive.CreateArc(ellipse));
                    return FromComponents(new List<Component> { new Component { Outer = circle } });
                }
            }

            double size = Math.Max(Size() + Math.Abs(distance), 1.0e-300);
            double scale = ScaleFor(size);
            Paths64 paths = ToPaths(components, scale);
            double scaledDistance = Math.Abs(distance) * scale;
            double arcTolerance = Math.Max(scaledDistance * (1 - Math.Cos(StrokeAngle / 2)), 1.0);
            // The join type is fixed to round and arcAngle and chamferAngle are never read, unlike
            // the library, where those angles decide whether a corner becomes an arc or a chamfer.
            ClipperOffset offset = new ClipperOffset(2.0, arcTolerance, false, false);
            offset.AddPaths(paths, JoinType.Round, EndType.Polygon);
            PolyTree64 tree = new PolyTree64();
            offset.Execute(distance * scale, tree);
            return FromTree(tree, scale);
        }

        // Arcs go to the polygon package as chords of at most this angle.
        private const double StrokeAngle = Math.PI / 360;

        private static double ScaleFor(double size)
        {
            // A power of two, so coordinates that are whole multiples of the grid come back exact.
            return Math.Pow(2, Math.Floor(Math.Log(1.0e10 / size, 2)));
        }

        private static CurveVector Boolean(ClipType clipType, List<Component> a, List<Component> b)
        {
            double size = Math.Max(ComponentsSize(a), ComponentsSize(b));
            if (size == 0)
                return null;
            double scale = ScaleFor(size);
            Clipper64 clipper = new Clipper64();
            clipper.AddSubject(ToPaths(a, scale));
            clipper.AddClip(ToPaths(b, scale));
            PolyTree64 tree = new PolyTree64();
            clipper.Execute(clipType, FillRule.NonZero, tree);
            return FromTree(tree, scale);
        }

        private static double ComponentsSize(List<Component> components)
        {
            double size = 0;
            foreach (Component component in components)
                foreach (Loop loop in component.Loops())
                    foreach (CurvePrimitive leaf in loop.Leaves)
                        size = Math.Max(size, CurveCurve.Size(leaf.Pieces()));
            return size;
        }

        /// <summary>Loops as integer paths: outer loops counter-clockwise, holes clockwise, arcs stroked.</summary>
        private static Paths64 ToPaths(List<Component> components, double scale)
        {
            Paths64 paths = new Paths64();
            foreach (Component component in components)
            {
                paths.Add(ToPath(component.Outer.Oriented(true), scale));
                foreach (Loop hole in component.Holes)
                    paths.Add(ToPath(hole.Oriented(false), scale));
            }
            return paths;
        }

        private static Path64 ToPath(Loop loop, double scale)
        {
            Path64 path = new Path64();
            foreach (CurvePrimitive leaf in loop.Leaves)
            {
                foreach (CurvePrimitive.Piece piece in leaf.Pieces())
                {
                    DSegment3d segment;
                    DEllipse3d ellipse;
                    if (piece.Primitive.TryGetLine(out segment))
                        AddPoint(path, segment.StartPoint, scale);
                    else if (piece.Primitive.TryGetArc(out ellipse))
                    {
                        int chords = Math.Max(1, (int)Math.Ceiling(Math.Abs(ellipse.SweepAngle.Radians) / StrokeAngle));
                        for (int i = 0; i < chords; i++)
                            AddPoint(path, ellipse.PointAtFraction((double)i / chords), scale);
                    }
                }
            }
            return path;
        }

        private static void AddPoint(Path64 path, DPoint3d point, double scale)
        {
            Point64 p = new Point64((long)Math.Round(point.X * scale), (long)Math.Round(point.Y * scale));
            if (path.Count == 0 || path[path.Count - 1] != p)
                path.Add(p);
        }

        private static CurveVector FromTree(PolyTree64 tree, double scale)
        {
            List<Component> components = new List<Component>();
            for (int i = 0; i < tree.Count; i++)
                AddTreeComponents(tree.Child(i), scale, components);
            return FromComponents(components);
        }

        private static void AddTreeComponents(PolyPath64 outer, double scale, List<Component> components)
        {
            Component component = new Component { Outer = FromPath(outer.Polygon, scale) };
            components.Add(component);
            for (int i = 0; i < outer.Count; i++)
            {
                PolyPath64 hole = outer.Child(i);
                component.Holes.Add(FromPath(hole.Polygon, scale));
                for (int j = 0; j < hole.Count; j++)
                    AddTreeComponents(hole.Child(j), scale, components);
            }
        }

        /// <summary>A closed line string (first point repeated at the end).</summary>
        private static Loop FromPath(Path64 path, double scale)
        {
            List<DPoint3d> points = new List<DPoint3d>(path.Count + 1);
            foreach (Point64 p in path)
                points.Add(new DPoint3d(p.X / scale, p.Y / scale, 0));
            points.Add(points[0]);
            Loop loop = new Loop();
            loop.Leaves.Add(CurvePrimitive.CreateLineString(points));
            return loop;
        }

        #endregion
    }
}
