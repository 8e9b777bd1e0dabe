/*
 * Computes the polygon where two convex polygons overlap. CreateIntersectionPolygon first walks
 * both polygons with rotating calipers, starting from their leftmost nodes, to build FConvexHull;
 * each hull node links back to its source node through MatchNode. If every hull node after the
 * first comes from the same polygon, the other polygon's coordinates are returned as the overlap.
 * Otherwise, hull edges that join the two polygons seed a search for edge crossings, which are
 * stored in FIntersectionPoints. Those crossings are then merged with nodes from one polygon,
 * repeated coordinates are removed, and a result whose nodes all lie on one line is emptied.
 */
using System;
using System.Linq;

namespace MathExtensions.XYZ
{
    /// <summary>
    /// Clase usada para calcular la intersección entre poligonos convexos.
    /// </summary>
    internal class ConvexPolygonIntersection
    {
        /// <summary>
        /// The input polygons are held by reference, so hull and intersection nodes can point back
        /// to their nodes through MatchNode and ComesFromNode1/2.
        /// </summary>
        private readonly Polygon FPolygon1;
        private readonly Polygon FPolygon2;

        /// <summary>
        /// Poligono convexo envolvente de la interseccion
        /// </summary>
        private readonly Polygon FConvexHull = new Polygon();
        /// <summary>
        /// Puntos de interseccion entre los poligonos FPolygon1 y FPolygon2
        /// </summary>
        private readonly Polygon FIntersectionPoints = new Polygon();

        public ConvexPolygonIntersection(Polygon Polygon1, Polygon Polygon2)
        {
            FPolygon1 = Polygon1;
            FPolygon2 = Polygon2;
        }

        /// <summary>
        /// Returns the node with the smallest x, or null for an empty polygon; because the
        /// comparison is strict, a tie keeps the node with the lower index.
        /// </summary>
        private Node FindLeftNode(Polygon Polygon)
        {
            if (Polygon.NodeCount == 0)
            {
                return null;
            }

            Node xr = Polygon[0];
            double xmin = Polygon[0].Coord.x;
            for (int i = 1; i < Polygon.NodeCount; i++)
            {
                if (Polygon[i].Coord.x < xmin)
                {
                    xr = Polygon[i];
                    xmin = Polygon[i].Coord.x;
                }
            }

            return xr;
        }

        /// <summary>
        /// Turns the caliper to whichever edge direction, P's or Q's, makes the smaller angle with
        /// it, so the caliper meets the next edge in turn; on equal angles Node2's edge is taken.
        /// </summary>
        private void GetNewCaliper(Node Node1, Node Node2, ref xyz Caliper)
        {
            if (MathXYZ.AngleBetweenVectors(Node1.Delta, Caliper) <
                MathXYZ.AngleBetweenVectors(Node2.Delta, Caliper))
            {
                Caliper = Node1.Delta;
            }
            else
            {
                Caliper = Node2.Delta;
            }
        }

        /// <summary>
        /// Fill FarestNode argument with the first not collinear node to the Caliper from Node argument.
        /// </summary>
        private bool GetFarthestNode(Node Node, xyz Caliper, out Node FarestNode)
        {
            // Walks forward while the next node lies on the caliper line through the current node,
            // keeping the last such node. For example, with nodes A(0,0), B(1,0), C(1,1) and
            // caliper (1,0), it returns true with B. The walk is bounded by the node count.
            bool Result = false;
            FarestNode = null;
            for (int i = 0; i < Node.Polygon.NodeCount; i++)
            {
                if (MathXYZ.IsCollinear(Node.Coord, Node.Coord + Caliper, Node.NextNode.Coord))
                {
                    Result = true;
                    FarestNode = Node.NextNode;
                }
                else
                {
                    return Result;
                }
                Node = Node.NextNode;
            }
            return Result;
        }

        /// <summary>
        /// FConvexHull =  Polygon1 U Polygon2
        /// </summary>
        public void CalculateConvexHull_AddToHull(Node Node)
        {
            // Only the coordinate is added to the hull; MatchNode keeps the link to the source
            // node that IsPockedLid and PolygonInsideOtherOne read.
            Node NewNode = FConvexHull.AddNode(Node.Coord);
            NewNode.MatchNode = Node;
        }

