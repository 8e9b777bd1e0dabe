using System;
using System.Collections.Generic;

namespace MathExtensions.XYZ
{
    /// <summary>
    /// Polilínea de nodos (coordenadas + linkado entre si.)
    /// </summary>
    public class Polygon
    {
        private readonly List<Node> FNodes = new List<Node>();

        public Polygon()
        {
        }

        public Polygon(xyz[] Points)
        {
            for (int Index = 0; Index < Points.Length; Index++)
            {
                AddNode(Points[Index]);
            }
        }

        /// <summary>
        /// Número de nodos que tiene la polilinea.
        /// </summary>
        public int NodeCount
        {
            get
            {
                return FNodes.Count;
            }
        }

        /// <summary>
        /// Nodo que tiene como indice Index en la lista FNodes.
        /// </summary>
        public Node this[int Index]
        {
            get
            {
                return FNodes[Index];
            }
        }

        /// <summary>
        /// Determina si una polilínea es convexa
        /// </summary>
        public bool IsConvex
        {
            get
            {
                for (int i = 0; i < NodeCount; i++)
                {
                    // The cross product of the two edges at each node must have z of at least
                    // -MathEx.ZERO, so convexity assumes counter-clockwise order and tolerates
                    // collinear nodes.
                    if (((this[i].NextNode.Coord - this[i].Coord) * (this[i].PreviousNode.Coord - this[i].Coord)).z < -MathEx.ZERO)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Devuelve las coordenadas de la polilinea en un array.
        /// </summary>
        public xyz[] ToArray()
        {
            xyz[] Points = new xyz[FNodes.Count];
            for (int i = 0; i < FNodes.Count; i++)
            {
                Points[i] = this[i].Coord;
            }
            return Points;
        }

        /// <summary>
        /// Añade un nodo a la polilinea.
        /// </summary>
        public Node AddNode(xyz Coord)
        {
            Node NewNode = new Node(this, Coord);
            FNodes.Add(NewNode);

            // Every new node closes the ring back to the first; a lone node is its own previous
            // and next.
            FNodes[0].PreviousNode = NewNode;
            NewNode.NextNode = this[0];

            if (FNodes.Count > 1)
            {
                NewNode.PreviousNode = this[FNodes.Count - 2];
                FNodes[FNodes.Count - 2].NextNode = NewNode;
            }
            return NewNode;
        }

        /// <summary>
        /// Encuentra la coordenana indicada y lo devuelve su indice en la lista de nodos.
        /// </summary>
        public int IndexOf(xyz Coord)
        {
            for (int i = 0; i < FNodes.Count; i++)
            {
                // Exact coordinate equality, without tolerance.
                if (Coord == this[i].Coord)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Drops the list only; the removed nodes keep their links.
        /// </summary>
        public void Clear()
        {
            FNodes.Clear();
        }

        /// <summary>
        /// Elimina el nodo indicado.
        /// </summary>
        public void DeleteNode(int Index)
        {
            // Relinks the neighbours before removal so the ring stays closed.
            this[Index].PreviousNode.NextNode = this[Index].NextNode;
            this[Index].NextNode.PreviousNode = this[Index].PreviousNode;
            FNodes.RemoveAt(Index);
        }
    }
}
