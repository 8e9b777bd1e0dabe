/*
 * Exception type that carries the given description as its message.
 */
using System;
using Bentley.Geometry;

namespace ClipperLib
{
    class ClipperException : System.Exception
    {
        public ClipperException(string description) : base(description) { }
    }
}
