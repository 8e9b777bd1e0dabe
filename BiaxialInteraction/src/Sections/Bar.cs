/*
 * Immutable record of a reinforcing bar type with a description, diameter and area, each set once
 * in the constructor and exposed read-only.
 */
using System;

namespace BiaxialInteraction.Sections
    {
    /// <summary>
    /// Marked serializable so bar objects can pass through .NET serialization along with the
    /// sections that hold them.
    /// </summary>
    [Serializable]
    public class Bar
        {
        private readonly string m_description;
        private readonly double m_diameter;
        private readonly double m_area;
        public Bar(string description, double diameter, double area)
            {
            m_description = description;
            m_diameter = diameter;
            m_area = area;
            }


        public string Description { get { return m_description; } }
        public double Diameter { get { return m_diameter; } }
        public double Area { get { return m_area; } }
        }
    }
