using System;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// This rebar type is meant to be a single bar or group of identical bars
    /// Note that multiple bar types with different material grades or coating types should be 
    /// created as different bar types.
    /// Also be aware that these objects are used as dictionary keys, so they are not
    /// intended to be changed after they have been created.  This was previously
    /// enforced by making the class immutable and having these properties be readonly.
    /// However now blind conversions are allowed which may require mutating these in place - skip the readonly options as we can't control this.
    /// </summary>
    /// /// <typeparam name="RebMat">Material type</typeparam>
    public class IndividualRebarSection<RebMat, SSCType> : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType> 
        {
        private readonly double m_unitAs;
        private readonly RebMat m_material;
        private readonly BarCoating m_barCoating;

        protected IndividualRebarSection()
            { }

        /// <param name="unitAs">Cross-sectional area of a single bar of this type</param>
        /// <param name="material">Material properties</param>
        public IndividualRebarSection(double unitAs, RebMat material, BarCoating barCoating)
            {
            m_unitAs = unitAs;
            m_material = material;
            m_barCoating = barCoating;
            }

        public double UnitAs
            {
            get { return m_unitAs; }
            }

        public double Diameter
            {
            // Equivalent round-bar diameter from the bar area: d = sqrt(4A/pi), so an area of pi
            // gives a diameter of 2.
            get { return Math.Sqrt(4*UnitAs/Math.PI); }
            }

        public RebMat Material
            {
            get { return m_material; }
            }

        public BarCoating BarCoating
            {
            get { return m_barCoating; }
            }

        /// <summary>
        /// Compares equivalence of area and design strength properties.
        /// Ignores descriptive elements such as rebar name
        /// </summary>
        public bool IsEquivalent(IIndividualRebarSection<RebMat> other)
            {
            // Identity shortcut; otherwise equivalence needs all three of bar area within
            // tolerance, an equivalent material and an equal coating.
            if (ReferenceEquals(this, other))
                {
                return true;
                }
            if (UnitAs.ToleranceEquals(other.UnitAs))
                {
                RebMat thisMaterial = Material;
                if (thisMaterial.IsEquivalent(other.Material))
                    {
                    return BarCoating.Equals(other.BarCoating);
                    }
                }
            return false;
            }
        }
    }
