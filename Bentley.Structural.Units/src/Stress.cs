namespace Bentley.Structural.Units
{
    using Bentley.Structural.UnitsApi1;
    
    /// <summary>
    /// Represents a stress unit where conversions to other units are easily obtainable.
    /// </summary>
    public class Stress
    {
        /// <summary>
        /// Initializes a Stress class which can be used to convert to other units.
        /// </summary>
        /// <param name="force">The Force of this Stress class.</param>
        /// <param name="length">The Length of this Stress class.</param>
        public Stress(Force force, Length length)
        {
            // The references are stored and not copied, so every stress factor follows the units
            // of the given Force and Length objects.
            this.Force = force;
            this.Length = length;
        }
        
        /// <summary>
        /// Gets the Unit of this Stress class.
        /// </summary>
        public Force Force { get; private set; }

        /// <summary>
        /// Gets the number of ForceUnit for a Stress
        /// </summary>
        public ForceUnit ForceUnit { get { return this.Force.Unit; } }

        /// <summary>
        /// Gets the Length of this Stress class.
        /// </summary>
        public Length Length { get; private set; }

        /// <summary>
        /// Gets the number of LengthUnit for a Stress
        /// </summary>
        public LengthUnit LengthUnit { get { return this.Length.Unit; } }

        /// <summary>
        /// Gets the number of Pascals represented by one unit of this Stress.
        /// </summary>
        public double Pa
        {
            get
            {
                // Stress is force over length squared; for example, with N and mm as the units,
                // this gives 1 / (1000 * 1000) = 0.000001 units in one pascal.
                return this.Force.Newton / (this.Length.Meter * this.Length.Meter);
            }
        }

        /// <summary>
        /// Gets the number of this Stress units represented by a Pascal.
        /// </summary>
        public double ToPa { get { return 1 / this.Pa; } }

        /// <summary>
        /// Gets the number of kilopascals represented by one unit of this Stress.
        /// </summary>
        public double KPa
        {
            get
            {
                // A kilopascal is 1000 Pa, so it holds 1000 times the units of one pascal, and
                // ToKPa is simply its reciprocal.
                return 1000 * this.Pa;
            }
        }

        /// <summary>
        /// Gets the number of this Stress units represented by a kilopascal.
        /// </summary>
        public double ToKPa { get { return 1 / this.KPa; } }

        /// <summary>
        /// Gets the number of megapascals represented by one unit of this Stress.
        /// </summary>
        public double MPa
        {
            get
            {
                // A megapascal is 1,000,000 Pa, in the same way as KPa, and ToMPa is its
                // reciprocal.
                return 1000000 * this.Pa;
            }
        }

        /// <summary>
        /// Gets the number of this Stress units represented by a megapascal.
        /// </summary>
        public double ToMPa { get { return 1 / this.MPa; } }

        /// <summary>
        /// Gets the number of kips per square inch represented by one unit of this Stress.
        /// </summary>
        public double Ksi
        {
            get
            {
                // For example, with kip and inch as the units, this gives 1 / (1 * 1) = 1 ksi per
                // unit.
                return this.Force.Kip / (this.Length.Inch * this.Length.Inch);
            }
        }

        /// <summary>
        /// Gets the number of this Stress units represented by a kips per square inch.
        /// </summary>
        public double ToKsi { get { return 1 / this.Ksi; } }

        /// <summary>
        /// Gets the number of pounds per square inch represented by one unit of this Stress.
        /// </summary>
        public double Psi
        {
            get
            {
                return this.Force.Pound / (this.Length.Inch * this.Length.Inch);
            }
        }

        /// <summary>
        /// Gets the number of this Stress units represented by a pound per square inch.
        /// </summary>
        public double ToPsi { get { return 1 / this.Psi; } }

        /// <summary>
        /// Gets the number of pounds per square foot represented by one unit of this Stress.
        /// </summary>
        public double Psf
        {
            get
            {
                // The divisor is the foot factor squared, so a unit based on inches gives 1 /
                // (1/12)^2 = 144 times the pound factor.
                return this.Force.Pound / (this.Length.Foot * this.Length.Foot);
            }
        }

        /// <summary>
        /// Gets the number of this Stress units represented by a pound per square foot.
        /// </summary>
        public double ToPsf { get { return 1 / this.Psf; } }

        /// <summary>
        /// Gets the number of kips per square foot represented by one unit of this Stress.
        /// </summary>
        public double Ksf
        {
            get
            {
                return this.Force.Kip / (this.Length.Foot * this.Length.Foot);
            }
        }

        /// <summary>
        /// Gets the number of this Stress units represented by a kip per square foot.
        /// </summary>
        public double ToKsf { get { return 1 / this.Ksf; } }

        /// <summary>
        /// Gets the number of Kilograms per square centimeter represented by one unit of this Stress.
        /// </summary>
        public double Kg_cm2
        {
            get
            {
                // The force kilogram factor is used here, so this counts kilogram-force per square
                // centimeter.
                return this.Force.Kilogram / (this.Length.Centimeter * this.Length.Centimeter);
            }
        }

        /// <summary>
        /// Gets the number of this Stress units represented by a Kilograms per square centimeter.
        /// </summary>
        public double ToKg_cm2 { get { return 1 / this.Kg_cm2; } }

        /// <summary>
        /// Gets the number of kips per square inch represented by one unit of this Stress.
        /// </summary>
        public double ksi { get { return this.Ksi; } }

        /// <summary>
        /// Gets the number of pound per square inch represented by one unit of this Stress.
        /// </summary>
        public double psi { get { return this.Psi; } }

        /// <summary>
        /// Gets the number of Kilopascals represented by one unit of this Stress.
        /// </summary>
        public double kPa { get { return this.KPa; } }       
     }
}
