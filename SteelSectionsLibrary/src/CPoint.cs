/*
 * A point with two coordinates, kept as R and T, that converts to and from an xyz. R maps to x and
 * T maps to y. FilletRadious is an extra stored value that plays no part in the coordinates.
 */
using MathExtensions;
using XYZ = MathExtensions.XYZ;

namespace SteelSectionsLibrary
{
    internal class CPoint : IPoint
    {
        private double mR;
        private double mT;
        private double mFilletRadious;

        #region Constructors

        public CPoint(double R, double T)
        {
            mR = R;
            mT = T;
        }

        /// <summary>
        /// Only x and y are taken; any z of the given value is dropped.
        /// </summary>
        public CPoint(XYZ.xyz XYZ)
        {
            mR = XYZ.x;
            mT = XYZ.y;
        }

        #endregion
        #region Properties

        public double R => mR;

        public double T => mT;

        public double FilletRadious { get => mFilletRadious; set => mFilletRadious = value; }

        /// <summary>
        /// Each read builds a new xyz, so changing the returned value leaves the point unchanged;
        /// assign a value back to move the point.
        /// </summary>
        public XYZ.xyz XYZ {
            get => new XYZ.xyz(mR, mT);
            set { mR = value.x; mT = value.y; }
        }

        #endregion
    }
}
