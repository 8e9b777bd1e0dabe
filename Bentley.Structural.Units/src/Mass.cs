namespace Bentley.Structural.Units
{
    using Bentley.Structural.UnitsApi1;
    
    /// <summary>
    /// Represents a mass unit where conversions to other units are easily obtainable.
    /// </summary>
    public class Mass
    {                
        /// <summary>
        /// Initializes a Mass class which can be used to convert to other units.
        /// </summary>
        /// <param name="unit">The unit of this Mass class.</param>
        public Mass(MassUnit unit)
        {
            // Each of the four mass factors is fixed when the object is constructed, and every To*
            // property is the reciprocal of one of them.
            this.Unit = unit;
            this.Kilogram = UnitConverter.ConversionFactor(MassUnit.Kilogram, unit);
            this.Pound = UnitConverter.ConversionFactor(MassUnit.Pound, unit);
            // Ton comes from MassUnit.UsTon and Tonne from MassUnit.MetricTon, so these two give
            // different values and cannot be swapped.
            this.Ton = UnitConverter.ConversionFactor(MassUnit.UsTon, unit);
            this.Tonne = UnitConverter.ConversionFactor(MassUnit.MetricTon, unit);
        }
        
        /// <summary>
        /// Gets the Unit of this Mass class.
        /// </summary>
        public MassUnit Unit { get; private set; }

        /// <summary>
        /// Gets the number of kilograms represented by one unit of this Mass.
        /// </summary>
        public double Kilogram { get; private set; }

        /// <summary>
        /// Gets the number of this Mass units represented by one kilogram.
        /// </summary>
        public double ToKilogram { get { return 1 / this.Kilogram; } }

        /// <summary>
        /// Gets the number of pound represented by one unit of this Mass.
        /// </summary>
        public double Pound { get; private set; }

        /// <summary>
        /// Gets the number of this Mass units represented by one pound.
        /// </summary>
        public double ToPound { get { return 1 / this.Pound; } }

        /// <summary>
        /// Gets the number of ton represented by one unit of this Mass.
        /// </summary>
        public double Ton { get; private set; }

        /// <summary>
        /// Gets the number of this Mass units represented by one ton.
        /// </summary>
        public double ToTon { get { return 1 / this.Ton; } }

        /// <summary>
        /// Gets the number of tonnes represented by one unit of this Mass.
        /// </summary>
        public double Tonne { get; private set; }

        /// <summary>
        /// Gets the number of this Mass units represented by one tonne.
        /// </summary>
        public double ToTonne { get { return 1 / this.Tonne; } }
    }
}
