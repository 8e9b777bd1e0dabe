using MathExtensions.XYZ;

namespace BiaxialInteraction.Stresses.Mesher
{
    internal partial class CurvesMesher
    {
        /// <summary>
        /// Element polygons of the mesh: each row of the element connectivity lists the nodes of one element.
        /// </summary>
        xyz[][] CreateElementsArray()
        {
            var elements = new xyz[m_connectM.Rows()][];
            for (uint e = 0; e < elements.Length; e++)
            {
                var nodes = new System.Collections.Generic.List<xyz>();
                for (uint c = 0; c < m_connectM.Cols(); c++)
                {
                    uint node = m_connectM.get_Value(e, c);
                    nodes.Add(new xyz(m_pos.get_Value(node, 0), m_pos.get_Value(node, 1), 0D));
                }
                elements[e] = nodes.ToArray();
            }
            return elements;
        }
    }
}
