namespace Bentley.Structural.Units
{
    using Bentley.Structural.UnitsApi1;
    
    /// <summary>
    /// Represents a moment unit where conversions to other units are easily obtainable.
    /// </summary>
    public class Moment
    {
        /// <summary>
        /// Initializes a Moment class which can be used to convert to other units.
        /// </summary>
        /// <param name="force">The Force of this Moment class.</param>
        /// <param name="length">The Length of this Moment class.</param>
        public Moment(Force force, Length length)
        {
            // The references are kept rather than copied, so the moment factors always follow the
            // units of whatever Force and Length objects were passed in.
            this.Force = force;
            this.Length = length;
        }
        
        /// <summary>
        /// Gets the Unit of this Moment class.
        /// </summary>
        public Force Force { get; private set; }

        /// <summary>
        /// Gets the number of ForceUnit for a Moment
        /// </summary>
        public ForceUnit ForceUnit { get { return this.Force.Unit; } }

        /// <summary>
        /// Gets the Length of this Moment class.
        /// </summary>
        public Length Length { get; private set; }

        /// <summary>
        /// Gets the number of LengthUnit for a Moment
        /// </summary>
        public LengthUnit LengthUnit { get { return this.Length.Unit; } }

        /// <summary>
        /// Gets the number of NEwton Meter represented by one unit of this Moment.
        /// </summary>
        public double NewtonMeter
        {
            get
            {
                // A moment factor is the product of the force factor and the length factor; for
                // example, with kN and m as the units, this gives 1000 * 1 = 1000 N*m per unit.
                return this.Force.Newton * this.Length.Meter;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by Newton Meter.
        /// </summary>
        public double ToNewtonMeter { get { return 1 / this.NewtonMeter; } }

        /// <summary>
        /// Gets the number of NEwton Millimeter represented by one unit of this Moment.
        /// </summary>
        public double NewtonMillimeter
        {
            get
            {
                // The millimeter factor is 1000 times the meter factor, so for any given pair of
                // units this value is 1000 times NewtonMeter.
                return this.Force.Newton * this.Length.Millimeter;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by Newton Millimeter.
        /// </summary>
        public double ToNewtonMillimeter { get { return 1 / this.NewtonMillimeter; } }

        /// <summary>
        /// Gets the number of KiloNewton Meter represented by one unit of this Moment.
        /// </summary>
        public double KiloNewtonMeter
        {
            get
            {
                return this.Force.KiloNewton * this.Length.Meter;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by kiloNewton Meter.
        /// </summary>
        public double ToKiloNewtonMeter { get { return 1 / this.KiloNewtonMeter; } }

        /// <summary>
        /// Gets the number of KiloNewton Millimeter represented by one unit of this Moment.
        /// </summary>
        public double KiloNewtonMillimeter
        {
            get
            {
                return this.Force.KiloNewton * this.Length.Millimeter;
            }
        }
        
        /// <summary>
        /// Gets the number of this Moment units represented by kiloNewton Millimeter.
        /// </summary>
        public double ToKiloNewtonMillimeter { get { return 1 / this.KiloNewtonMillimeter; } }

        /// <summary>
        /// Gets the number of Kilogram Meter represented by one unit of this Moment.
        /// </summary>
        public double KilogramMeter
        {
            get
            {
                // The force kilogram factor is used here, not the mass kilogram, so this reads as
                // kilogram-force times meters.
                return this.Force.Kilogram * this.Length.Meter;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by Kilogram Meter.
        /// </summary>
        public double ToKilogramMeter { get { return 1 / this.KilogramMeter; } }

        /// <summary>
        /// Gets the number of Kilogram Millimeter represented by one unit of this Moment.
        /// </summary>
        public double KilogramMillimeter
        {
            get
            {
                return this.Force.Kilogram * this.Length.Millimeter;
            }
        }        
        
        /// <summary>
        /// Gets the number of this Moment units represented by Kilogram Millimeter.
        /// </summary>
        public double ToKilogramMillimeter { get { return 1 / this.KilogramMillimeter; } }

        /// <summary>
        /// Gets the number of Kilogram Centimeter represented by one unit of this Moment.
        /// </summary>
        public double KilogramCentimeter
        {
            get
            {
                return this.Force.Kilogram * this.Length.Centimeter;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by Kilogram Centimeter.
        /// </summary>
        public double ToKilogramCentimeter { get { return 1 / this.KilogramCentimeter; } }
        
        /// <summary>
        /// Gets the number of Tonne Meter represented by one unit of this Moment.
        /// </summary>
        public double TonneMeter
        {
            get
            {
                // This reads Force.Tonne, which is the MetricTonnes factor, so these Tonne*
                // moments are in metric tonne-force.
                return this.Force.Tonne * this.Length.Meter;
            }
        }
        
        /// <summary>
        /// Gets the number of this Moment units represented by Tonne Meter.
        /// </summary>
        public double ToTonneMeter { get { return 1 / this.TonneMeter; } }

        /// <summary>
        /// Gets the number of Tonne Millimeter represented by one unit of this Moment.
        /// </summary>
        public double TonneMillimeter
        {
            get
            {
                return this.Force.Tonne * this.Length.Millimeter;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by Tonne Millimeter.
        /// </summary>
        public double ToTonneMillimeter { get { return 1 / this.TonneMillimeter; } }

        /// <summary>
        /// Gets the number of Tonne Centimeter represented by one unit of this Moment.
        /// </summary>
        public double TonneCentimeter
        {
            get
            {
                return this.Force.Tonne * this.Length.Centimeter;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by Tonne Centimeter.
        /// </summary>
        public double ToTonneCentimeter { get { return 1 / this.TonneCentimeter; } }

        /// <summary>
        /// Gets the number of Kip Inch represented by one unit of this Moment.
        /// </summary>
        public double KipInch
        {
            get
            {
                return this.Force.Kip * this.Length.Inch;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by Kip Inch 
        /// </summary>
        public double ToKipInch { get { return 1 / this.KipInch; } }

        /// <summary>
        /// Gets the number of Kip Feet represented by one unit of this Moment.
        /// </summary>
        public double KipFoot
        {
            get
            {
                // Kip times foot, so when the units are already kip and inch this gives 1 * (1/12)
                // kip*ft per unit.
                return this.Force.Kip * this.Length.Foot;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by Kip Feet.
        /// </summary>
        public double ToKipFoot { get { return 1 / this.KipFoot; } }
        
        /// <summary>
        /// Gets the number of Pound Inch represented by one unit of this Moment.
        /// </summary>
        public double PoundInch
        {
            get
            {
                return this.Force.Pound * this.Length.Inch;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by Pound Inch.
        /// </summary>
        public double ToPoundInch { get { return 1 / this.PoundInch; } }

        /// <summary>
        /// Gets the number of Pound Feet represented by one unit of this Moment.
        /// </summary>
        public double PoundFoot
        {
            get
            {
                return this.Force.Pound * this.Length.Foot;
            }
        }

        /// <summary>
        /// Gets the number of this Moment units represented by Pound Feet.
        /// </summary>
        public double ToPoundFoot { get { return 1 / this.PoundFoot; } }        
     }
}
