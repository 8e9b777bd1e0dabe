using Bentley.Structural.UnitsApi1;

// The sequence of operations used in computing the terms of this assembly are
// chosen to minimize the representation error of the result. This is 
// particularly noticeable in conversions between metric and Imperial units.


namespace Bentley.Structural.Units
{
    /// <summary>
    /// Volume factors are cubes of the length factors, so volume always follows whatever unit the
    /// Length object uses.
    /// </summary>
    public class Volume
    {        
        public Volume(Length length)
        {
            Length = length;
        }

        public Length Length { get; private set; }

        public LengthUnit LengthUnit { get { return Length.Unit; } }

        /// <summary>
        /// Computed on every read from the current length factor; with a Meter length unit,
        /// Length.Centimeter is 100 and this is 1.0E6.
        /// </summary>
        public double Centimeter3 { get { return System.Math.Pow(Length.Centimeter, 3); } }

        /// <summary>
        /// The reciprocal gives the factor back from this unit; it is recomputed on each read.
        /// </summary>
        public double ToCentimeter3 { get { return 1.0 / Centimeter3; } }

        public double Foot3 { get { return System.Math.Pow(Length.Foot, 3); } }

        public double ToFoot3 { get { return 1.0 / Foot3; } }

        public double Inch3 { get { return System.Math.Pow(Length.Inch, 3); } }

        public double ToInch3 { get { return 1.0 / Inch3; } }

        public double Meter3 { get { return System.Math.Pow(Length.Meter, 3); } }

        public double ToMeter3 { get { return 1.0 / Meter3; } }

        public double Millimeter3 { get { return System.Math.Pow(Length.Millimeter, 3); } }

        public double ToMillimeter3 { get { return 1.0 / Millimeter3; } }

        public double Yard3 { get { return System.Math.Pow(Length.Yard, 3); } }

        public double ToYard3 { get { return 1.0 / Yard3; } }
    }
}
