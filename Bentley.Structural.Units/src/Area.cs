namespace Bentley.Structural.Units
{
    using Bentley.Structural.UnitsApi1;

    /// <summary>
    /// Represents an area dimension (length squirred).
    /// </summary>
    public class Area
    {
        /// <summary>
        /// Initializes an Area class which can be used to convert to other units.
        /// </summary>
        /// <param name="length">The Length class originating the area</param>
        public Area(Length length)
        {
            // Only the Length is stored, so every area factor is recomputed on each read as the
            // square of the matching length factor, and it always follows that Length's unit.
            this.Length = length;
        }

        /// <summary>
        /// Gets the Length class originally used as a basis for this Area class.
        /// </summary>
        public Length Length { get; private set; }

        /// <summary>
        /// Gets the Length unit of this Area class.
        /// </summary>
        public LengthUnit LengthUnit { get { return this.Length.Unit; } }

        /// <summary>
        /// Gets the number of square centimeters represented by one unit of this Area.
        /// </summary>
        public double Centimeter2
        {
            get
            {
                // Squaring is what turns a length factor into an area factor; for example, if one
                // unit is 2.54 cm, then one square unit is 2.54 * 2.54 = 6.4516 cm^2.
                return this.Length.Centimeter * this.Length.Centimeter;
            }
        }

        /// <summary>
        /// Gets the number of this Area units represented by one square centimeter.
        /// </summary>
        public double ToCentimeter2 { get { return 1 / this.Centimeter2; } }

        /// <summary>
        /// Gets the number of square feet represented by one unit of this Area.
        /// </summary>
        public double Foot2
        {
            get
            {
                // This squares the foot factor in the same way, so one square yard reads as 3 * 3
                // = 9 ft^2 when one yard is 3 ft.
                return this.Length.Foot * this.Length.Foot;
            }
        }

        /// <summary>
        /// Gets the number of this Area units represented by one square foot.
        /// </summary>
        public double ToFoot2 { get { return 1 / this.Foot2; } }

        /// <summary>
        /// Gets the number of square inches represented by one unit of this Area.
        /// </summary>
        public double Inch2
        {
            get
            {
                // When one unit is 1/12 ft, the square inch gives 1/144 ft^2; squaring keeps the
                // reciprocal ToInch2 consistent with ToInch squared.
                return this.Length.Inch * this.Length.Inch;
            }
        }

        /// <summary>
        /// Gets the number of this Area units represented by one square inch.
        /// </summary>
        public double ToInch2 { get { return 1 / this.Inch2; } }

        /// <summary>
        /// Gets the number of square meters represented by one unit of this Area.
        /// </summary>
        public double Meter2
        {
            get
            {
                // Any rounding error in the meter factor roughly doubles in relative size once it
                // is squared.
                return this.Length.Meter * this.Length.Meter;
            }
        }

        /// <summary>
        /// Gets the number of this Area units represented by one square meter.
        /// </summary>
        public double ToMeter2 { get { return 1 / this.Meter2; } }

        /// <summary>
        /// Gets the number of square millimeter represented by one unit of this Area.
        /// </summary>
        public double Millimeter2
        {
            get
            {
                // Here the area factor is the millimeter factor squared; for a meter unit that is
                // 1000 * 1000 = 1,000,000 mm^2.
                return this.Length.Millimeter * this.Length.Millimeter;
            }
        }

        /// <summary>
        /// Gets the number of this Area units represented by one square millimeter.
        /// </summary>
        public double ToMillimeter2 { get { return 1 / this.Millimeter2; } }

        /// <summary>
        /// Gets the number of square yard represented by one unit of this Area.
        /// </summary>
        public double Yard2
        {
            get
            {
                // Like the other area factors, this one is only correct for a length unit that the
                // converter knows about.
                return this.Length.Yard * this.Length.Yard;
            }
        }

        /// <summary>
        /// Gets the number of this Area units represented by one square yard.
        /// </summary>
        public double ToYard2 { get { return 1 / this.Yard2; } }
    }
}
