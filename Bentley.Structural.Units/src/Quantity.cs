namespace Bentley.Structural.Units
{
    using Bentley.Structural.UnitsApi1;
    using System;
    using System.Diagnostics.Contracts;
    using System.Text;

    /// <summary>
    /// Represents a value with units from the unit dimensions of Angle, Force, Length, Mass, TemperatureAbsolute, TemperatureChange, and Time.
    /// </summary>
    public struct Quantity
    {
        // Value and exponents are stored separately (vs wrapping a UnitsAPI.Quanity), so that the double value can be kept as a public member.
        
        /// <summary>
        /// The value of the Quantity (with no unit specified).  Units are specified by the combination of UnitSystem and Exponents.
        /// </summary>
        public double Value { get; private set; }

        // Do not set this member directly until CheckForRequiredUnits returns, or will screw up the ToString function.     
        /// <summary>
        /// A UnitExponents structure specifying the number of each of the applicable dimensions the Value is taken to the power of.
        /// </summary>
        public UnitExponents Exponents { get; private set; }

        /// <summary>
        /// A UnitSystemSpec structure specifying the unit system unit structures (such as Angle, Length, etc.) to use in display and conversion.
        /// </summary>
        public UnitSystemSpec UnitSystem { get; private set; } 


        /// <summary>
        /// Fully defines a Quantity from a UnitSystemSpec and UnitExponents structures.   This is the most flexible constructor.
        /// </summary>
        /// <param name="value">The value of the Quantity.</param>
        /// <param name="unitSystem">A UnitSystemSpec structure which specifies particular unit structures to use in displaying and conversion.</param>
        /// <param name="exponents">A UnitExponents structure which specifies the correct unit dimension exponents.</param>
        public Quantity(double value, UnitSystemSpec unitSystem, UnitExponents exponents)
            : this()
        {
            // Construction order matters here: the value is set first, then the units are checked,
            // so the constructor throws before the unit system and exponents are assigned.
            this.Value = value;
            // This throws an InvalidQuantityException whenever a non-zero exponent has an Unknown
            // unit; as a result, a Quantity built through this constructor always has a unit
            // defined for every dimension it uses.
            CheckForRequiredUnits(unitSystem, exponents);      
            // Units whose exponent is zero are reset to Unknown, so two quantities with the same
            // dimensions but different spare units still compare as equal UnitSystems, and
            // ToString skips them.
            this.UnitSystem = StrippedForExponents(unitSystem, exponents);
            this.Exponents = exponents;
        }

        /// <summary>
        /// Generates a Quantity which has a value but no unit and no dimensional exponents.
        /// </summary>
        /// <param name="value">The value of the returned Quantity.</param>
        public Quantity(double value)
            : this()
        {
            this.Value = value;
            // A dimensionless quantity has all units set to Unknown and all exponents set to zero;
            // CheckForRequiredUnits passes it trivially.
            this.UnitSystem = new UnitSystemSpec();
            this.Exponents = new UnitExponents();
        }

        /// <summary>
        /// Generates a Quantity which has just a single angle unit and dimensional exponent.
        /// </summary>
        /// <param name="value">The value of the Quantity.</param>
        /// <param name="unit">The angle unit of the Quantity.</param>
        /// <param name="exponent">The power value to raise the quantity to.  Defaults to 1.</param>
        public Quantity(double value, AngleUnit unit, double exponent = 1.0)
            : this()
        {
            this.Value = value;
            
            UnitSystemSpec unitSystem = new UnitSystemSpec();
            UnitExponents unitExponents = new UnitExponents();

            // When the exponent is zero, the unit is left as Unknown, and this matches what
            // StrippedForExponents would produce; so new Quantity(5, AngleUnit.Degree, 0) is the
            // same as new Quantity(5).
            if (exponent != 0.0)
            {
                unitSystem.Angle = unit;
                unitExponents.Angle = exponent;
            }

            this.UnitSystem = unitSystem;
            this.Exponents = unitExponents;
        }

        /// <summary>
        /// Generates a Quantity which has just a single force unit and dimensional exponent
        /// </summary>
        /// <param name="value">The value of the Quantity.</param>
        /// <param name="unit">The force unit of the Quantity.</param>
        /// <param name="exponent">The power value to raise the quantity to.  Defaults to 1.</param>
        public Quantity(double value, ForceUnit unit, double exponent = 1.0)
            : this()
        {
            this.Value = value;

            UnitSystemSpec unitSystem = new UnitSystemSpec();
            UnitExponents unitExponents = new UnitExponents();

            // As in the angle constructor, a zero exponent stores no unit at all, which keeps the
            // unit system stripped.
            if (exponent != 0.0)
            {
                unitSystem.Force = unit;
                unitExponents.Force = exponent;
            }

            this.UnitSystem = unitSystem;
            this.Exponents = unitExponents;
        }

        /// <summary>
        /// Generates a Quantity which has just a single length unit and dimensional exponent.
        /// </summary>
        /// <param name="value">The value of the Quantity.</param>
        /// <param name="unit">The length unit of the Quantity.</param>
        /// <param name="exponent">The power value to raise the quantity to.  Defaults to 1.</param>
        public Quantity(double value, LengthUnit unit, double exponent = 1.0)
            : this()
        {
            this.Value = value;
            
            UnitSystemSpec unitSystem = new UnitSystemSpec();
            UnitExponents unitExponents = new UnitExponents();

            // A fractional or negative exponent is accepted as it stands; for example, exponent 2
            // gives an area in this unit.
            if (exponent != 0.0)
            {
                unitSystem.Length = unit;
                unitExponents.Length = exponent;
            }

            this.UnitSystem = unitSystem;
            this.Exponents = unitExponents;
        }
        
        /// <summary>
        /// Generates a Quantity which has just a single mass unit and dimensional exponent.
        /// </summary>
        /// <param name="value">The value of the Quantity.</param>
        /// <param name="unit">The mass unit of the Quantity.</param>
        /// <param name="exponent">The power value to raise the quantity to.  Defaults to 1.</param>
        public Quantity(double value, MassUnit unit, double exponent = 1.0)
            : this()
        {
            this.Value = value;
            
            UnitSystemSpec unitSystem = new UnitSystemSpec();
            UnitExponents unitExponents = new UnitExponents();

            if (exponent != 0.0)
            {
                unitSystem.Mass = unit;
                unitExponents.Mass = exponent;
            }

            this.UnitSystem = unitSystem;
            this.Exponents = unitExponents;
        }

        /// <summary>
        /// Generates a Quantity which has just a single temperature absolute unit and dimensional exponent.
        /// </summary>
        /// <param name="value">The value of the Quantity.</param>
        /// <param name="unit">The absolute temperature unit of the Quantity.</param>
        /// <param name="exponent">The power value to raise the quantity to.  Defaults to 1.</param>
        public Quantity(double value, TemperatureAbsoluteUnit unit, double exponent = 1.0)
            : this()
        {
            this.Value = value;
            
            UnitSystemSpec unitSystem = new UnitSystemSpec();
            UnitExponents unitExponents = new UnitExponents();

            if (exponent != 0.0)
            {
                unitSystem.TemperatureAbsolute = unit;
                unitExponents.TemperatureAbsolute = exponent;
            }

            this.UnitSystem = unitSystem;
            this.Exponents = unitExponents;
        }

        /// <summary>
        /// Generates a Quantity which has just a single temperature change unit and dimensional exponent.
        /// </summary>
        /// <param name="value">The value of the Quantity.</param>
        /// <param name="unit">The temperature change unit of the Quantity.</param>
        /// <param name="exponent">The power value to raise the quantity to.  Defaults to 1.</param>
        public Quantity(double value, TemperatureChangeUnit unit, double exponent = 1.0)
            : this()
        {
            this.Value = value;
            
            UnitSystemSpec unitSystem = new UnitSystemSpec();
            UnitExponents unitExponents = new UnitExponents();

            if (exponent != 0.0)
            {
                unitSystem.TemperatureChange = unit;
                unitExponents.TemperatureChange = exponent;
            }

            this.UnitSystem = unitSystem;
            this.Exponents = unitExponents;
        }

        /// <summary>
        /// Generates a Quantity which has just a single time unit and dimensional exponent.
        /// </summary>
        /// <param name="value">The value of the Quantity.</param>
        /// <param name="unit">The time unit of the Quantity.</param>
        /// <param name="exponent">The power value to raise the quantity to.  Defaults to 1.</param>
        public Quantity(double value, TimeUnit unit, double exponent = 1.0)
            : this()
        {
            this.Value = value;
            
            UnitSystemSpec unitSystem = new UnitSystemSpec();
            UnitExponents unitExponents = new UnitExponents();

            if (exponent != 0.0)
            {
                unitSystem.Time = unit;
                unitExponents.Time = exponent;
            }

            this.UnitSystem = unitSystem;
            this.Exponents = unitExponents;
        }

            
 
        /// <summary>
        /// Adds the value and exponents of two quantities.  Converts the units of the second quantity to match the first if necessary.
        /// </summary>
        public static Quantity operator +(Quantity left, Quantity right)
        {
            // This throws when the exponents differ; otherwise right is converted into left's
            // units, so the result is always expressed in left's units.
            MakeAdditionCompatible(ref left, ref right);
            return new Quantity(left.Value + right.Value, left.UnitSystem, left.Exponents);
        }

        /// <summary>
        /// Subtracts the value and exponents of two quantities.  Converts the units of the second quantity to match the first if necessary.
        /// </summary>
        public static Quantity operator -(Quantity left, Quantity right)
        {
            // Subtraction follows the same rules as addition: the result uses left's units, and a
            // - b is not simply -(b - a) in b's units.
            MakeAdditionCompatible(ref left, ref right);
            return new Quantity(left.Value - right.Value, left.UnitSystem, left.Exponents);
        }

        /// <summary>
        /// Multiplies the value and subtracts the exponents of two quantities.  Converts the units of the second quantity to match the first if necessary.
        /// </summary>
        public static Quantity operator *(Quantity left, Quantity right)
        {
            // This initial value is overwritten, because MakeMultiplicationCompatible always
            // assigns resultUnits through its out parameter.
            UnitSystemSpec resultUnits = new UnitSystemSpec();
            MakeMultiplicationCompatible(ref left, ref right, out resultUnits);
            // Exponents add under multiplication; for example, m^1 times m^1 gives m^2, and
            // right's value has already been converted into any unit it shares with left.
            return new Quantity(left.Value * right.Value, resultUnits, left.Exponents + right.Exponents);
        }
        
        /// <summary>
        /// Multiplies the value of a Quantity by a factor.
        /// </summary>
        public static Quantity operator *(Quantity left, double factor)
        {
            // The factor carries no units, so the exponents and units stay unchanged; only Value
            // is scaled.
            return new Quantity(left.Value * factor, left.UnitSystem, left.Exponents);
        }

        /// <summary>
        /// Divides the value and adds the exponents of two quantities.  Converts the units of the second quantity to match the first if necessary.
        /// </summary>
        public static Quantity operator /(Quantity left, Quantity right)
        {
            UnitSystemSpec resultUnits = new UnitSystemSpec();
            MakeMultiplicationCompatible(ref left, ref right, out resultUnits);
            // Exponents subtract under division; for example, kN divided by m^2 gives kN^1 m^-2,
            // and dividing by a zero Value gives infinity or NaN under double rules rather than
            // throwing.
            return new Quantity(left.Value / right.Value, resultUnits, left.Exponents - right.Exponents);
        }

        /// <summary>
        /// Divides the value of a Quantity by a factor.
        /// </summary>
        public static Quantity operator /(Quantity left, double factor)
        {
            // Dividing by a factor of 0 follows double rules, giving infinity or NaN, and no
            // exception is thrown.
            return new Quantity(left.Value / factor, left.UnitSystem, left.Exponents);
        }

        /// <summary>
        /// Compares the values of two quantities for equality. Converts the units of the second quantity to match the first if necessary.
        /// </summary>
        /// <returns>true if the values are equal, if done in the same units, otherwise false.</returns>
        public static bool operator ==(Quantity left, Quantity right)
        {
            // Operands whose exponents differ make this throw instead of returning false; the
            // Value comparison is exact double equality, so results of unit conversion may not
            // compare equal.
            MakeComparisonCompatible(ref left, ref right);
            return left.Value == right.Value;
        }

        /// <summary>
        /// Compares the values of two quantities for inequality. Converts the units of the second quantity to match the first if necessary.
        /// </summary>
        /// <returns>false if the values are equal, if done in the same units, otherwise false.</returns>
        public static bool operator !=(Quantity left, Quantity right)
        {
            MakeComparisonCompatible(ref left, ref right);
            // This throws on mismatched exponents in the same way as ==, so != cannot be used to
            // test whether two quantities have compatible dimensions.
            return !(left.Value == right.Value);
        }

        /// <summary>
        /// Checks to see if the values of the first quantity are greater than the second. Converts the units of the second quantity to match the first if necessary.
        /// </summary>
        /// <returns>true if the values of the first quanity are greater than the second, if done in the same units, otherwise false.</returns>
        public static bool operator >(Quantity left, Quantity right)
        {
            MakeComparisonCompatible(ref left, ref right);
            return left.Value > right.Value;
        }

        /// <summary>
        /// Checks to see if the values of the first quantity are less than the second. Converts the units of the second quantity to match the first if necessary.
        /// </summary>
        /// <returns>true if the values of the first quanity are less than the second, if done in the same units, otherwise false.</returns>
        public static bool operator <(Quantity left, Quantity right)
        {
            MakeComparisonCompatible(ref left, ref right);
            return left.Value < right.Value;
        }

        /// <summary>
        /// Compares the values of the first quantity are greater than or equal to the second. Converts the units of the second quantity to match the first if necessary.
        /// </summary>
        /// <returns>true if the values of the first quanity are greater than or equal to the second, if done in the same units, otherwise false.</returns>
        public static bool operator >=(Quantity left, Quantity right)
        {
            MakeComparisonCompatible(ref left, ref right);
            return left.Value >= right.Value;
        }

        /// <summary>
        /// Checks to see if the values of the first quantity are less than or equal to the second. Converts the units of the second quantity to match the first if necessary.
        /// </summary>
        /// <returns>true if the values of the first quanity are less than or equal to the second, if done in the same units, otherwise false.</returns>
        public static bool operator <=(Quantity left, Quantity right)
        {
            MakeComparisonCompatible(ref left, ref right);
            return left.Value <= right.Value;
        }

        /// <summary>
        /// Checks to see if two quantities have equal values taking into account an absolute tolerance.  The tolerance is converted to the units of the first quantity to match the first if necessary.
        /// </summary>
        /// <param name="other">The second quantity to match with the first.</param>
        /// <param name="absoluteTolerance">Must be non-negative.  The second quantity must be within plus or minus this tolerance of the first quantity for a match to be declared.</param>
        /// <returns>True if the second quantity matches the first within a tolerance, otherwise false.</returns>
        public bool ToleranceEquals(Quantity other, Quantity absoluteTolerance)           
        {
            // The sign check uses the tolerance's own Value before any conversion; because
            // conversion factors are positive, the sign should survive the conversion.
            if (absoluteTolerance.Value < 0.0)
            {
                throw new InvalidQuantityOperationException("absoluteTolerance must be non-negative");
            }
            
            // Passing ref this converts only other; this keeps its units, because
            // MakeAdditionCompatible changes only its right argument.
            MakeComparisonCompatible(ref this, ref other);
            // The tolerance must have the same exponents as this, or an exception is thrown; it is
            // converted so that its Value is measured in this quantity's units.
            MakeComparisonCompatible(ref this, ref absoluteTolerance);

            return Math.Abs(this.Value - other.Value) <= absoluteTolerance.Value;
        }

        /// <summary>
        /// Checks to see if two quantities have equal values taking into account a proportional tolerance.  E.g., if the proportional tolerance is 0.1 (=10%), 
        /// and the values are 80 and 90, then the proportional tolerance is the percent applied to the larger quantity: 9, +/- is 9 away from the larger quantity.  Therefore 80 matches 90 within a 10% tolerance.
        /// </summary>
        /// <param name="other">The second quantity to match with the first.</param>
        /// <param name="proportionalTolerance">Must be non-negative.  The second quantity must be with the specified percentage of the first quantity for a match to be declared.</param>
        /// <returns>True if the second quantity matches the first within a tolerance, otherwise false.</returns>
        public bool ToleranceEquals(Quantity other, double proportionalTolerance)
        {
            if (proportionalTolerance < 0.0)
            {
                throw new InvalidQuantityOperationException("proportionalTolerance must be non-negative");
            }
            
            MakeComparisonCompatible(ref this, ref other);
            // The proportion is applied to the larger magnitude; for example, with 0.1 and values
            // 80 and 90, the allowed gap is 9, and |80 - 90| = 10 is greater than 9, so they do
            // not match.
            double proportionalToleranceAmount = proportionalTolerance * Math.Max(Math.Abs(this.Value), Math.Abs(other.Value));
            return Math.Abs(this.Value - other.Value) <= proportionalToleranceAmount;
        }

        /// <summary>
        /// Checks to see if two quantities have equal values taking into account a proportional tolerance plus an absolute tolerance.  E.g., if the proportional tolerance is 0.1 (=10%), 
        /// and the values are 80 and 90, then the proportional tolerance is the percent applied to the larger quantity: 9, +/- is 9 away from the larger quantity.  Therefore 80 matches 90 within a 10% tolerance.
        /// To this proportional tolerance amount (in the quantity of the first quantity) an absolute tolerance is then added.
        /// </summary>
        /// <param name="other">The second quantity to match with the first.</param>
        /// <param name="proportionalTolerance">Must be non-negative.  The second quantity must be with the specified percentage of the first quantity for a match to be declared.</param>
        /// <param name="absoluteTolerance">The absolute tolerance that applied on top of the proportion tolerance.</param>
        /// <returns>True if the second quantity matches the first within a tolerance, otherwise false.</returns>
        public bool ToleranceEquals(Quantity other, double proportionalTolerance, Quantity absoluteTolerance)
        {
            if (proportionalTolerance < 0.0)
            {
                throw new InvalidQuantityOperationException("proportionalTolerance must be non-negative");
            }

            if (absoluteTolerance.Value < 0.0)
            {
                throw new InvalidQuantityOperationException("absoluteTolerance must be non-negative");
            }
            
            MakeComparisonCompatible(ref this, ref other);
            MakeComparisonCompatible(ref this, ref absoluteTolerance);

            // The absolute part is added to the proportional part; for example, with 0.1 over 80
            // and 90 plus an absolute 1, the allowed gap is 10, and a difference of 10 matches.
            double proportionalToleranceAmount = proportionalTolerance * Math.Max(Math.Abs(this.Value), Math.Abs(other.Value)) + absoluteTolerance.Value;
            return Math.Abs(this.Value - other.Value) <= proportionalToleranceAmount;
        }


        /// <summary>
        /// Converts to a Quantity expressed in a new unit system, possibly with new exponent values.
        /// Note that invalid quantities may still be created without an exception being generated if constructed by the following operations: *, /.
        /// In this case the units are the minimal set that support unit consistency.  E.g., Length * Force returns a Length based on meters and newton.
        /// </summary>
        /// <param name="toUnitSystem">A UnitsAPI.UnitSystem of requested conversion unit system.</param>
        /// <returns>Returns a Qunatity expressed in a given unit system.</returns>
        public Quantity ConvertedTo(UnitSystemSpec toUnitSystem)
        {
            // This throws if toUnitSystem lacks a unit for any dimension in use;
            // InternalConvertedTo performs no such check, which is why the * and / operators can
            // use it on partial unit systems.
            CheckForRequiredUnits(toUnitSystem, this.Exponents);
            return InternalConvertedTo(toUnitSystem);
        }

        // INTERNAL //

        private Quantity InternalConvertedTo(UnitSystemSpec toUnitSytem)
        {
            UnitExponents newDimensions = this.Exponents;
            UnitSystemSpec fromUnits = this.UnitSystem;

            double newValue = UnitConverter.Convert(this.Value, newDimensions, fromUnits, toUnitSytem);
            // This goes through the checking constructor, so the target units are stripped down to
            // the dimensions whose exponents are non-zero.
            return new Quantity(newValue, toUnitSytem, newDimensions);
        }

        // Reduce redundancy in requirements
        private static bool IsAdditionCompatible(ref Quantity left, ref Quantity right)
        {
            // Compatibility is decided by the exponents only; units can differ, because the right
            // operand is converted afterwards.
            return left.Exponents == right.Exponents;
        }

        // Reduce redundancy in requirements
        private static bool IsComparisonCompatible(ref Quantity left, ref Quantity right)
        {
            return IsAdditionCompatible(ref left, ref right);
        }       
       
        /// <summary>
        /// Converts the right Quantity's value, exponents and units to match the left.  Used prior to addition, subtraction and comparison operations.  May throw an exception when units don't match up. 
        /// </summary>
        private static void MakeAdditionCompatible(ref Quantity left, ref Quantity right)
        {
            if (!IsAdditionCompatible(ref left, ref right))
            {
                throw new InvalidQuantityOperationException(String.Format("{0} and {1} cannot be added, subtacted or compared", left, right));
            }

            UnitSystemSpec leftUnits = left.UnitSystem;
            UnitSystemSpec rightUnits = right.UnitSystem;

            // Since both unit systems were stripped when constructed, differing unused units never
            // trigger a conversion here.
            if (leftUnits != rightUnits)
            {
                // This reassigns the caller's copy through ref; the operators receive their
                // operands by value, so the caller's original variables are left unchanged.
                right = right.ConvertedTo(leftUnits);
            }
        }

        private static void MakeComparisonCompatible(ref Quantity left, ref Quantity right)
        {
            // Because of current math geek requirements, comparison is same as addition requirements -- exponents must be the same.  Also, since we don't allow mutliplied
            // TemperatureAbsolute quanities, so no extra work for that either.
            MakeAdditionCompatible(ref left, ref right);
        }

        // Modifies the additional Qunatity so that  it has additional units set, keeping other units standard.
        private static void MakeMultiplicationCompatible(ref Quantity left, ref Quantity right, out UnitSystemSpec resultUnits)
        {
            UnitSystemSpec leftUnits = left.UnitSystem;
            UnitSystemSpec rightUnits = right.UnitSystem;

            // If there are no conflicting units, all is well.
            if (leftUnits.IsNonConflictingWith(rightUnits))
            {
                // When the units do not conflict, each dimension simply takes whichever operand
                // defines it, and no conversion is needed.
                resultUnits = left.UnitSystem.MergedWith(right.UnitSystem);
            }
            else
            {
                // When the units conflict, left's choice wins and right is converted to the merged
                // system, which skips the required-units check because right's units are a subset
                // of it.
                resultUnits = leftUnits.MergedWithAsMuchAsPossible(rightUnits);              
                right = right.InternalConvertedTo(resultUnits);
            }
          
       }


        // Checks for specific required units in the UnitSystem if the associated exponent is non-zero.     
        private static void CheckForRequiredUnits(UnitSystemSpec unitSystem, UnitExponents exponents)
        {
            // An exponent of zero means the dimension is unused, so its unit may be Unknown; these
            // checks reject only a dimension that is in use but has no unit.
            if (exponents.Angle != 0.0 && unitSystem.Angle == AngleUnit.Unknown)
            {
                throw new InvalidQuantityException("Angle units required to be defined.");
            }

            if (exponents.Force != 0.0 && unitSystem.Force == ForceUnit.Unknown)
            {
                throw new InvalidQuantityException("Force units required to be defined.");
            }

            if (exponents.Length != 0.0 && unitSystem.Length == LengthUnit.Unknown)
            {
                throw new InvalidQuantityException("Length units required to be defined.");
            }

            if (exponents.Mass != 0.0 && unitSystem.Mass == MassUnit.Unknown)
            {
                throw new InvalidQuantityException("Mass units required to be defined.");
            }
            if (exponents.TemperatureAbsolute != 0.0 && unitSystem.TemperatureAbsolute == TemperatureAbsoluteUnit.Unknown)
            {
                throw new InvalidQuantityException("TemperatureAbsolute units required to be defined.");
            }
            if (exponents.TemperatureChange != 0.0 && unitSystem.TemperatureChange == TemperatureChangeUnit.Unknown)
            {
                throw new InvalidQuantityException("TemperatureChange units required to be defined.");
            }
            if (exponents.Time != 0.0 && unitSystem.Time == TimeUnit.Unknown)
            {
                throw new InvalidQuantityException("Time units required to be defined.");
            }
        }

        // Strips dimensions from the utilized unit system if they are not required by the exponents.
        static private UnitSystemSpec StrippedForExponents(UnitSystemSpec unitSystem, UnitExponents exponents)
        {
            // The struct is passed by value, so clearing fields here changes only the local copy,
            // which is then returned.
            if (exponents.Angle == 0.0)
            {
                unitSystem.Angle = AngleUnit.Unknown;
            }

            if (exponents.Force == 0.0)
            {
                unitSystem.Force = ForceUnit.Unknown;
            }

            if (exponents.Length == 0.0)
            {
                unitSystem.Length = LengthUnit.Unknown;
            }

            if (exponents.Mass == 0.0)
            {
                unitSystem.Mass = MassUnit.Unknown;
            }

            if (exponents.TemperatureAbsolute == 0.0)
            {
                unitSystem.TemperatureAbsolute = TemperatureAbsoluteUnit.Unknown;
            }

            if (exponents.TemperatureChange == 0.0)
            {
                unitSystem.TemperatureChange = TemperatureChangeUnit.Unknown;
            }
   
            if (exponents.Time == 0.0)
            {
                unitSystem.Time = TimeUnit.Unknown;
            }

            return unitSystem;
        }

        /// <summary>
        /// Compares the value and exponents of the two quantities. Converts the units the second quantity to match the first if necessary.
        /// </summary>
        /// <returns>true if two objects are the same type (all other returns false) and the value and exponents are equal.</returns>
        public override bool Equals(object obj)
        {
            // Boxed values of any other type, and null, return false rather than throwing.
            if (!(obj is Quantity))
            {
                return false;
            }

            Quantity right = (Quantity)obj;
         
            // This check makes Equals return false on mismatched exponents, where == would throw.
            if (!IsAdditionCompatible(ref this, ref right))
            {
                return false;
            }

            return this == right;
        }

        /// <summary>
        /// Returns a hash code based on value and exponents. 
        /// </summary>
        public override int GetHashCode()
        {
            // The hash includes UnitSystem and the raw Value, so quantities that are Equal across
            // different units, such as 1 m and 1000 mm, get different hashes; keep them in one
            // unit when using them as keys.
            int hash = 11;
            hash = hash * 17 + this.Value.GetHashCode();
            hash = hash * 17 + this.UnitSystem.GetHashCode();
            hash = hash * 17 + this.Exponents.GetHashCode();             
            return hash;
        }

        /// <summary>
        /// Converts the value and units to a string representation.  If the value doesn't include an exponent of 1, the corresponding exponent is included with the unit -- e.g., m^2.
        /// </summary>
        /// <returns>String representation of the value and its units.</returns>
        public override string ToString()
        {
            StringBuilder numerator = new StringBuilder();
            StringBuilder denominator = new StringBuilder();
            StringBuilder ret = new StringBuilder();

            UnitSystemSpec unitSystem = this.UnitSystem;
            UnitExponents exponents = this.Exponents;

            // The dimensions are always written in this fixed order, and the order decides the
            // text; for example, kN^1 m^-2 prints as "value KiloNewton/Meter^2", using the enum
            // names.
            BuildUnitString(exponents.Angle, unitSystem.Angle.ToString(), numerator, denominator);
            BuildUnitString(exponents.Force, unitSystem.Force.ToString(), numerator, denominator);
            BuildUnitString(exponents.Length, unitSystem.Length.ToString(), numerator, denominator);
            BuildUnitString(exponents.Mass, unitSystem.Mass.ToString(), numerator, denominator);
            BuildUnitString(exponents.TemperatureAbsolute, unitSystem.TemperatureAbsolute.ToString(), numerator, denominator);
            BuildUnitString(exponents.TemperatureChange, unitSystem.TemperatureChange.ToString(), numerator, denominator);
            BuildUnitString(exponents.Time, unitSystem.Time.ToString(), numerator, denominator);

            // Value.ToString() uses the current culture, so the decimal separator differs from
            // machine to machine.
            ret.Append(this.Value.ToString());

            // A dimensionless quantity prints as only its number, with no trailing space.
            if (numerator.Length > 0 || denominator.Length > 0)
            {
                ret.Append(" ");
            }
         
            if (numerator.Length > 0)
            {
                ret.Append(numerator.ToString());
            }

            if (denominator.Length > 0)
            {
                // With only negative exponents the numerator is empty, so this yields text such as
                // "5 /Second".
                ret.Append("/");
                ret.Append(denominator.ToString());
            }

            return ret.ToString();
        }

        static private void BuildUnitString(double exponent, string unit, StringBuilder numerator, StringBuilder denominator)
        {
            if (exponent == 0.0)
            {
                return;
            }

            // A space is added only between units; the first unit on either side gets no leading
            // space.
            if (exponent > 0.0 && numerator.Length > 0)
            {
                numerator.Append(" ");
            }

            if (exponent < 0.0 && denominator.Length > 0)
            {
                denominator.Append(" ");
            }

            if (exponent == 1.0)
            {
                numerator.Append(unit);
            }
            else if(exponent == -1.0)
            {
                denominator.Append(unit);
            }
            else if (exponent > 0.0)
            {
                numerator.Append(unit);
                numerator.Append("^");
                numerator.Append(exponent.ToString());
            }
            else
            {
                denominator.Append(unit);
                denominator.Append("^");
                // The exponent is negated, so the unit sits below the slash with a positive power;
                // for example, -2 becomes "/Meter^2".
                denominator.Append((-exponent).ToString());
            }
        }
    }
}