        // Rotating Calipers algoritm => Algoritmo de mascaras giratorias.
        private void CalculateConvexHull()
        {
            // With fewer than three nodes in either polygon, the hull is left as it was.
            if (FPolygon1.NodeCount < 3 || FPolygon2.NodeCount < 3)
            {
                return;
            }
            FConvexHull.Clear();

            double SignZ;
            double SignZPrevious;
            Node NextNode;
            Node Node1 = FindLeftNode(FPolygon1);
            Node Node2 = FindLeftNode(FPolygon2);
            Node P = Node1;
            Node Q = Node2;
            // The hull starts at the leftmost of the two leftmost nodes, with Node2 taken when
            // their x values are equal. SignZPrevious records which side started: +1 for P and -1
            // for Q.
            if (Node1.Coord.x < Node2.Coord.x)
            {
                CalculateConvexHull_AddToHull(Node1);
                SignZPrevious = 1.0;
            }
            else
            {
                CalculateConvexHull_AddToHull(Node2);
                SignZPrevious = -1.0;
            }
            // The caliper starts pointing in the −y direction, which suits starting from the
            // minimum-x nodes.
            xyz Caliper = new xyz(0.0, -1.0);
            // The loop runs NodeCount1 + NodeCount2 − 1 steps; for 4 and 3 nodes, i goes from 0 to
            // 5, which is 6 steps.
            for (int i = 0; i <= FPolygon1.NodeCount + FPolygon2.NodeCount - 2; i++)
            {
                GetNewCaliper(P, Q, ref Caliper);
                // When Create returns null, the walk ends and the hull keeps only the nodes built
                // so far.
                Axis Axis = AxisBuilder.Create(P.Coord, P.Coord + Caliper, P.Coord + xyz.UNITARY_Z);
                if (Axis == null)
                {
                    return;
                }

                // SignZ is the negated Math.Sign (−1, 0 or 1) of Q's local z in the frame built at
                // P along the caliper.
                SignZ = -System.Math.Sign(Axis.ToLocal(Q.Coord).z);
                // A change of sign means the hull moves to the other polygon. A SignZ of 0 passes
                // the −ZERO test, so P is added in that case.
                if (SignZ != SignZPrevious)
                {
                    if (SignZ > -MathEx.ZERO)
                    {
                        CalculateConvexHull_AddToHull(P);
                    }
                    else
                    {
                        CalculateConvexHull_AddToHull(Q);
                    }
                }

                SignZPrevious = SignZ;

                // A positive SignZ advances on P's side, jumping to the farthest collinear node
                // and adding it, or else advances Q by one. A SignZ of 0 or below does the
                // mirror-image step.
                if (SignZ > MathEx.ZERO)
                {
                    if (GetFarthestNode(P, Caliper, out NextNode))
                    {
                        CalculateConvexHull_AddToHull(NextNode);
                        P = NextNode;
                    }
                    else
                    {
                        Q = Q.NextNode;
                    }
                }
                else
                {
                    if (GetFarthestNode(Q, Caliper, out NextNode))
                    {
                        CalculateConvexHull_AddToHull(NextNode);
                        Q = NextNode;
                    }
                    else
                    {
                        P = P.NextNode;
                    }
                }
            }
        }

