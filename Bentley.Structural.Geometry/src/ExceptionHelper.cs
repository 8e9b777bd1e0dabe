/*
 * Central helpers that build an exception, with a fixed message prefix or a specific type, pass it
 * to Log and then throw it. Each Throw method always raises, and CheckForNullArgument raises on
 * null; because they return void, callers still need a return statement after the call to satisfy
 * the compiler. Log only constructs a stack trace and swallows any failure, so the exception being
 * thrown is the one that propagates.
 */
using System;

namespace Bentley.Structural.Geometry
{
    public static class ExceptionHelper
    {
        static ExceptionHelper()
        {
        }

        private static void Log(Exception exception)
        {
            try
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(
                    skipFrames: 2,      // I.e., skip the two frames of the ThrowSomethingException and
                                        // Log method.
                    fNeedFileInfo: true);
            }
            catch (Exception)
            {
                // Although unlikely, we don't want to break anything just because we cannot do the
                // logging.
            }
        }

        public static void Throw(Exception exception)
        {
            Log(exception);
            // Throwing the passed instance with throw resets its stack trace to this point if it
            // was thrown before.
            throw exception;
        }

        public static void Throw(string errorMessage)
        {
            Exception exception = new Exception(errorMessage);
            Log(exception);
            throw exception;
        }

        public static void Throw(string errorMessage, Exception innerException)
        {
            Exception exception = new Exception(errorMessage, innerException);
            Log(exception);
            throw exception;
        }

        public static void ThrowNullArgument(string argumentName)
        {
            Exception exception = new ArgumentNullException(argumentName);
            Log(exception);
            throw exception;
        }

        /// <summary>
        /// Returns quietly for any non-null argument, so it can guard parameters at the top of a
        /// method.
        /// </summary>
        public static void CheckForNullArgument(object argument, string argumentName)
        {
            if (argument != null)
            {
                return;
            }

            Exception exception = new ArgumentNullException(argumentName);
            Log(exception);
            throw exception;
        }

        public static void ThrowArgumentInvalid(string argumentName, string problem)
        {
            // For example, argument "radius" with problem "Must be positive." gives: The argument
            // "radius" is not valid. Must be positive.
            string s = "The argument \"" + argumentName + "\" is not valid. " + problem;
            Exception exception = new ArgumentException(s);
            Log(exception);
            throw exception;
        }

        public static void ThrowUnimplemented()
        {
            Exception exception = new Exception("This method or operation has not been implemented. Please notify us that you are using it.");
            Log(exception);
            throw exception;
        }

        public static void ThrowInternalError(string problem)
        {
            string s = "An internal error occurred. " + problem;
            Exception exception = new Exception(s);
            Log(exception);
            throw exception;
        }

        public static void ThrowInvalidOperation(string problem)
        {
            string s = "An invalid operation was attempted. " + problem;
            Exception exception = new InvalidOperationException(s);
            Log(exception);
            throw exception;
        }

    }

}
