namespace MathExtensions.XYZ
{
    /// <summary>
    ///  Nodo de una polilínea, es decir, es un vértice de esta.
    /// </summary>
    public class Node
    {
        private readonly Polygon FPolygon;
        private readonly xyz FCoord;
        private Node FPreviousNode;
        private Node FNextNode;
        private Node FMatchNode;
        private Node FComesFromNode1;
        private Node FComesFromNode2;

        public Node(Polygon Polygon, xyz Coord)
        {
            FPolygon = Polygon;
            FCoord = Coord;
        }

        /// <summary>
        /// Determina si el nodo coincidente y el del nodo siguiente pertenecen a poligonos distintos.
        /// </summary>
        public bool IsPockedLid
        {
            // True when this hull node and the next come from different source polygons, i.e. the
            // hull edge bridges the two.
            get { return !(MatchNode.Polygon == NextNode.MatchNode.Polygon); }
        }
        public Polygon Polygon
        {
            get
            {
                return FPolygon;
            }
        }

        /// <summary>
        /// Coordenadas del nodo
        /// </summary>
        public xyz Coord
        {
            get
            {
                return FCoord;
            }
        }

        /// <summary>
        /// Nodo siguiente
        /// </summary>
        public Node NextNode
        {
            get
            {
                return FNextNode;
            }
            set
            {
                FNextNode = value;
            }
        }

        /// <summary>
        /// Nodo anterior
        /// </summary>
        public Node PreviousNode
        {
            get
            {
                return FPreviousNode;
            }
            set
            {
                FPreviousNode = value;
            }
        }

        /// <summary>
        /// Nodo de la polilínea original al que corresponde este nodo.
        /// </summary>
        public Node MatchNode
        {
            get
            {
                return FMatchNode;
            }
            set
            {
                FMatchNode = value;
            }
        }

        /// <summary>
        /// Node que tenia este node por delante en la polilinea 1
        /// </summary>
        public Node ComesFromNode1
        {
            get
            {
                return FComesFromNode1;
            }
            set
            {
                FComesFromNode1 = value;
            }
        }


        /// <summary>
        /// Node que tenia este node por delante en la polilinea 2
        /// </summary>
        public Node ComesFromNode2
        {
            get
            {
                return FComesFromNode2;
            }
            set
            {
                FComesFromNode2 = value;
            }
        }

        /// <summary>
        /// Vector de distancia al nodo siguiente
        /// </summary>
        public xyz Delta
        {
            get
            {
                return new xyz(NextNode.Coord.x - Coord.x, NextNode.Coord.y - Coord.y);
            }
        }
    }
}