        /// <summary>
        /// For each hull edge whose ends come from different polygons, edges are tested for
        /// crossings. Edges of Node1's polygon are taken forward from Node1, and for each one,
        /// edges of Node2's polygon are taken backward from Node2, which is reset on every outer
        /// step. Only the first crossing that lies within both segments is recorded for each such
        /// hull edge. The returned flag is not read by CreateIntersectionPolygon.
        /// </summary>
        private bool CalculateIntersectionPoints()
        {
            bool Result = false;
            for (int i = 0; i < FConvexHull.NodeCount; i++)
            {
                if (FConvexHull[i].IsPockedLid)
                {
                    Node Node1 = FConvexHull[i].MatchNode;
                    Node Node2 = FConvexHull[i].NextNode.MatchNode;
                    bool m = false;
                    for (int j = 0; j < Node1.Polygon.NodeCount; j++)
                    {
                        for (int k = 0; k < Node2.Polygon.NodeCount; k++)
                        {
                            xyz Intersection;
                            if (MathXYZ.CoplanarIntersection(Node1.Coord, Node1.NextNode.Coord, Node2.Coord,
                                Node2.PreviousNode.Coord, out Intersection)
                                &&
                                MathXYZ.PointWithinLineOrEnds(Intersection, Node1.Coord, Node1.NextNode.Coord)
                                &&
                                MathXYZ.PointWithinLineOrEnds(Intersection, Node2.Coord,
                                Node2.PreviousNode.Coord))
                            {
                                Node Node = FIntersectionPoints.AddNode(Intersection);
                                Node.ComesFromNode1 = Node1;
                                Node.ComesFromNode2 = Node2;
                                m = true;
                                Result = true;
                                break;
                            }
                            Node2 = Node2.PreviousNode;
                        }
                        if (m)
                        {
                            break;
                        }

                        Node1 = Node1.NextNode;
                        Node2 = FConvexHull[i].NextNode.MatchNode;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Each crossing is added, followed by successive nodes of ComesFromNode1's polygon
        /// starting after ComesFromNode1. Adding stops once the node matches the next crossing's
        /// ComesFromNode2, and it stops after at most one lap. NextNode wraps around, so the last
        /// crossing pairs with the first.
        /// </summary>
        private void MergeIntersectionPolygon(Polygon IntersectionPolygon)
        {
            for (int i = 0; i < FIntersectionPoints.NodeCount; i++)
            {
                Node Node = FIntersectionPoints[i];
                IntersectionPolygon.AddNode(Node.Coord);
                Node Node2 = Node.ComesFromNode1.NextNode;
                for (int j = 0; j < Node2.Polygon.NodeCount; j++)
                {
                    if ((Node2 != Node.NextNode.ComesFromNode2))
                    {
                        IntersectionPolygon.AddNode(Node2.Coord);
                        Node2 = Node2.NextNode;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the polygon of the first hull node as the outer one. If any later hull node comes
        /// from the other polygon, it returns false. Otherwise it copies the other polygon's
        /// coordinates into the argument and returns true. An empty hull gives false.
        /// </summary>
        private bool PolygonInsideOtherOne(Polygon Polygon)
        {
            Polygon PolygonInside;
            Polygon HullPolygon;
            if (FConvexHull.NodeCount == 0)
            {
                return false;
            }

            // Se comprueba si se han usado los nodos de un mismo poligono (salvo el primero) enteros en la formación del poligono envolvente
            HullPolygon = FConvexHull[0].MatchNode.Polygon;
            PolygonInside = (FPolygon1 == HullPolygon) ? FPolygon2 : FPolygon1;
            for (int i = 1; i < FConvexHull.NodeCount; i++)
            {
                if (FConvexHull[i].MatchNode.Polygon == PolygonInside)
                {
                    return false;
                }
            }

            // Si se han usado solo nodos de un poligono => el otro poligono queda dentro de este
            for (int i = 0; i < PolygonInside.NodeCount; i++)
            {
                Polygon.AddNode(PolygonInside[i].Coord);
            }

            return true;
        }

        /// <summary>
        /// Empties the polygon when it has two nodes or fewer, or when every node lies on the line
        /// through the first two, so an overlap that is only a point or a segment comes back empty.
        /// </summary>
        private void ClearLinealPolygon(Polygon Polygon)
        {
            if (Polygon.NodeCount > 2)
            {
                for (int i = 0; i < Polygon.NodeCount; i++)
                {
                    if (!MathXYZ.IsCollinear(Polygon[0].Coord, Polygon[1].Coord, Polygon[i].Coord))
                    {
                        return;
                    }
                }
            }
            Polygon.Clear();
        }

        /// <summary>
        /// Returns null unless both inputs are convex. The hull must be built before the
        /// containment test and the crossing search, because both of them read FConvexHull.
        /// </summary>
        public Polygon CreateIntersectionPolygon()
        {
            if (!(FPolygon1.IsConvex && FPolygon2.IsConvex))
            {
                return null;
            }
            else
            {
                Polygon IntersectionPolygon = new Polygon();
                CalculateConvexHull();
                if (PolygonInsideOtherOne(IntersectionPolygon))
                {
                    return IntersectionPolygon;
                }
                else
                {
                    CalculateIntersectionPoints();
                    MergeIntersectionPolygon(IntersectionPolygon);
                    DeleteEqualNodes(IntersectionPolygon);
                    ClearLinealPolygon(IntersectionPolygon);
                    return IntersectionPolygon;
                }
            }
        }

        /// <summary>
        /// First drops a closing node equal to the first one, then walks backward removing any node
        /// equal to its predecessor; going backward keeps the unvisited indexes valid after each
        /// removal. For example, A, A, B, A becomes A, A, B and then A, B.
        /// </summary>
        private void DeleteEqualNodes(Polygon IntersectionPolygon)
        {
            if (IntersectionPolygon.NodeCount == 0)
            {
                return;
            }

            // Primero el ultimo con el primero (se ha entrado de nuevo en el primero)
            if (IntersectionPolygon[IntersectionPolygon.NodeCount - 1].Coord ==
                IntersectionPolygon[0].Coord)
            {
                IntersectionPolygon.DeleteNode(IntersectionPolygon.NodeCount - 1);
            }

            for (int i = IntersectionPolygon.NodeCount - 1; i >= 1; i--)
            {
                if (IntersectionPolygon[i - 1].Coord == IntersectionPolygon[i].Coord)
                {
                    IntersectionPolygon.DeleteNode(i);
                }
            }
        }
    }
}
