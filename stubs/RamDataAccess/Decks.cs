// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): decks, point lists,
// slab edges, and the slab perimeters and openings the edges close into.
using System;
using System.Collections.Generic;
using System.Linq;
using RAMDATAACCESSLib;

namespace RamDataAccess
{
    public class Decks : Coll<IDeck, Deck>, IDecks
    {
        /// <summary>Adds a deck with the given number of placeholder points.</summary>
        public IDeck Add(int propId, int numPoints) => Add(propId, numPoints, 0, -1);

        public IDeck AddDropCap(int propId, int numPoints, int columnId) => Add(propId, numPoints, 1, columnId);

        IDeck Add(int propId, int numPoints, int dropCap, int columnId)
        {
            var deck = New(new Deck { lPropID = propId, bDropCap = dropCap, lColumnID = columnId });
            for (int i = 0; i < numPoints; i++) deck.Points.Add2(0, 0, 0);
            return deck;
        }
    }

    public class Deck : Element, IDeck
    {
        public Points Points = new Points();

        public int lPropID { get => G<int>(); set => S(value); }
        /// <summary>Which property table lPropID is in (uids are unique across the tables).</summary>
        public EDeckType eDeckPropType =>
            M.ConcSlabProps.Get(lPropID) != null ? EDeckType.eDeckConcrete
            : M.NonCompDeckProps.Get(lPropID) != null ? EDeckType.eDeckNoncomposite : EDeckType.eDeckComposite;
        public int bDropCap { get => G<int>(); set => S(value); }
        public int lColumnID { get => G<int>(); set => S(value); }
        public double dAngle { get => G<double>(); set => S(value); }
        public ESlabActions eSlabAction { get => G<ESlabActions>(); set => S(value); }

        public IPoints GetPoints() => Points;

        public void SetPoints(IPoints points)
        {
            if (points == Points) return;
            var copy = new Points { M = M };
            var c = default(SCoordinate);
            for (int i = 0; i < points.GetCount(); i++)
            {
                points.GetAt(i).GetCoordinate(ref c);
                copy.Add2(c.dXLoc, c.dYLoc, c.dZLoc);
            }
            Points.Items.Clear();
            Points.Items.AddRange(copy.Items);
        }

        /// <summary>One diaphragm: the deck outline.</summary>
        public int GetNumFinalDiaphragms(int storyId) => Points.Items.Count > 2 ? 1 : 0;

        public int GetNumFinalPolygons(int storyId) => GetNumFinalDiaphragms(storyId);

        /// <summary>The deck outline at the story's elevation.</summary>
        public IPoints GetFinalPolygon(int storyId, int index)
        {
            // The index argument is ignored here: every index returns the deck outline, since this
            // stub has at most one final polygon, whereas in the library the index picks one of
            // the polygons counted by GetNumFinalPolygons.
            double elevation = M.GetStory(storyId)?.dElevation ?? 0;
            var polygon = new Points { M = M };
            foreach (var p in Points.Items) polygon.Add2(p.x, p.y, elevation);
            return polygon;
        }
    }

    public class Points : Coll<IPoint, Point>, IPoints
    {
        /// <summary>Deletes by index; later points move down.</summary>
        public new void Delete(int index)
        {
            if (index >= 0 && index < Items.Count) Items.RemoveAt(index);
        }

        public void Add2(double x, double y, double z) => Items.Add(new Point { M = M, x = x, y = y, z = z });
    }

    public class Point : Element, IPoint
    {
        public double x { get => G<double>(); set => S(value); }
        public double y { get => G<double>(); set => S(value); }
        public double z { get => G<double>(); set => S(value); }

        public void GetCoordinate(ref SCoordinate coordinate) => coordinate = new SCoordinate { dXLoc = x, dYLoc = y, dZLoc = z };
    }

    public class SlabEdges : Coll<ISlabEdge, SlabEdge>, ISlabEdges
    {
        public ISlabEdge Add(double dStartX, double dStartY, double dEndX, double dEndY, double dOffset) =>
            New(new SlabEdge { dStartX = dStartX, dStartY = dStartY, dEndX = dEndX, dEndY = dEndY, dOffset = dOffset });

        /// <summary>Deletes by index; later edges move down. Returns 0, or 1 for a wrong index.</summary>
        public new int Delete(int index)
        {
            if (index < 0 || index >= Items.Count) return 1;
            Items.RemoveAt(index);
            return 0;
        }

