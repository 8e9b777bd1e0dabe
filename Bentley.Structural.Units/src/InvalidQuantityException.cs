namespace Bentley.Structural.Units
{
    using System;

    /// <summary>
    /// Base class for Quantity related exceptions.
    /// </summary>
    public class QuantityException : Exception
    {
        /// <summary>
        /// Initializes a QuantityException class.
        /// </summary>
        /// <param name="message">An explanation of the exception.</param>
        public QuantityException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Exception caused when attempting to create a Quantity in an inconsistent manner (i.e., unit exponent mismatch).
    /// </summary>
    public class InvalidQuantityException : QuantityException
    {
        /// <summary>
        /// Initializes an InvalidQuantityExcetion class.
        /// </summary>
        /// <param name="message">An explanation of the exception.</param>
        public InvalidQuantityException(string message)
            : base (message)
        {
        }
    }

    /// <summary>
    /// Exception caused when attempting to add, subtract or compares incompatible Quantity objects (i.e., unit exponent mismatch).
    /// </summary>
    public class InvalidQuantityOperationException : QuantityException
    {
        /// <summary>
        /// Initializes an InvalidQuantityExcetion class.
        /// </summary>
        /// <param name="message">An explanation of the exception.</param>
        public InvalidQuantityOperationException(string message)
            : base(message)
        {
        }
    }
}
