namespace Bentley.Structural.Units
{
    using Bentley.Structural.UnitsApi1;
    
    /// <summary>
    /// Represents a length unit where conversions to other units are easily obtainable.
    /// </summary>
    public class Length
    {           
        /// <summary>
        /// Initializes a Length class which can be used to convert to other units.
        /// </summary>
        /// <param name="unit">The unit of this Length class.</param>
        public Length(LengthUnit unit)
        {
            // Each factor below is the number of units of this Length in one target unit; the
            // area, volume and higher power properties are all built by multiplying these factors
            // together.
            this.Unit = unit;
            // The argument order is the target first and this unit second, the same as in Angle
            // and Force; Area, Moment and Stress all depend on that direction.
            this.Centimeter = UnitConverter.ConversionFactor(LengthUnit.Centimeter, unit);
            this.Foot = UnitConverter.ConversionFactor(LengthUnit.Foot, unit);
            this.Inch = UnitConverter.ConversionFactor(LengthUnit.Inch, unit);
            this.Meter = UnitConverter.ConversionFactor(LengthUnit.Meter, unit);
            this.Millimeter = UnitConverter.ConversionFactor(LengthUnit.Millimeter, unit);
            // Yard has no short alias, and no powers are derived from it, while In, cm, mm, m and
            // ft do.
            this.Yard = UnitConverter.ConversionFactor(LengthUnit.Yard, unit);
        }
        
        /// <summary>
        /// Gets the Unit of this Length class.
        /// </summary>
        public LengthUnit Unit { get; private set; }

        /// <summary>
        /// Gets the number of centimeters represented by one unit of this Length.
        /// </summary>
        public double Centimeter { get; private set; }

        /// <summary>
        /// Gets the number of this Length units represented by one centimeter.
        /// </summary>
        public double ToCentimeter { get { return 1 / this.Centimeter; } }

        /// <summary>
        /// Gets the number of feet represented by one unit of this Length.
        /// </summary>
        public double Foot { get; private set; }

        /// <summary>
        /// Gets the number of this Length units represented by one foot.
        /// </summary>
        public double ToFoot { get { return 1 / this.Foot; } }

        /// <summary>
        /// Gets the number of inch represented by one unit of this Length.
        /// </summary>
        public double Inch { get; private set; }

        /// <summary>
        /// Gets the number of this Length units represented by one inch.
        /// </summary>
        public double ToInch { get { return 1 / this.Inch; } }

        /// <summary>
        /// Gets the number of meters represented by one unit of this Length.
        /// </summary>
        public double Meter { get; private set; }

        /// <summary>
        /// Gets the number of this Length units represented by one meter.
        /// </summary>
        public double ToMeter { get { return 1 / this.Meter; } }

        /// <summary>
        /// Gets the number of millimeter represented by one unit of this Length.
        /// </summary>
        public double Millimeter { get; private set; }

        /// <summary>
        /// Gets the number of this Length units represented by one millimeter.
        /// </summary>
        public double ToMillimeter { get { return 1 / this.Millimeter; } }

        /// <summary>
        /// Gets the number of yard represented by one unit of this Length.
        /// </summary>
        public double Yard { get; private set; }

        /// <summary>
        /// Gets the number of this Length units represented by one yard.
        /// </summary>
        public double ToYard { get { return 1 / this.Yard; } }

        /// <summary>
        /// Gets the number of inches represented by one unit of this Length.
        /// </summary>
        public double In { get { return this.Inch; } }

        /// <summary>
        /// Gets the number of centimeters represented by one unit of this Length.
        /// </summary>
        public double cm { get { return this.Centimeter; } }

        /// <summary>
        /// Gets the number of millimeters represented by one unit of this Length.
        /// </summary>
        public double mm { get { return this.Millimeter; } }

        /// <summary>
        /// Gets the number of meters represented by one unit of this Length.
        /// </summary>
        public double m { get { return this.Meter; } }

        /// <summary>
        /// Gets the number of feet represented by one unit of this Length.
        /// </summary>
        public double ft { get { return this.Foot; } }

        /// <summary>
        /// Length squared power of Inch
        /// </summary>
        public double In2 { get { return this.In * this.In; } }

        /// <summary>
        /// Length squared power of Centimeter
        /// </summary>
        public double cm2 { get { return this.cm * this.cm; } }

        /// <summary>
        /// Length squared power of Millimeter
        /// </summary>
        public double mm2 { get { return this.mm * this.mm; } }

        /// <summary>
        /// Length squared power of Meter
        /// </summary>
        public double m2 { get { return this.m * this.m; } }

        /// <summary>
        /// Length squared power of Foot
        /// </summary>
        public double ft2 { get { return this.ft * this.ft; } }

        /// <summary>
        /// Length cubed power of Inch
        /// </summary>
        public double In3 { get { return this.In2 * this.In; } }

        /// <summary>
        /// Length cubbed power of Centimeter
        /// </summary>
        public double cm3 { get { return this.cm2 * this.cm; } }

        /// <summary>
        /// Length cubed power of Millimeter
        /// </summary>
        public double mm3 { get { return this.mm2 * this.mm; } }

        /// <summary>
        /// Length cubed power of Meter
        /// </summary>
        public double m3 { get { return this.m2 * this.m; } }

        /// <summary>
        /// Length cubed power of Foot
        /// </summary>
        public double ft3 { get { return this.ft2 * this.ft; } }
        
        /// <summary>
        /// Length power four of Inch
        /// </summary>
        public double In4 { get { return this.In2 * this.In2; } }

        /// <summary>
        /// Length power 4 of Centimeter
        /// </summary>
        public double cm4 { get { return this.cm2 * this.cm2; } }

        /// <summary>
        /// Length power 4 of Millimeter
        /// </summary>
        public double mm4 { get { return this.mm2 * this.mm2; } }

        /// <summary>
        /// Length power 4 of Meter
        /// </summary>
        public double m4 { get { return this.m2 * this.m2; } }

        /// <summary>
        /// Length power 4 of Foot
        /// </summary>
        public double ft4 { get { return this.ft2 * this.ft2; } }

        
        /// <summary>
        /// Length power six of Inch
        /// </summary>
        public double In6 { get { return this.In3 * this.In3; } }

        /// <summary>
        /// Length power six of Centimeter
        /// </summary>
        public double cm6 { get { return this.cm3 * this.cm3; } }

        /// <summary>
        /// Length power six of Millimeter
        /// </summary>
        public double mm6 { get { return this.mm3 * this.mm3; } }

        /// <summary>
        /// Length power six of Meter
        /// </summary>
        public double m6 { get { return this.m3 * this.m3; } }

        /// <summary>
        /// Length power six of Foot
        /// </summary>
        public double ft6 { get { return this.ft3 * this.ft3; } }
        
    }
}
