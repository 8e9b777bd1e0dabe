/*
 * Read-only view of an xyz point as an IXY, exposing only x and y.
 */
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Section
{
    internal struct SXY : IXY
    {
        readonly xyz mPoint;
        public SXY(xyz Point)
        {
            this.mPoint = Point;
        }
        public double X
        {
            get { return this.mPoint.x; }
        }

        public double Y
        {
            get { return this.mPoint.y; }
        }
    }
}
