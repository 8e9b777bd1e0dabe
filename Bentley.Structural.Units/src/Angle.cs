namespace Bentley.Structural.Units
{
    using Bentley.Structural.UnitsApi1;

    /// <summary>
    /// Represents an angle unit where conversions to other units are easily obtainable.
    /// </summary>
    public class Angle
    {
        /// <summary>
        /// Initializes an Angle class which can be used to convert to other units.
        /// </summary>
        /// <param name="unit">The unit of this Angle class.</param>
        public Angle(AngleUnit unit)
        {
            // Every factor is fixed here from the unit given at construction, so the object never
            // changes after this; each To* property is just the reciprocal of the matching stored
            // factor.
            this.Unit = unit;
            // The argument order is the target unit first and this unit second, read as degrees
            // per one unit of this Angle; swapping the two arguments would hand back the
            // reciprocal.
            this.Degree = UnitConverter.ConversionFactor(AngleUnit.Degree, unit);
            // A unit that UnitConverter scales to zero would make ToRadian divide by zero and
            // yield infinity rather than throw, because the arithmetic is in double.
            this.Radian = UnitConverter.ConversionFactor(AngleUnit.Radian, unit);
        }

        /// <summary>
        /// Gets the Unit of this Angle class.
        /// </summary>
        public AngleUnit Unit { get; private set; }

        /// <summary>
        /// Gets the number of degrees represented by one unit of this Angle.
        /// </summary>
        public double Degree { get; private set; }

        /// <summary>
        /// Gets the number of this Angle units represented by one degree.
        /// </summary>
        public double ToDegree { get { return 1 / this.Degree; } }

        /// <summary>
        /// Gets the number of radians represented by one unit of this Angle.
        /// </summary>
        public double Radian { get; private set; }

        /// <summary>
        /// Gets the number of this Angle units represented by one radian.
        /// </summary>
        public double ToRadian { get { return 1 / this.Radian; } }
    }
}
