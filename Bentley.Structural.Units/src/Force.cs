namespace Bentley.Structural.Units
{
    using Bentley.Structural.UnitsApi1;
    
    /// <summary>
    /// Represents a force unit where conversions to other units are easily obtainable.
    /// </summary>
    public class Force
    {                
        /// <summary>
        /// Initializes a Force class which can be used to convert to other units.
        /// </summary>
        /// <param name="unit">The unit of this Force class.</param>
        public Force(ForceUnit unit)
        {
            // All seven factors are taken once and then stored, so creating a Force calls
            // UnitConverter seven times, and later reads cost nothing extra.
            this.Unit = unit;
            // Kilogram is requested here as a ForceUnit rather than a MassUnit, so the factor
            // counts force kilograms and not mass; Mass.Kilogram is a separate value.
            this.Kilogram = UnitConverter.ConversionFactor(ForceUnit.Kilogram, unit);
            this.KiloNewton = UnitConverter.ConversionFactor(ForceUnit.KiloNewton, unit);
            this.Kip = UnitConverter.ConversionFactor(ForceUnit.Kip, unit);
            this.Newton = UnitConverter.ConversionFactor(ForceUnit.Newton, unit);
            this.Pound = UnitConverter.ConversionFactor(ForceUnit.Pound, unit);
            // Ton maps to ForceUnit.UsTonnes and Tonne to ForceUnit.MetricTonnes; keep this
            // pairing, because Moment.Tonne* reads the Tonne property.
            this.Ton = UnitConverter.ConversionFactor(ForceUnit.UsTonnes, unit);
            // The lower-case members further down (kg, ton, kip, lb, N, kN) are aliases that
            // return these same stored values, so changing a factor here changes its alias too.
            this.Tonne = UnitConverter.ConversionFactor(ForceUnit.MetricTonnes, unit);
        }
        
        /// <summary>
        /// Gets the Unit of this Force class.
        /// </summary>
        public ForceUnit Unit { get; private set; }

        /// <summary>
        /// Gets the number of kilograms represented by one unit of this Force.
        /// </summary>
        public double Kilogram { get; private set; }

        /// <summary>
        /// Gets the number of this Force units represented by one kilogram.
        /// </summary>
        public double ToKilogram { get { return 1 / this.Kilogram; } }
            
        /// <summary>
        /// Gets the number of kiloNewton represented by one unit of this Force.
        /// </summary>
        public double KiloNewton { get; private set; }

        /// <summary>
        /// Gets the number of this Force units represented by one kiloNewton.
        /// </summary>
        public double ToKiloNewton { get { return 1 / this.KiloNewton; } }

        /// <summary>
        /// Gets the number of kip represented by one unit of this Force.
        /// </summary>
        public double Kip { get; private set; }

        /// <summary>
        /// Gets the number of this Force units represented by one kip.
        /// </summary>
        public double ToKip { get { return 1 / this.Kip; } }

        /// <summary>
        /// Gets the number of newton represented by one unit of this Force.
        /// </summary>
        public double Newton { get; private set; }

        /// <summary>
        /// Gets the number of this Force units represented by one newton.
        /// </summary>
        public double ToNewton { get { return 1 / this.Newton; } }

        /// <summary>
        /// Gets the number of pound represented by one unit of this Force.
        /// </summary>
        public double Pound { get; private set; }

        /// <summary>
        /// Gets the number of this Force units represented by one pound.
        /// </summary>
        public double ToPound { get { return 1 / this.Pound; } }

        /// <summary>
        /// Gets the number of ton represented by one unit of this Force.
        /// </summary>
        public double Ton { get; private set; }

        /// <summary>
        /// Gets the number of this Force units represented by one ton.
        /// </summary>
        public double ToTon { get { return 1 / this.Ton; } }

        /// <summary>
        /// Gets the number of tonnes represented by one unit of this Force.
        /// </summary>
        public double Tonne { get; private set; }

        /// <summary>
        /// Gets the number of this Force units represented by one tonne.
        /// </summary>
        public double ToTonne { get { return 1 / this.Tonne; } }

        /// <summary>
        /// Gets the number of kilograms represented by one unit of this Force.
        /// </summary>
        public double kg { get { return this.Kilogram; } }

        /// <summary>
        /// Gets the number of ton represented by one unit of this Force.
        /// </summary>
        public double ton { get { return this.Ton; } }

        /// <summary>
        /// Gets the number of kip represented by one unit of this Force.
        /// </summary>
        public double kip { get { return this.Kip; } }

        /// <summary>
        /// Gets the number of pound represented by one unit of this Force.
        /// </summary>
        public double lb { get { return this.Pound; } }

        /// <summary>
        /// Gets the number of newton represented by one unit of this Force.
        /// </summary>
        public double N { get { return this.Newton; } }

        /// <summary>
        /// Gets the number of kiloNewton represented by one unit of this Force.
        /// </summary>
        public double kN { get { return this.KiloNewton; } }
    }
}