        /// <summary>The closed loops the edges form, each edge's end meeting the next edge's start.</summary>
        internal List<List<SlabEdge>> Loops()
        {
            var loops = new List<List<SlabEdge>>();
            var left = new List<SlabEdge>(Items);
            while (left.Count > 0)
            {
                var loop = new List<SlabEdge> { left[0] };
                left.RemoveAt(0);
                SlabEdge next;
                while (!Near(loop[loop.Count - 1].dEndX, loop[loop.Count - 1].dEndY, loop[0].dStartX, loop[0].dStartY)
                       && (next = left.Find(e => Near(loop[loop.Count - 1].dEndX, loop[loop.Count - 1].dEndY, e.dStartX, e.dStartY))) != null)
                {
                    loop.Add(next);
                    left.Remove(next);
                }
                loops.Add(loop);
            }
            return loops;
        }

        static bool Near(double x1, double y1, double x2, double y2) => Math.Abs(x1 - x2) < 1e-4 && Math.Abs(y1 - y2) < 1e-4;
    }

    public class SlabEdge : Element, ISlabEdge
    {
        public double dStartX { get => G<double>(); set => S(value); }
        public double dStartY { get => G<double>(); set => S(value); }
        public double dEndX { get => G<double>(); set => S(value); }
        public double dEndY { get => G<double>(); set => S(value); }
        public double dOffset { get => G<double>(); set => S(value); }

        public int GetCoordinates(out double pdStartX, out double pdStartY, out double pdEndX, out double pdEndY)
        {
            pdStartX = dStartX; pdStartY = dStartY; pdEndX = dEndX; pdEndY = dEndY;
            return 0;
        }

        public int SetCoordinates(double startX, double startY, double endX, double endY)
        {
            dStartX = startX; dStartY = startY; dEndX = endX; dEndY = endY;
            return 0;
        }
    }

    /// <summary>A closed loop of slab edges: a slab perimeter or a slab opening.</summary>
    public class SlabLoop : ISlabPerimeter, ISlabOpening
    {
        internal SlabEdges Edges;

        public int lUID => Edges.Items[0].lUID;

        public ISlabEdges GetEdges() => Edges;

        public IPoints GetPerimeterVertices()
        {
            var points = new Points { M = Edges.M };
            foreach (var e in Edges.Items) points.Add2(e.dStartX, e.dStartY, 0);
            return points;
        }

        public IPoints GetOpeningVertices() => GetPerimeterVertices();
    }

    /// <summary>The loops of a floor type's slab edges (perimeters) or opening edges (openings).</summary>
    public class SlabLoops : ISlabPerimeters, ISlabOpenings
    {
        readonly SlabEdges edges;
        readonly List<SlabLoop> loops;

        public SlabLoops(SlabEdges edges)
        {
            this.edges = edges;
            loops = edges.Loops().Select(l => { var e = new SlabEdges { M = edges.M }; e.Items.AddRange(l); return new SlabLoop { Edges = e }; }).ToList();
        }

        public int GetCount() => loops.Count;
        SlabLoop At(int i) => i >= 0 && i < loops.Count ? loops[i] : null;
        SlabLoop Find(int uid) => loops.Find(l => l.lUID == uid);

        ISlabPerimeter ISlabPerimeters.GetAt(int i) => At(i);
        ISlabPerimeter ISlabPerimeters.Get(int uid) => Find(uid);
        ISlabOpening ISlabOpenings.GetAt(int i) => At(i);
        ISlabOpening ISlabOpenings.Get(int uid) => Find(uid);

        /// <summary>Loops are formed from the floor type's edges: add edges instead.</summary>
        ISlabPerimeter ISlabPerimeters.Add() => throw new NotSupportedException("Slab perimeters are formed from slab edges.");
        ISlabOpening ISlabOpenings.Add() => throw new NotSupportedException("Slab openings are formed from slab opening edges.");

        /// <summary>Deletes a loop and its edges.</summary>
        public int Delete(int uid)
        {
            var loop = Find(uid);
            if (loop == null) return 1;
            foreach (var e in loop.Edges.Items) edges.Items.Remove(e);
            loops.Remove(loop);
            return 0;
        }
    }
}
